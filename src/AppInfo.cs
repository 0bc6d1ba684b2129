using System.IO;

/// <summary>
/// Program-wide names and limits: titles, file and table names, print defaults.
/// </summary>
internal static class AppInfo
{
  internal const string AppTitle = "App";
  internal const string ExpiredMessage = "The trial period has ended.";
  internal const string ActivatedMessage = "The licence is active.";

  /// <summary>Pieces of the settings path; the folder ends with its separator.</summary>
  internal static readonly string SettingsFolder = "App" + Path.DirectorySeparatorChar;
  internal const string SettingsFileName = "settings.xml";
  /// <summary>Recent-file list, next to the settings file.</summary>
  internal const string RecentFileName = "recent.txt";

  internal const string WindowTableName = "Window";
  internal const string OptionsTableName = "Options";
  internal const string ItemTableName = "Items";
  internal const string LinkTableName = "Links";
  internal const string TagTableName = "Tags";
  internal const string EditorTableName = "Editor";
  /// <summary>One-row info table, in the column data and in a document.</summary>
  internal const string InfoTableName = "Info";
  internal const string NodeTableName = "Nodes";
  /// <summary>In-memory table of the recent-file list.</summary>
  internal const string RecentTableName = "Recent";

  internal const string FileFilter = "Documents (*.xml)|*.xml|All files (*.*)|*.*";
  internal const string OpenDialogTitle = "Open";
  internal const string SaveDialogTitle = "Save As";
  internal const string UntitledName = "Untitled";
  internal const string TextFileFilter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
  internal const string ExportDialogTitle = "Export";
  /// <summary>Extension of exported pages, with its dot.</summary>
  internal const string PageExtension = ".html";

  /// <summary>Print margin on each side, in hundredths of an inch.</summary>
  internal const int PrintMargin = 50;
  internal const float PrintSpacing = 10f;

  internal const int MaxCaptionLength = 100;
  internal const int MaxLabelLength = 100;

  /// <summary>Node paths: each index zero-padded so paths sort in sibling order.</summary>
  internal const string NodePathSeparator = "\\";
  internal const string IndexFormat = "D4";
  internal const string IndexSeparator = "-";
}
