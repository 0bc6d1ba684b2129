namespace Man.Windows.Tools
{
  /// <summary>
  /// Colour style of a pane. Settings store the member name.
  /// </summary>
  public enum CategoryColorStyle { Blue, Gray, Green, Orange, Pink, Purple, Red, Yellow, System }
}

public enum GradientStyle { Vertical, Horizontal, ForwardDiagonal, BackwardDiagonal }

internal enum ImageKind { Stopped, Selected, Running, Failed, Error, Waiting, Prohibited, Normal, Unknown, None }

/// <summary>
/// Kind of a tree node; a page is the leaf that holds text.
/// </summary>
internal enum NodeKind { Root, Category, Page }

internal enum WindowArrangement { LeftHalf, RightHalf, TopHalf, BottomHalf, FullScreen }

/// <summary>
/// How the preview places its selection on new text: a page load goes to the first page (Reset),
/// the compact option follows edits to the last page.
/// </summary>
internal enum ShowMode { Normal, First, Last, Reset = First, Compact = Last }

internal enum ChildConfig { Replace = 0, Merge }

internal enum PrintAlignment { Image, Text, Left = Text }

internal enum LayoutMode { Normal, Vertical, Document }

internal enum PrintTarget { Printer }

internal enum HorizontalAlign { NotSet, Left, Center, Right }

internal enum VerticalAlign { NotSet, Top, Middle, Bottom }
