using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Message boxes, data-set files and the small file and folder helpers the forms share.
/// </summary>
internal static class ErrorReporter
{
  internal static void ShowError(IWin32Window owner, Exception ex)
  {
    ShowError(owner, ex.Message);
  }

  internal static void ShowError(IWin32Window owner, string text)
  {
    MessageBox.Show(owner, text, AppInfo.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
  }

  internal static void ShowWarning(IWin32Window owner, string text)
  {
    MessageBox.Show(owner, text, AppInfo.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
  }

  internal static void ShowMessage(IWin32Window owner, string text)
  {
    MessageBox.Show(owner, text, AppInfo.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
  }

  /// <summary>Message box with no owner, for use before any window exists.</summary>
  internal static void ShowWarning(string text)
  {
    MessageBox.Show(text, AppInfo.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
  }

  /// <summary>Asks a question and returns the answer.</summary>
  internal static DialogResult Ask(IWin32Window owner, string text, MessageBoxButtons buttons)
  {
    return MessageBox.Show(owner, text, AppInfo.AppTitle, buttons, MessageBoxIcon.Question);
  }

  internal static DialogResult AskSaveChanges(IWin32Window owner, string text)
  {
    return Ask(owner, text, MessageBoxButtons.YesNoCancel);
  }

  internal static DialogResult ConfirmDelete(IWin32Window owner, string text)
  {
    return Ask(owner, text, MessageBoxButtons.OKCancel);
  }

  /// <summary>The program's folder, with a trailing separator.</summary>
  internal static string GetProgramFolder()
  {
    return WithSeparator(AppDomain.CurrentDomain.BaseDirectory);
  }

  /// <summary>The user's application-data folder, with a trailing separator.</summary>
  internal static string GetUserFolder()
  {
    return WithSeparator(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
  }

  private static string WithSeparator(string folder)
  {
    if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
    {
      folder += Path.DirectorySeparatorChar;
    }
    return folder;
  }

  /// <summary>
  /// Path of a file not yet present in folder: invalid characters in name become '_', and a
  /// number is appended while the name is taken.
  /// </summary>
  internal static string GetUnusedFilePath(string folder, string name, string ext)
  {
    foreach (char c in Path.GetInvalidFileNameChars())
    {
      name = name.Replace(c, '_');
    }
    string path = Path.Combine(folder, name + ext);
    for (int i = 1; File.Exists(path) || Directory.Exists(path); i++)
    {
      path = Path.Combine(folder, name + i.ToString(CultureInfo.InvariantCulture) + ext);
    }
    return path;
  }

  internal static string GetFileTitle(string path)
  {
    return Path.GetFileName(path);
  }

  internal static void OpenFolder(string folder)
  {
    Process.Start(folder);
  }

  /// <summary>Throws when the file is missing or is not a data set.</summary>
  internal static DataSet ReadDataSet(string path)
  {
    DataSet ds = new DataSet();
    ds.ReadXml(path);
    return ds;
  }

  /// <summary>Writes the data set with its schema, creating the folder first.</summary>
  internal static void WriteDataSet(string path, DataSet ds)
  {
    Directory.CreateDirectory(Path.GetDirectoryName(path));
    ds.WriteXml(path, XmlWriteMode.WriteSchema);
  }

  /// <summary>
  /// Adds def's missing tables and columns to target. Rows of def go only into tables that are new
  /// or empty, so the values target holds are kept.
  /// </summary>
  internal static void MergeDefaults(DataSet def, DataSet target)
  {
    foreach (DataTable defTable in def.Tables)
    {
      DataTable table = target.Tables[defTable.TableName];
      if (table == null)
      {
        target.Tables.Add(defTable.Copy());
        continue;
      }
      foreach (DataColumn col in defTable.Columns)
      {
        if (!table.Columns.Contains(col.ColumnName))
        {
          table.Columns.Add(col.ColumnName, col.DataType);
        }
      }
      if (table.Rows.Count == 0)
      {
        foreach (DataRow row in defTable.Rows)
        {
          DataRow added = table.NewRow();
          foreach (DataColumn col in defTable.Columns)
          {
            added[col.ColumnName] = row[col];
          }
          table.Rows.Add(added);
        }
      }
    }
  }

  /// <summary>True when any table, row or cell value differs; row states are not looked at.</summary>
  internal static bool HasChanges(DataSet saved, DataSet current)
  {
    if (saved.Tables.Count != current.Tables.Count)
    {
      return true;
    }
    foreach (DataTable table in current.Tables)
    {
      DataTable old = saved.Tables[table.TableName];
      if (old == null || old.Rows.Count != table.Rows.Count || old.Columns.Count != table.Columns.Count)
      {
        return true;
      }
      for (int i = 0; i < table.Rows.Count; i++)
      {
        foreach (DataColumn col in table.Columns)
        {
          if (!old.Columns.Contains(col.ColumnName) || !Equals(old.Rows[i][col.ColumnName], table.Rows[i][col]))
          {
            return true;
          }
        }
      }
    }
    return false;
  }

  /// <summary>The lowest whole number not yet used as a value of column.</summary>
  internal static string NextSerial(DataTable table, string column)
  {
    HashSet<string> used = new HashSet<string>();
    foreach (DataRow row in table.Rows)
    {
      if (row.RowState != DataRowState.Deleted)
      {
        used.Add(row[column].ToString());
      }
    }
    int n = 1;
    while (used.Contains(n.ToString(CultureInfo.InvariantCulture)))
    {
      n++;
    }
    return n.ToString(CultureInfo.InvariantCulture);
  }
}
