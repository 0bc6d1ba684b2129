using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A font family box and a size box side by side. Either change raises the font-changed
/// handlers with the font now shown.
/// </summary>
internal sealed class FontPicker : UserControl
{
  private readonly ComboBox nameBox = new ComboBox();
  private readonly ComboBox sizeBox = new ComboBox();
  private EventHandler<FontEventArgs> fontChanged;

  public FontPicker()
  {
    this.nameBox.Dock = DockStyle.Fill;
    this.sizeBox.Dock = DockStyle.Right;
    this.sizeBox.Width = 56;
    foreach (FontFamily family in FontFamily.Families)
    {
      this.nameBox.Items.Add(family.Name);
    }
    this.nameBox.TextChanged += this.OnPartChanged;
    this.sizeBox.TextChanged += this.OnPartChanged;
    // The Fill box is added first, so the Right box is docked before it.
    this.Controls.Add(this.nameBox);
    this.Controls.Add(this.sizeBox);
  }

  internal void SetFontSizes(float[] sizes)
  {
    this.sizeBox.Items.Clear();
    foreach (float size in sizes)
    {
      this.sizeBox.Items.Add(size);
    }
  }

  internal void SetFontName(string name)
  {
    this.nameBox.Text = name;
  }

  internal void SetFontSize(float size)
  {
    this.sizeBox.Text = size.ToString();
  }

  /// <summary>
  /// The font of the shown name and size. A size that does not parse keeps this control's size;
  /// a family the system lacks gives this control's family.
  /// </summary>
  internal Font GetSelectedFont()
  {
    float size;
    if (!float.TryParse(this.sizeBox.Text, out size) || size <= 0)
    {
      size = this.Font.Size;
    }
    try
    {
      return new Font(this.nameBox.Text, size);
    }
    catch (ArgumentException)
    {
      return new Font(this.Font.FontFamily, size);
    }
  }

  internal void AddFontChangedHandler(EventHandler<FontEventArgs> handler)
  {
    this.fontChanged += handler;
  }

  private void OnPartChanged(object sender, EventArgs e)
  {
    if (this.fontChanged != null)
    {
      this.fontChanged(this, new FontEventArgs(this.GetSelectedFont()));
    }
  }
}
