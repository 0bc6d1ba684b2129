using System.Windows.Forms;

/// <summary>
/// Confirms a successful registration. It is shown without blocking the main window, so OK closes it.
/// </summary>
internal sealed class ReportForm : DialogForm {
  private readonly Label messageLabel = new Label();

  public ReportForm() {
    this.messageLabel.SetBounds(8, 8, 276, 206);
    this.messageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.messageLabel.Text = "Registration is complete. All commands are now available.";
    this.Controls.Add(this.messageLabel);
    this.CancelBtn.Visible = false;
    this.CancelButton = this.OkButton;
    this.OkButton.Click += delegate { this.Close(); };
    this.Text = AppInfo.AppTitle;
  }
}
