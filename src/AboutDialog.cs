using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// About box: the program's name and version, as the splash shows them.
/// </summary>
internal sealed class AboutDialog : DialogForm {
  private readonly Label nameLabel = new Label();

  public AboutDialog() {
    this.nameLabel.SetBounds(8, 8, 276, 206);
    this.nameLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.nameLabel.TextAlign = ContentAlignment.MiddleCenter;
    this.nameLabel.Text = AppInfo.AppTitle + LocalizedResources.TEXT_GRID_VERSION;
    this.Controls.Add(this.nameLabel);
    this.CancelBtn.Visible = false;
    this.CancelButton = this.OkButton;
    this.Text = "About " + AppInfo.AppTitle;
  }
}
