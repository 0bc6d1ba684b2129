using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Colour chooser. In Palette mode a drop-down lists sixteen fixed colours, each as a swatch and
/// its name; a colour set from outside the palette is added to the list.
/// </summary>
internal sealed class ColorSelector : UserControl
{
  private static readonly Color[] palette = new Color[] {
    Color.Black, Color.Gray, Color.Silver, Color.White, Color.Maroon, Color.Red, Color.Olive, Color.Yellow,
    Color.Green, Color.Lime, Color.Teal, Color.Aqua, Color.Navy, Color.Blue, Color.Purple, Color.Fuchsia };

  private readonly ComboBox colorBox = new ComboBox();
  private Color color = Color.Empty;

  public ColorSelector()
  {
    this.colorBox.Dock = DockStyle.Fill;
    this.colorBox.DropDownStyle = ComboBoxStyle.DropDownList;
    this.colorBox.DrawMode = DrawMode.OwnerDrawFixed;
    this.colorBox.DrawItem += this.OnDrawItem;
    this.colorBox.SelectedIndexChanged += delegate { this.color = this.colorBox.SelectedIndex < 0 ? Color.Empty : (Color)this.colorBox.SelectedItem; };
    this.Controls.Add(this.colorBox);
  }

  /// <summary>Fills the list for the mode and selects the current colour again.</summary>
  internal void SetMode(ColorSelectorMode mode)
  {
    Color current = this.color;
    this.colorBox.Items.Clear();
    foreach (Color c in palette)
    {
      this.colorBox.Items.Add(c);
    }
    this.SetColor(current);
  }

  /// <summary>Color.Empty clears the selection.</summary>
  internal void SetColor(Color value)
  {
    this.color = value;
    int index = -1;
    for (int i = 0; i < this.colorBox.Items.Count && !value.IsEmpty; i++)
    {
      if (((Color)this.colorBox.Items[i]).ToArgb() == value.ToArgb())
      {
        index = i;
        break;
      }
    }
    if (index < 0 && !value.IsEmpty)
    {
      index = this.colorBox.Items.Add(value);
    }
    this.colorBox.SelectedIndex = index;
    this.color = value;
  }

  internal Color GetColor()
  {
    return this.color;
  }

  private void OnDrawItem(object sender, DrawItemEventArgs e)
  {
    e.DrawBackground();
    if (0 <= e.Index)
    {
      Color itemColor = (Color)this.colorBox.Items[e.Index];
      Rectangle swatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 24, e.Bounds.Height - 5);
      using (SolidBrush brush = new SolidBrush(itemColor))
      {
        e.Graphics.FillRectangle(brush, swatch);
      }
      e.Graphics.DrawRectangle(SystemPens.WindowText, swatch);
      Rectangle text = new Rectangle(swatch.Right + 4, e.Bounds.Top, e.Bounds.Right - swatch.Right - 4, e.Bounds.Height);
      TextRenderer.DrawText(e.Graphics, itemColor.Name, e.Font, text, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
    }
    e.DrawFocusRectangle();
  }
}
