using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Modal message with an icon and an OK button. The caller sets the size before showing it.
/// </summary>
internal sealed class MessageDialog : DialogForm {
  private readonly PictureBox iconBox = new PictureBox();
  private readonly Label messageLabel = new Label();

  public MessageDialog() {
    this.iconBox.SetBounds(8, 8, 48, 48);
    this.iconBox.SizeMode = PictureBoxSizeMode.CenterImage;
    this.messageLabel.SetBounds(64, 8, 220, 206);
    this.messageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.Controls.Add(this.iconBox);
    this.Controls.Add(this.messageLabel);
    this.CancelBtn.Visible = false;
    this.CancelButton = this.OkButton;
    this.Text = AppInfo.AppTitle;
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
