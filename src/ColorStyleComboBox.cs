using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Owner-drawn combo box of ComboItem entries: each shows the image keyed by its key, then its
/// text. The owner sets DrawMode to OwnerDrawFixed.
/// </summary>
internal sealed class ColorStyleComboBox : ComboBox
{
  private ImageList imageList;

  internal void SetImageList(ImageList value)
  {
    this.imageList = value;
    this.Invalidate();
  }

  protected override void OnDrawItem(DrawItemEventArgs e)
  {
    e.DrawBackground();
    if (0 <= e.Index && e.Index < this.Items.Count)
    {
      ComboItem item = (ComboItem)this.Items[e.Index];
      int x = e.Bounds.Left + 2;
      Image image = this.imageList == null ? null : this.imageList.Images[item.GetKey()];
      if (image != null)
      {
        e.Graphics.DrawImage(image, x, e.Bounds.Top + (e.Bounds.Height - image.Height) / 2);
        x += image.Width + 4;
      }
      Rectangle text = new Rectangle(x, e.Bounds.Top, e.Bounds.Right - x, e.Bounds.Height);
      TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, text, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
    }
    e.DrawFocusRectangle();
  }
}
