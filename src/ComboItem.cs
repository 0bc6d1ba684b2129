/// <summary>
/// Combo box entry: a shown text and the key stored for it.
/// </summary>
internal sealed class ComboItem
{
  private readonly string display;
  private readonly string key;

  internal ComboItem(string display, string key)
  {
    this.display = display;
    this.key = key;
  }

  internal string GetKey()
  {
    return this.key;
  }

  public override string ToString()
  {
    return this.display;
  }
}
