using System.Drawing;

/// <summary>Carries the font FontPicker now shows.</summary>
internal sealed class FontEventArgs : System.EventArgs
{
  private readonly Font font;

  internal FontEventArgs(Font font)
  {
    this.font = font;
  }

  internal Font GetFont()
  {
    return this.font;
  }
}
