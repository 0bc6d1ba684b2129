using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// About box: the program's name and version.
/// </summary>
internal sealed class AboutDialog2 : Form {
  private readonly Label nameLabel = new Label();
  private readonly Button okButton = new Button();

  public AboutDialog2() {
    this.nameLabel.Dock = DockStyle.Fill;
    this.nameLabel.TextAlign = ContentAlignment.MiddleCenter;
    this.nameLabel.Text = AppInfo.AppTitle + "\nVersion " + Application.ProductVersion;
    this.okButton.Text = "OK";
    this.okButton.DialogResult = DialogResult.OK;
    this.okButton.Dock = DockStyle.Bottom;
    this.Controls.Add(this.nameLabel);
    this.Controls.Add(this.okButton);
    this.AcceptButton = this.okButton;
    this.CancelButton = this.okButton;
    this.ClientSize = new Size(300, 130);
    this.Text = "About " + AppInfo.AppTitle;
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
  }
}
