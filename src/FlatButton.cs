using System.Windows.Forms;

/// <summary>
/// Toolbar-like button of the item editor: flat (the designer sets the look) and out of the tab
/// order.
/// </summary>
internal sealed class FlatButton : Button
{
  public FlatButton()
  {
    this.TabStop = false;
  }
}
