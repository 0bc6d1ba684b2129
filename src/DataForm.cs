/*
 * Base form that sets up a help provider with a 9-point font and holds a DataSet and a DataTable
 * that subclasses read and write through key-based accessors. The accessors treat the table as a
 * single record: every read and write targets row 0. The typed getters return a caller-supplied
 * default when the table is empty or the cell is null.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


/// <summary>
/// [基底] ヘルプ・データ
/// </summary>
public class DataForm : Form {

    #region <プロパティ>

    /// <summary>
    /// このフォームのヘルプ
    /// </summary>
    protected HelpProvider HelpManager;

    #endregion

    // --------------------
    #region <インスタンス変数>
    // <インスタンス変数>

    private System.ComponentModel.IContainer components;

    private Label _helpLabel = new Label();

    /// <summary>
    /// このフォームで使用する DataSet
    /// </summary>
    private DataSet _dataSet;

    /// <summary>
    /// このフォームで使用する DataTable
    /// </summary>
    private DataTable _dataTable;

    #endregion

    // --------------------
    #region <初期化/終了>
    // <初期化/終了>

    public DataForm() {
        // InitializeComponent creates HelpManager, so it must run before the help navigator is set
        // below.
        InitializeComponent();

        // フォント・ヘルプ設定
        this.Font = new System.Drawing.Font(this.Font.Name, 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        HelpManager.SetHelpNavigator(this, HelpNavigator.TableOfContents);
    }

    /// <summary>
    /// クリーンアップに使用するリソースをすべて破棄します。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false。</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        this.HelpManager = new HelpProvider();
        this.SuspendLayout();
        // 
        // HelpManager
        // 
        this.HelpManager.HelpNamespace = ResourceStrings.cld(1387442619);
        // 
        // DataForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(292, 266);
        this.HelpManager.SetHelpNavigator(this, HelpNavigator.TableOfContents);
        this.Name = ResourceStrings.cld(1387442605);
        this.HelpManager.SetShowHelp(this, true);
        this.Text = ResourceStrings.cld(1387442605);
        this.ResumeLayout(false);
    }

    #endregion

    // --------------------
    #region <コントロールのイベント>
    // <コントロールのイベント>

    /// <summary>
    /// ヘルプを表示します。
    /// </summary>
    protected void ShowHelp() {
        // The help path is the folder string with HelpNamespace appended directly, with no
        // separator inserted, so the folder value must already end with one for the path to
        // resolve.
        String helpFile = ErrorReporter.GetProgramFolder();
        helpFile += this.HelpManager.HelpNamespace;
        Help.ShowHelp(_helpLabel, helpFile);
    }

    #endregion

    // --------------------
    #region <データ取得・設定用メソッド>
    // <データ取得・設定用メソッド>

    internal DataSet GetDataSet() {
        return this._dataSet;
    }

    internal void SetDataSet(DataSet dataSet) {
        this._dataSet = dataSet;
    }

    internal DataTable GetDataTable() {
        return this._dataTable;
    }

    internal void SetDataTable(DataTable dataTable) {
        this._dataTable = dataTable;
    }

    internal void SetValue(string key, object value) {
        // Throws when the table has no rows, so callers must make sure row 0 exists before
        // writing.
        DataRow row = this._dataTable.Rows[0];
        row[key] = value;
    }

    internal object GetValue(string key) {
        // An empty table and a DBNull cell both come back as null, which the typed getters below
        // turn into their ifNull default.
        if (this._dataTable.Rows.Count == 0) return null;
        DataRow row = this._dataTable.Rows[0];
        if (row.IsNull(key)) return null;
        object ret = row[key];
        return ret;
    }

    internal string GetString(string key, string ifNull) {
        object ret = GetValue(key);
        if (ret == null) return ifNull;
        return ret.ToString();
    }

    internal bool GetBool(string key, bool ifNull) {
        object ret = GetValue(key);
        if (ret == null) return ifNull;
        return Convert.ToBoolean(ret);
    }

    internal int GetInt(string key, int ifNull) {
        object ret = GetValue(key);
        if (ret == null) return ifNull;
        // Conversion follows Convert rules rather than falling back: "12" gives 12, a decimal 2.5
        // gives 2 and 3.5 gives 4 (round half to even), and text such as "abc" throws
        // FormatException instead of returning ifNull.
        return Convert.ToInt32(ret);
    }

    internal decimal GetDecimal(string key, decimal ifNull) {
        object ret = GetValue(key);
        if (ret == null) return ifNull;
        return Convert.ToDecimal(ret);
    }
    #endregion
}
