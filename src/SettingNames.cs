using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Column names of the options row, and the layout of the settings file (window and options
/// tables, one row each, every cell set).
/// </summary>
internal static class SettingNames
{
  /// <summary>Open the last file without asking; the column MainForm reads by this id.</summary>
  internal static readonly string AutoOpen = ResourceStrings.Get(1387460694);
  internal const string ShowPreview = "ShowPreview";
  internal const string Landscape = "Landscape";
  internal const string TextColor = "TextColor";
  internal const string ShowMode = "ShowMode";
  internal const string TextFont = "TextFont";
  internal const string NodeColorStyle = "NodeColorStyle";
  internal const string ItemColorStyle = "ItemColorStyle";
  internal const string LinkColorStyle = "LinkColorStyle";
  internal const string TagColorStyle = "TagColorStyle";
  internal const string ShowBlank = "ShowBlank";
  internal const string ColumnDataPath = "ColumnDataPath";

  // Window columns: top, left, width, height, state, sidebar width, bottom height, right-bottom
  // panel height, page-tree width, item-tree width, preview top, left, width, height, state.
  private static readonly int[] WindowIds = { 1387460680, 1387460675, 1387460734, 1387460706, 1387460629,
    1387460652, 1387462599, 1387462646, 1387462628, 1387462555, 1387462575, 1387462579, 1387462492,
    1387462519, 1387462497 };
  private static readonly int[] WindowDefaults = { 50, 50, 800, 600, 0, 200, 150, 150, 200, 200, 80, 80,
    600, 500, 0 };

  internal static DataSet CreateDefaults()
  {
    DataSet ds = new DataSet();
    DataTable window = ds.Tables.Add(AppInfo.WindowTableName);
    DataRow row = window.NewRow();
    for (int i = 0; i < WindowIds.Length; i++)
    {
      AddColumn(row, ResourceStrings.Get(WindowIds[i]), WindowDefaults[i]);
    }
    AddColumn(row, ResourceStrings.Get(1387460611), string.Empty);
    AddColumn(row, ResourceStrings.Get(1387460656), string.Empty);
    window.Rows.Add(row);

    DataTable options = ds.Tables.Add(AppInfo.OptionsTableName);
    row = options.NewRow();
    string style = ResourceStrings.Get(1387447342);
    AddColumn(row, AutoOpen, false);
    AddColumn(row, ShowPreview, false);
    AddColumn(row, Landscape, false);
    AddColumn(row, TextColor, new ColorConverter().ConvertToString(Color.Black));
    AddColumn(row, ShowMode, ResourceStrings.Get(1387431272));
    AddColumn(row, TextFont, new FontConverter().ConvertToString(Control.DefaultFont));
    AddColumn(row, NodeColorStyle, style);
    AddColumn(row, ItemColorStyle, style);
    AddColumn(row, LinkColorStyle, style);
    AddColumn(row, TagColorStyle, style);
    AddColumn(row, ShowBlank, false);
    AddColumn(row, ColumnDataPath, ErrorReporter.GetUserFolder() + AppInfo.SettingsFolder + "columns.xml");
    options.Rows.Add(row);
    return ds;
  }

  private static void AddColumn(DataRow row, string name, object value)
  {
    row.Table.Columns.Add(name, value.GetType());
    row[name] = value;
  }

  internal static bool IsCurrent(DataSet ds)
  {
    return Matches(CreateDefaults(), ds);
  }

  internal static DataSet Upgrade(DataSet ds)
  {
    return CopyValues(ds, CreateDefaults());
  }

  /// <summary>
  /// True when ds has every table and column of defaults, with the same types, and the same row
  /// count in each table that defaults fill.
  /// </summary>
  internal static bool Matches(DataSet defaults, DataSet ds)
  {
    foreach (DataTable table in defaults.Tables)
    {
      DataTable other = ds.Tables[table.TableName];
      if (other == null || (table.Rows.Count > 0 && other.Rows.Count != table.Rows.Count))
      {
        return false;
      }
      foreach (DataColumn col in table.Columns)
      {
        if (!other.Columns.Contains(col.ColumnName) || other.Columns[col.ColumnName].DataType != col.DataType)
        {
          return false;
        }
      }
    }
    return true;
  }

  /// <summary>
  /// Copies the rows of the older data set into the tables of defaults, column by column where
  /// the names match; cells the older file lacks keep their default. Returns defaults.
  /// </summary>
  internal static DataSet CopyValues(DataSet older, DataSet defaults)
  {
    foreach (DataTable table in defaults.Tables)
    {
      DataTable old = older.Tables[table.TableName];
      for (int i = 0; old != null && i < old.Rows.Count; i++)
      {
        DataRow row = i < table.Rows.Count ? table.Rows[i] : table.Rows.Add();
        foreach (DataColumn col in table.Columns)
        {
          if (old.Columns.Contains(col.ColumnName) && old.Rows[i][col.ColumnName] != DBNull.Value)
          {
            row[col] = old.Rows[i][col.ColumnName];
          }
        }
      }
    }
    return defaults;
  }
}
