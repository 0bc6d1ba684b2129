using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Image-only side button of the preview that steps one page; it takes no focus by tabbing.
/// </summary>
internal sealed class NavButton : Button
{
  public NavButton()
  {
    this.Size = new Size(32, 48);
    this.TabStop = false;
    this.Text = string.Empty;
    this.ImageAlign = ContentAlignment.MiddleCenter;
  }
}
