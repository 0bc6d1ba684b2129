/// <summary>
/// A read-only properties view showing an image, a name and a modified date. Its Change button
/// marks the dialog confirmed and closes it, and callers check IsConfirmed afterward.
/// </summary>
public sealed class PropertiesDialog : DialogForm {
    private System.ComponentModel.IContainer components;
    private SeparatorControl separator;
    private System.Windows.Forms.TextBox dateTextBox;
    private System.Windows.Forms.Panel imagePanel;
    private System.Windows.Forms.TextBox nameTextBox;
    private System.Windows.Forms.Label dateLabel;
    private System.Windows.Forms.Button changeButton;
    /// <summary>
    /// This starts false and only the Change button sets it, so closing by OK, Cancel or the window
    /// leaves it false.
    /// </summary>
    private bool confirmed;
    public PropertiesDialog() {
        InitializeComponent();
        changeButton.Click += new System.EventHandler(OnChangeButtonClick);
        confirmed = false;
    }
    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    private void InitializeComponent() {
        separator = new SeparatorControl();
        dateTextBox = new System.Windows.Forms.TextBox();
        imagePanel = new System.Windows.Forms.Panel();
        nameTextBox = new System.Windows.Forms.TextBox();
        dateLabel = new System.Windows.Forms.Label();
        changeButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        CancelBtn.Location = new System.Drawing.Point(256, 88);
        OkButton.Location = new System.Drawing.Point(8, 88);
        OkButton.TabIndex = 0;
        Divider.Location = new System.Drawing.Point(4, 80);
        Divider.Size = new System.Drawing.Size(336, 2);
        Divider.TabIndex = 8;
        separator.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        separator.Location = new System.Drawing.Point(12, 40);
        separator.Name = "PropertiesLineBox";
        separator.Size = new System.Drawing.Size(320, 2);
        separator.TabIndex = 5;
        separator.TabStop = false;
        dateTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        dateTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        dateTextBox.Location = new System.Drawing.Point(88, 56);
        dateTextBox.Name = "PropertiesDateTextBox";
        dateTextBox.ReadOnly = true;
        dateTextBox.Size = new System.Drawing.Size(242, 12);
        dateTextBox.TabIndex = 7;
        imagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        imagePanel.Location = new System.Drawing.Point(12, 14);
        imagePanel.Name = "PropertiesImagePanel";
        imagePanel.Size = new System.Drawing.Size(16, 16);
        imagePanel.TabIndex = 3;
        nameTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        nameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        nameTextBox.Location = new System.Drawing.Point(40, 16);
        nameTextBox.Name = "listViewEx1";
        nameTextBox.ReadOnly = true;
        nameTextBox.Size = new System.Drawing.Size(290, 12);
        nameTextBox.TabIndex = 4;
        dateLabel.Location = new System.Drawing.Point(12, 56);
        dateLabel.Name = "PropertiesDateLabel";
        dateLabel.Size = new System.Drawing.Size(72, 12);
        dateLabel.TabIndex = 6;
        dateLabel.Text = "Last Modified:";
        dateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        changeButton.Location = new System.Drawing.Point(96, 88);
        changeButton.Name = "PropertiesChangeButton";
        changeButton.Size = new System.Drawing.Size(80, 28);
        changeButton.TabIndex = 1;
        changeButton.Text = "&Change...";
        changeButton.UseVisualStyleBackColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(344, 124);
        this.Controls.Add(changeButton);
        this.Controls.Add(separator);
        this.Controls.Add(dateTextBox);
        this.Controls.Add(imagePanel);
        this.Controls.Add(nameTextBox);
        this.Controls.Add(dateLabel);
        this.Name = "PropertiesDialog";
        this.Text = "PropertiesDialog";
        this.Controls.SetChildIndex(OkButton, 0);
        this.Controls.SetChildIndex(CancelBtn, 0);
        this.Controls.SetChildIndex(Divider, 0);
        this.Controls.SetChildIndex(dateLabel, 0);
        this.Controls.SetChildIndex(nameTextBox, 0);
        this.Controls.SetChildIndex(imagePanel, 0);
        this.Controls.SetChildIndex(dateTextBox, 0);
        this.Controls.SetChildIndex(separator, 0);
        this.Controls.SetChildIndex(changeButton, 0);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    public bool IsConfirmed() {
        return confirmed;
    }
    /// <summary>
    /// The caption becomes the name plus " Properties", so "Report" gives "Report Properties".
    /// </summary>
    internal void ShowInfo(System.Drawing.Image image, string name, string modified, string details) {
        imagePanel.BackgroundImage = image;
        nameTextBox.Text = name;
        dateTextBox.Text = modified;
        this.Text = name + " Properties";
        OkButton.Focus();
    }
    private void OnChangeButtonClick(object sender, System.EventArgs e) {
        confirmed = true;
        Close();
    }
}
