using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Modal message with an icon and an OK button. The caller sets the size before showing it.
/// </summary>
internal sealed class MessageDialog : Form {
  private readonly PictureBox iconBox = new PictureBox();
  private readonly Label messageLabel = new Label();
  private readonly Button okButton = new Button();

  public MessageDialog() {
    this.iconBox.Dock = DockStyle.Left;
    this.iconBox.Width = 56;
    this.iconBox.SizeMode = PictureBoxSizeMode.CenterImage;
    this.messageLabel.Dock = DockStyle.Fill;
    this.messageLabel.TextAlign = ContentAlignment.MiddleLeft;
    this.okButton.Text = "OK";
    this.okButton.DialogResult = DialogResult.OK;
    this.okButton.Dock = DockStyle.Bottom;
    this.Controls.Add(this.messageLabel);
    this.Controls.Add(this.iconBox);
    this.Controls.Add(this.okButton);
    this.AcceptButton = this.okButton;
    this.CancelButton = this.okButton;
    this.Text = AppInfo.AppTitle;
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
  }

  /// <summary>
  /// Shows the system icon that matches the message box icon; None shows nothing.
  /// </summary>
  internal void SetIcon(MessageBoxIcon icon) {
    Icon image = null;
    switch (icon) {
    case MessageBoxIcon.Hand: image = SystemIcons.Hand; break;
    case MessageBoxIcon.Question: image = SystemIcons.Question; break;
    case MessageBoxIcon.Exclamation: image = SystemIcons.Exclamation; break;
    case MessageBoxIcon.Asterisk: image = SystemIcons.Asterisk; break;
    }
    this.iconBox.Image = image == null ? null : image.ToBitmap();
  }

  internal void SetMessage(string message) {
    this.messageLabel.Text = message;
  }
}
