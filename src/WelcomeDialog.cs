using System.Windows.Forms;

/// <summary>
/// Shown at each start while the copy is not registered; it points the user to Help ▸ Register.
/// </summary>
internal sealed class WelcomeDialog : DialogForm {
  private readonly Label messageLabel = new Label();

  public WelcomeDialog() {
    this.messageLabel.SetBounds(8, 8, 276, 206);
    this.messageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.messageLabel.Text = "This copy is not registered.\n\nSome commands stay off until a licence key is entered. To enter one, choose Help ▸ Register.";
    this.Controls.Add(this.messageLabel);
    this.CancelBtn.Visible = false;
    this.CancelButton = this.OkButton;
    this.Text = AppInfo.AppTitle;
  }
}
