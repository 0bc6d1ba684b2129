using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Licence-key entry. With the stand-in tracker no key is ever taken, so ApplyKey, SaveState and
/// RefreshState change nothing in it.
/// </summary>
internal sealed class OptionsDialog : Form {
  private ChangeTracker tracker;
  private readonly Label keyLabel = new Label();
  private readonly TextBox keyTextBox = new TextBox();
  private readonly Label stateLabel = new Label();
  private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel();
  private readonly Button okButton = new Button();
  private readonly Button cancelButton = new Button();

  public OptionsDialog() {
    this.keyLabel.Text = "Licence key:";
    this.keyLabel.Location = new Point(12, 16);
    this.keyLabel.AutoSize = true;
    this.keyTextBox.Location = new Point(12, 36);
    this.keyTextBox.Width = 356;
    this.stateLabel.Location = new Point(12, 68);
    this.stateLabel.AutoSize = true;
    this.okButton.Text = "OK";
    this.okButton.DialogResult = DialogResult.OK;
    this.cancelButton.Text = "Cancel";
    this.cancelButton.DialogResult = DialogResult.Cancel;
    this.buttonPanel.FlowDirection = FlowDirection.RightToLeft;
    this.buttonPanel.Dock = DockStyle.Bottom;
    this.buttonPanel.Height = 34;
    this.buttonPanel.Controls.Add(this.cancelButton);
    this.buttonPanel.Controls.Add(this.okButton);
    this.Controls.Add(this.keyLabel);
    this.Controls.Add(this.keyTextBox);
    this.Controls.Add(this.stateLabel);
    this.Controls.Add(this.buttonPanel);
    this.AcceptButton = this.okButton;
    this.CancelButton = this.cancelButton;
    this.ClientSize = new Size(380, 130);
    this.Text = "Register " + AppInfo.AppTitle;
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
  }

  internal void SetTracker(ChangeTracker value) {
    this.tracker = value;
    this.RefreshState();
  }

  /// <summary>
  /// Would hand the key entered to the tracker; the stand-in takes none.
  /// </summary>
  internal void ApplyKey() {
  }

  /// <summary>
  /// Would keep an activation; the stand-in never rewrites its record.
  /// </summary>
  internal void SaveState() {
  }

  /// <summary>
  /// Shows whether the tracker reports the copy as registered.
  /// </summary>
  internal void RefreshState() {
    this.stateLabel.Text = this.tracker.IsActivated() ? "This copy is registered." : "This copy is not registered.";
  }
}
