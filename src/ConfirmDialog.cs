using System.Windows.Forms;

/// <summary>
/// Question with a check box to skip it next time. OK accepts, Cancel declines.
/// </summary>
internal sealed class ConfirmDialog : DialogForm {
  private readonly Label messageLabel = new Label();
  private readonly CheckBox skipCheckBox = new CheckBox();

  public ConfirmDialog() {
    this.messageLabel.SetBounds(8, 8, 276, 180);
    this.messageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.skipCheckBox.SetBounds(8, 194, 276, 22);
    this.skipCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.skipCheckBox.Text = "Do not ask again";
    this.Controls.Add(this.messageLabel);
    this.Controls.Add(this.skipCheckBox);
    this.Text = AppInfo.AppTitle;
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
