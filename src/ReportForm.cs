using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Confirms a successful registration. It is shown without blocking the main window.
/// </summary>
internal sealed class ReportForm : Form {
  private readonly Label messageLabel = new Label();
  private readonly Button closeButton = new Button();

  public ReportForm() {
    this.messageLabel.Dock = DockStyle.Fill;
    this.messageLabel.Padding = new Padding(12);
    this.messageLabel.Text = "Registration is complete. All commands are now available.";
    this.closeButton.Text = "Close";
    this.closeButton.Dock = DockStyle.Bottom;
    this.closeButton.Click += delegate { this.Close(); };
    this.Controls.Add(this.messageLabel);
    this.Controls.Add(this.closeButton);
    this.CancelButton = this.closeButton;
    this.ClientSize = new Size(340, 110);
    this.Text = AppInfo.AppTitle;
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
  }
}
