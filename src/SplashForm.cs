/*
 * A borderless splash window that shows a stretched background image with the application title
 * and version text in a label near its bottom edge.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class SplashForm : Form
{
    private IContainer components;
    private Panel backgroundPanel;
    private Label versionLabel;

    public SplashForm()
    {
        InitializeComponent();
        // This overwrites the label text set in InitializeComponent, so it must run after that
        // call.
        versionLabel.Text = AppInfo.AppTitle + LocalizedResources.TEXT_GRID_VERSION;
        StartPosition = FormStartPosition.CenterScreen;
        TopMost = true;
        ShowInTaskbar = false;
        ShowIcon = false;
        Shown += new EventHandler(SplashForm_Shown);
    }

    private void SplashForm_Shown(object sender, EventArgs e)
    {
        // Clearing TopMost after the first display lets the splash open above other windows
        // without staying pinned above them afterwards.
        TopMost = false;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(SplashForm));
        backgroundPanel = new Panel();
        versionLabel = new Label();
        backgroundPanel.SuspendLayout();
        SuspendLayout();
        backgroundPanel.BackgroundImage = (Image)resources.GetObject("Panel.BackgroundImage");
        backgroundPanel.BackgroundImageLayout = ImageLayout.Stretch;
        backgroundPanel.Controls.Add(versionLabel);
        backgroundPanel.Dock = DockStyle.Fill;
        backgroundPanel.Location = new Point(0, 0);
        backgroundPanel.Name = "Panel";
        backgroundPanel.Size = new Size(400, 300);
        backgroundPanel.TabIndex = 0;
        versionLabel.BackColor = Color.Transparent;
        versionLabel.Location = new Point(16, 268);
        versionLabel.Name = "lblVersion";
        versionLabel.Size = new Size(368, 16);
        versionLabel.TabIndex = 0;
        versionLabel.Text = LocalizedResources.Label1_Text;
        versionLabel.TextAlign = ContentAlignment.MiddleLeft;
        AutoScaleDimensions = new SizeF(6F, 12F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(400, 300);
        Controls.Add(backgroundPanel);
        FormBorderStyle = FormBorderStyle.None;
        Icon = (Icon)resources.GetObject("$this.Icon");
        Name = "fm_vinfo";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "fm_vinfo";
        TopMost = true;
        backgroundPanel.ResumeLayout(false);
        ResumeLayout(false);
    }
}
