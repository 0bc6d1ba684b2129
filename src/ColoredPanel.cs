using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Panel painted in one colour. Its child sits inset, so the colour shows as a frame round it.
/// BackColor stays as it is, so children do not take the colour over.
/// </summary>
internal sealed class ColoredPanel : Panel
{
  private Color panelColor = SystemColors.Control;

  internal void SetPanelColor(Color value)
  {
    this.panelColor = value;
    this.Invalidate();
  }

  protected override void OnPaintBackground(PaintEventArgs e)
  {
    using (SolidBrush brush = new SolidBrush(this.panelColor))
    {
      e.Graphics.FillRectangle(brush, this.ClientRectangle);
    }
  }
}
