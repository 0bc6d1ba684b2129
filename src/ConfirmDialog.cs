using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Question with a check box to skip it next time. OK accepts, Cancel declines.
/// </summary>
internal sealed class ConfirmDialog : Form {
  private readonly Label messageLabel = new Label();
  private readonly CheckBox skipCheckBox = new CheckBox();
  private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
  private readonly Button okButton = new Button();
  private readonly Button cancelButton = new Button();

  public ConfirmDialog() {
    this.messageLabel.Dock = DockStyle.Fill;
    this.messageLabel.Padding = new Padding(8);
    this.skipCheckBox.Dock = DockStyle.Bottom;
    this.skipCheckBox.Padding = new Padding(8, 0, 0, 0);
    this.skipCheckBox.Text = "Do not ask again";
    this.okButton.Text = "OK";
    this.okButton.DialogResult = DialogResult.OK;
    this.cancelButton.Text = "Cancel";
    this.cancelButton.DialogResult = DialogResult.Cancel;
    this.buttonPanel.FlowDirection = FlowDirection.RightToLeft;
    this.buttonPanel.Dock = DockStyle.Bottom;
    this.buttonPanel.Height = 34;
    this.buttonPanel.Controls.Add(this.cancelButton);
    this.buttonPanel.Controls.Add(this.okButton);
    this.Controls.Add(this.messageLabel);
    this.Controls.Add(this.skipCheckBox);
    this.Controls.Add(this.buttonPanel);
    this.AcceptButton = this.okButton;
    this.CancelButton = this.cancelButton;
    this.ClientSize = new Size(400, 160);
    this.Text = AppInfo.AppTitle;
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
  }

  internal void SetMessage(string message) {
    this.messageLabel.Text = message;
  }

  internal void SetChecked(bool value) {
    this.skipCheckBox.Checked = value;
  }

  internal bool GetChecked() {
    return this.skipCheckBox.Checked;
  }
}
