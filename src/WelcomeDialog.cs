using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Shown at each start while the copy is not registered; it points the user to Help ▸ Register.
/// </summary>
internal sealed class WelcomeDialog : Form {
  private readonly Label messageLabel = new Label();
  private readonly Button okButton = new Button();

  public WelcomeDialog() {
    this.messageLabel.Dock = DockStyle.Fill;
    this.messageLabel.Padding = new Padding(12);
    this.messageLabel.Text = "This copy is not registered.\n\nSome commands stay off until a licence key is entered. To enter one, choose Help ▸ Register.";
    this.okButton.Text = "OK";
    this.okButton.DialogResult = DialogResult.OK;
    this.okButton.Dock = DockStyle.Bottom;
    this.Controls.Add(this.messageLabel);
    this.Controls.Add(this.okButton);
    this.AcceptButton = this.okButton;
    this.CancelButton = this.okButton;
    this.ClientSize = new Size(380, 150);
    this.Text = AppInfo.AppTitle;
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
  }
}
