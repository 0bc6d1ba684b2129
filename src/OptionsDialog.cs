using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Licence-key entry. With the stand-in tracker no key is ever taken, so ApplyKey, SaveState and
/// RefreshState change nothing in it.
/// </summary>
internal sealed class OptionsDialog : DialogForm {
  private ChangeTracker tracker;
  private readonly Label keyLabel = new Label();
  private readonly TextBox keyTextBox = new TextBox();
  private readonly Label stateLabel = new Label();

  public OptionsDialog() {
    this.keyLabel.Text = "Licence key:";
    this.keyLabel.Location = new Point(8, 16);
    this.keyLabel.AutoSize = true;
    this.keyTextBox.SetBounds(8, 36, 276, 20);
    this.stateLabel.Location = new Point(8, 68);
    this.stateLabel.AutoSize = true;
    this.Controls.Add(this.keyLabel);
    this.Controls.Add(this.keyTextBox);
    this.Controls.Add(this.stateLabel);
    this.Text = "Register " + AppInfo.AppTitle;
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
