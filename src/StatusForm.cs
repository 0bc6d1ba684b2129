/*
 * A form whose only control is a status strip holding a hidden progress bar and a label that
 * stretches to fill the remaining width. Status text passed to SetStatusText is kept in a field
 * and shown in the label at once. The label and progress bar are handed out directly, so callers
 * can change them.
 */
#pragma warning disable 1591

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

public class StatusForm : System.Windows.Forms.Form
{
    #region Constructor, Destructor and DoWork.
    public StatusForm()
    {
        //This call is required by the Windows Form Designer.
        InitializeComponent();

        //Add any constructor code after InitializeComponent call
        StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        ProgressBar.Visible = false;
    }
    #endregion

    //Form overrides dispose to clean up the component list.
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.StatusBar = new System.Windows.Forms.StatusStrip();
        this.ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
        this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
        this.StatusBar.SuspendLayout();
        this.SuspendLayout();
        //
        //StatusBar
        //
        this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
        {
            this.ProgressBar,
            this.StatusLabel
        });
        this.StatusBar.Location = new System.Drawing.Point(0, 244);
        this.StatusBar.Name = ResourceStrings.cld(1387461505);
        this.StatusBar.Size = new System.Drawing.Size(292, 22);
        this.StatusBar.TabIndex = 4;
        this.StatusBar.Text = ResourceStrings.cld(1387461505);
        //
        //ProgressBar
        //
        this.ProgressBar.Name = ResourceStrings.cld(1387461549);
        this.ProgressBar.Size = new System.Drawing.Size(100, 16);
        //
        //StatusLabel
        //
        this.StatusLabel.AutoSize = false;
        this.StatusLabel.Name = ResourceStrings.cld(1387461567);
        this.StatusLabel.Size = new System.Drawing.Size(175, 17);
        this.StatusLabel.Spring = true;
        //
        //StatusForm
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 12.0f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(292, 266);
        this.Controls.Add(this.StatusBar);
        this.Name = ResourceStrings.cld(1387461498);
        this.Text = ResourceStrings.cld(1387461498);
        this.StatusBar.ResumeLayout(false);
        this.StatusBar.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    internal string GetStatusText()
    {
        return _uStatusText;
    }

    /// <summary>
    /// GetStatusText returns the last value stored here, which can differ from the label if it is
    /// changed through GetStatusLabel.
    /// </summary>
    internal void SetStatusText(string value)
    {
        _uStatusText = value;
        StatusLabel.Text = _uStatusText;
    }

    internal ToolStripStatusLabel GetStatusLabel()
    {
        return StatusLabel;
    }

    internal ToolStripProgressBar GetProgressBar()
    {
        return ProgressBar;
    }

    //Required by the Windows Form Designer
    private System.ComponentModel.IContainer components;

    protected System.Windows.Forms.StatusStrip StatusBar;
    protected System.Windows.Forms.ToolStripProgressBar ProgressBar;
    protected System.Windows.Forms.ToolStripStatusLabel StatusLabel;
    private string _uStatusText = null;
}
