using System.Data;

/// <summary>
/// Column names shared by the item editor and the dated-entry list, and the layout of the column
/// data file: item and link trees, tags, editor entries and a one-row info table.
/// </summary>
internal static class ColumnNames
{
  /// <summary>Code (key) column.</summary>
  internal const string Code = "Code";
  /// <summary>Name column; the list reads it by the same id.</summary>
  internal static readonly string Name = ResourceStrings.Get(1387433017);

  internal static DataSet CreateDefaults()
  {
    DataSet ds = new DataSet();
    // The item and link trees keep the node layout of a document.
    DataTable nodes = SettingsSchema.CreateSchema().Tables[AppInfo.NodeTableName];
    foreach (string name in new string[] { AppInfo.ItemTableName, AppInfo.LinkTableName })
    {
      DataTable tree = nodes.Clone();
      tree.TableName = name;
      ds.Tables.Add(tree);
    }
    // Tags: key, name, year, month, day, sort key. Editor entries: code, kind, group, reading,
    // written form.
    AddTable(ds, AppInfo.TagTableName, 1387454261, 1387454266, 1387440516, 1387454254);
    AddTable(ds, AppInfo.EditorTableName, 1387450572, 1387450609, 1387450595);

    DataTable info = ds.Tables.Add(AppInfo.InfoTableName);
    DataRow row = info.NewRow();
    foreach (int id in new int[] { 1387458903, 1387458887, 1387458935, 1387458937, 1387458923 })
    {
      info.Columns.Add(ResourceStrings.Get(id), typeof(string));
      row[ResourceStrings.Get(id)] = string.Empty;
    }
    foreach (int id in new int[] { 1387458844, 1387458871 })
    {
      info.Columns.Add(ResourceStrings.Get(id), typeof(bool));
      row[ResourceStrings.Get(id)] = false;
    }
    info.Rows.Add(row);
    return ds;
  }

  /// <summary>A table of string columns: Code, Name, then the given ids.</summary>
  private static void AddTable(DataSet ds, string name, params int[] ids)
  {
    DataTable table = ds.Tables.Add(name);
    table.Columns.Add(Code, typeof(string));
    table.Columns.Add(Name, typeof(string));
    foreach (int id in ids)
    {
      table.Columns.Add(ResourceStrings.Get(id), typeof(string));
    }
  }

  internal static bool IsCurrent(DataSet ds)
  {
    return SettingNames.Matches(CreateDefaults(), ds);
  }

  internal static DataSet Upgrade(DataSet ds)
  {
    return SettingNames.CopyValues(ds, CreateDefaults());
  }
}
