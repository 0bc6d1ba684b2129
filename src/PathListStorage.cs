/*
 * Static helpers that store a list of paths as plain text in a settings file and convert between
 * that text and a three-column table of ignore flag, path and exists flag. SaveAndReload is the
 * round trip between them. Rows flagged as ignored are dropped when serializing, and the parsed
 * result comes back with every ignore flag false and each exists flag recomputed from disk.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

internal sealed class PathListStorage {

    private static readonly string _column_Ignore = ResourceStrings.cld(1387433743);

    private static readonly string _column_Path = ResourceStrings.cld(1387433778);

    private static readonly string _column_Exists = ResourceStrings.cld(1387433763);

    private static readonly string _filter_Path_Prefix = ResourceStrings.cld(1387433686);

    private static readonly string _filter_Path_Suffix = ResourceStrings.cld(1387433669);

    private static readonly string Enter_DataCsv_OneRow_Current = ResourceStrings.cld(1387433575);

    private static readonly string Enter_DataCsv_OneRow_New = ResourceStrings.cld(1387433582);

    /// <summary>
    /// Returns an empty string when the file is missing or reading throws; the file path is the
    /// three parts joined with no separator added.
    /// </summary>
    internal static string ReadListFile() {
        string ret = string.Empty;
        try {
            string oFile = ErrorReporter.GetUserFolder() + AppInfo.SettingsFolder + AppInfo.RecentFileName;
            if (File.Exists(oFile)) {
                //要素の適応
                ret = File.ReadAllText(oFile);
            }
        } catch {
        }
        return ret;
    }

    /// <summary>
    /// The table is rebuilt from the text just written rather than read back from disk. Any
    /// failure, including a write error, yields an empty table with the same columns, so a caller
    /// that assigns the result loses its in-memory rows.
    /// </summary>
    internal static DataTable SaveAndReload(DataTable oList) {
        try {

            //除外されていない行のパスをファイルに記録する
            string sCsv = SerializeTable(oList);
            string oFile = ErrorReporter.GetUserFolder() + AppInfo.SettingsFolder + AppInfo.RecentFileName;
            File.WriteAllText(oFile, sCsv);
            //要素を読み取り、DataTableを生成する
            DataTable oTable = ParseListText(sCsv);
            return oTable;

        } catch {
            return ParseListText(string.Empty);
        }
    }

    /// <summary>
    /// Returns a copy in every case and leaves oList unchanged. Null, empty or whitespace-only text
    /// adds nothing, and so does text that the path filter already matches in oList. A new row is
    /// marked as existing without checking the disk.
    /// </summary>
    internal static DataTable WithPathAdded(DataTable oList, string textValue) {
        DataTable oTable = oList.Copy();
        if (textValue == null) return oTable;
        if (textValue.Trim().Length == 0) return oTable;
        String whereClause = _filter_Path_Prefix + textValue.Replace("'", "''") + _filter_Path_Suffix;
        DataRow[] rows = oList.Select(whereClause);
        if (0 < rows.Length) return oTable;
        //Text項目から行を追加
        DataRow row = oTable.NewRow();
        row[_column_Ignore] = false;
        row[_column_Path] = textValue;
        row[_column_Exists] = true;
        oTable.Rows.Add(row);
        return oTable;
    }

    /// <summary>
    /// Each non-blank trimmed line becomes one row with ignore set to false and exists taken from
    /// File.Exists. Carriage returns are turned into line feeds, so a CRLF pair leaves an empty
    /// entry that the length check skips. A null argument throws at Trim.
    /// </summary>
    internal static DataTable ParseListText(string sSetting) {
        //Text項目からDataTableを作成
        DataTable oTable = new DataTable(AppInfo.RecentTableName);
        oTable.Columns.Add(_column_Ignore, typeof(bool));
        oTable.Columns.Add(_column_Path, typeof(string));
        oTable.Columns.Add(_column_Exists, typeof(bool));
        //要素の取得
        string text = sSetting.Trim();
        // The stored row separator is swapped for another token before splitting; the split itself
        // uses only line feeds.
        text = text.Replace(Enter_DataCsv_OneRow_Current, Enter_DataCsv_OneRow_New);
        text = text.Replace('\r', '\n');
        //要素を1行ずつ配列に読み込み
        string[] textSplit = text.Split('\n');
        foreach (string sWord in textSplit) {
            //要素から値を設定して追加
            string sRow_Path = sWord;
            sRow_Path = sRow_Path.Trim();
            if (0 == sRow_Path.Length) continue;

            bool bRow_Exists = File.Exists(sRow_Path);
            DataRow oRow = oTable.NewRow();
            oRow[_column_Ignore] = false;
            oRow[_column_Path] = sRow_Path;
            oRow[_column_Exists] = bRow_Exists;
            oTable.Rows.Add(oRow);
        }
        return oTable;
    }

    /// <summary>
    /// Rows flagged as ignored are left out, and the separator is omitted after the row at the
    /// table's last index.
    /// </summary>
    internal static string SerializeTable(DataTable oTable) {
        StringBuilder sSetting = new StringBuilder();
        //全行から設定値要素だけを一列にして末尾に改行を追加
        for (int i = 0; i < oTable.Rows.Count; i++) {
            DataRow row = oTable.Rows[i];
            bool rowChecked = System.Convert.ToBoolean(row[_column_Ignore]);
            if (rowChecked) {
                continue;
            }

            string rowPath = row[_column_Path].ToString();
            string rowEnter = Enter_DataCsv_OneRow_Current;
            //最終行には改行を入れない
            if (oTable.Rows.Count - 1 == i) {
                rowEnter = string.Empty;
            }
            sSetting.Append(rowPath + rowEnter);
        }
        string ret = sSetting.ToString();
        return ret;
    }
}
