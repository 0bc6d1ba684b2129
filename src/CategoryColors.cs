/*
 * Holds static display constants. Label strings are read from ResourceStrings by integer id, and
 * tree root texts and title bar colours are fixed values. GetCategoryColor maps each
 * CategoryColorStyle to a pastel colour.
 */
using System.Drawing;

internal sealed class CategoryColors
{
  public CategoryColors() { }

  internal static readonly string LabelText1 = ResourceStrings.cld(1387446253);
  /// <summary>
  /// LabelText8 is read with the same id as this field, and LabelText9 with the same id as
  /// LabelText3.
  /// </summary>
  internal static readonly string LabelText2 = ResourceStrings.cld(1387446158);
  internal static readonly string LabelText3 = ResourceStrings.cld(1387446201);
  internal static readonly string LabelText4 = ResourceStrings.cld(1387446102);
  internal static readonly string LabelText5 = ResourceStrings.cld(1387446105);
  internal static readonly string LabelText6 = ResourceStrings.cld(1387446138);
  internal static readonly string LabelText7 = ResourceStrings.cld(1387446039);
  internal static readonly string LabelText8 = ResourceStrings.cld(1387446158);
  internal static readonly string LabelText9 = ResourceStrings.cld(1387446201);
  internal static readonly string LabelText10 = ResourceStrings.cld(1387446040);

  internal static readonly ContentAlignment DefaultAlignment = ContentAlignment.MiddleCenter;

  /// <summary>Root labels of the page, item and link trees.</summary>
  internal static readonly string PageRootText = "Pages";
  /// <summary>
  /// Root label of the item tree; LinkRootText below labels the link tree.
  /// </summary>
  internal static readonly string ItemRootText = "Items";
  internal static readonly string LinkRootText = "Links";

  /// <summary>First colours of the title bars.</summary>
  internal static readonly Color HeaderBaseColor = Color.White;
  /// <summary>
  /// All four bar colours match the Blue category colour, and DefaultColor below matches Red.
  /// </summary>
  internal static readonly Color TitleBarColor = Color.FromArgb(192, 192, 255);
  internal static readonly Color TreeBarColor = Color.FromArgb(192, 192, 255);
  internal static readonly Color EditorBarColor = Color.FromArgb(192, 192, 255);
  internal static readonly Color CaptionBarColor = Color.FromArgb(192, 192, 255);
  internal static readonly Color HighlightColor = Color.White;
  internal static readonly Color DefaultColor = Color.FromArgb(255, 192, 192);

  /// <summary>
  /// Returns a colour for each named style; any other value, such as an unlisted or cast integer,
  /// falls to a muted blue-gray of 138, 176, 204.
  /// </summary>
  internal static Color GetCategoryColor(Man.Windows.Tools.CategoryColorStyle style)
  {
    // The White initial value is always overwritten, since the switch has a default branch.
    Color c = Color.White;
    switch (style)
    {
      case Man.Windows.Tools.CategoryColorStyle.Blue: c = Color.FromArgb(192, 192, 255); break;
      case Man.Windows.Tools.CategoryColorStyle.Gray: c = Color.FromArgb(192, 192, 192); break;
      case Man.Windows.Tools.CategoryColorStyle.Green: c = Color.FromArgb(192, 255, 192); break;
      case Man.Windows.Tools.CategoryColorStyle.Orange: c = Color.FromArgb(255, 208, 147); break;
      case Man.Windows.Tools.CategoryColorStyle.Pink: c = Color.FromArgb(255, 192, 237); break;
      case Man.Windows.Tools.CategoryColorStyle.Purple: c = Color.FromArgb(237, 192, 255); break;
      case Man.Windows.Tools.CategoryColorStyle.Red: c = Color.FromArgb(255, 192, 192); break;
      case Man.Windows.Tools.CategoryColorStyle.Yellow: c = Color.FromArgb(255, 255, 192); break;
      default: c = Color.FromArgb(138, 176, 204); break;
    }
    return c;
  }
}
