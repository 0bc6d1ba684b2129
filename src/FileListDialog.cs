/*
 * Dialog that shows the non-ignored rows of a path table in a checkbox list, grouped by whether
 * each file exists, and returns the path chosen with OK. The table must be supplied with SetTable
 * before the form loads, because the Load handler builds the list from it. Checking items and
 * pressing the add button writes the checks back into the table as ignore flags, saves the table
 * through PathListStorage and rebuilds the list from the reloaded table, so checked paths drop
 * out. OK is enabled only for a selected existing file, and closing may ask to mark some rows
 * ignored and save again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

public sealed class FileListDialog : DialogForm {

    // --------------------
    #region <定数>
    // <定数>

    private static readonly string _column_Ignore = ResourceStrings.cld(1387433743);

    /// <summary>
    /// This and the neighbouring column and filter constants use the same resource keys as
    /// PathListStorage, so both classes address the same table layout.
    /// </summary>
    private static readonly string _column_Path = ResourceStrings.cld(1387433778);

    private static readonly string _column_Exists = ResourceStrings.cld(1387433763);

    /// <summary>
    /// These keys are assigned to image list slots 0 to 2 in InitializeComponent and then used to
    /// look the images up by key.
    /// </summary>
    private static readonly string _image_Key_Item = ResourceStrings.cld(1387432127);

    private static readonly string _image_Key_Open = ResourceStrings.cld(1387432100);

    private static readonly string _image_Key_Add = ResourceStrings.cld(1387432019);

    private static readonly string _filter_Path_Prefix = ResourceStrings.cld(1387433686);

    private static readonly string _filter_Path_Suffix = ResourceStrings.cld(1387433669);

    /// <summary>
    /// Formatted with _filter_Closing_Value in both placeholders to build the row filter used in
    /// OnClosing.
    /// </summary>
    private static readonly string _filter_Closing_Format = ResourceStrings.cld(1387433618);

    private static readonly string _filter_Closing_Value = ResourceStrings.cld(1387433650);

    #endregion

    // --------------------
    #region <インスタンス変数>
    // <インスタンス変数>

    private IContainer components;

    private ListView listViewDataView;

    private Label label_explanation;

    private ImageList imageListDataView;

    private Button buttonAdd;

    private ColumnHeader columnIgnore;

    private Button buttonOpenFolder;

    private ColumnHeader columnPath;

    private ContextMenuStrip addDelContextMenu;

    private ToolStripMenuItem openFolderMenuItem;

    private ToolStripMenuItem addMenuItem;

    /// <summary>
    /// Both groups are created in FormLoad, so they are null until the form has loaded.
    /// </summary>
    private ListViewGroup listGroup_Exists;

    private ListViewGroup listGroup_Missing;

    /// <summary>
    /// このフォームで使用する DataTable
    /// </summary>
    private DataTable _t_ignore_list;

    /// <summary>
    /// 確定時に選択されていたパス
    /// </summary>
    private string _selected_Path;
    #endregion

    // --------------------
    #region <初期化/終了>
    // <初期化/終了>

    /// <summary>
    /// このフォームを生成し、読み込み時とボタン・メニューのイベントを登録します。<br/>
    /// 読み込み前後に処理を追加してください。
    /// </summary>
    public FileListDialog() {
        InitializeComponent();
        // Stays empty unless Validate succeeds, so a cancelled dialog reports an empty path.
        this._selected_Path = string.Empty;

        // イベント埋め込み
        this.Load += new EventHandler(FormLoad);
        this.addDelContextMenu.RenderMode = ToolStripRenderMode.System;
        this.listViewDataView.ContextMenuStrip = this.addDelContextMenu;

        // ボタン有効無効時イベント埋め込み
        buttonOpenFolder.EnabledChanged += new EventHandler(openFolderMenuItemEnabledChangedOnEvent);
        // These handlers make the menu items mirror the buttons' Enabled state, so the Ctrl+F and
        // Ctrl+D shortcuts act only when the matching button is enabled.
        buttonAdd.EnabledChanged += new EventHandler(addMenuItemEnabledChangedOnEvent);

        // メニュー操作時イベント埋め込み
        this.openFolderMenuItem.Click += new EventHandler(buttonOpenFolderOnClick);
        // Menu clicks reuse the button handlers, so both routes behave identically.
        this.addMenuItem.Click += new EventHandler(buttonAddOnClick);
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
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(FileListDialog));
        this.listViewDataView = new ListView();
        this.columnIgnore = new ColumnHeader();
        this.columnPath = new ColumnHeader();
        this.label_explanation = new Label();
        this.imageListDataView = new ImageList(this.components);
        this.buttonAdd = new Button();
        this.buttonOpenFolder = new Button();
        this.addDelContextMenu = new ContextMenuStrip(this.components);
        this.openFolderMenuItem = new ToolStripMenuItem();
        this.addMenuItem = new ToolStripMenuItem();
        this.addDelContextMenu.SuspendLayout();
        this.SuspendLayout();
        // 
        // CancelBtn
        // 
        this.CancelBtn.Location = new Point(306, 332);
        this.CancelBtn.TabIndex = 6;
        // 
        // OkButton
        // 
        this.OkButton.Location = new Point(8, 332);
        this.OkButton.TabIndex = 5;
        // 
        // Divider
        // 
        this.Divider.Location = new Point(4, 324);
        this.Divider.Size = new Size(386, 2);
        this.Divider.TabIndex = 4;
        // 
        // listViewDataView
        // 
        this.listViewDataView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.listViewDataView.CheckBoxes = true;
        this.listViewDataView.Columns.AddRange(new ColumnHeader[] { this.columnIgnore, this.columnPath });
        this.listViewDataView.FullRowSelect = true;
        this.listViewDataView.Location = new Point(8, 32);
        this.listViewDataView.MultiSelect = false;
        this.listViewDataView.Name = ResourceStrings.cld(1387432224);
        this.listViewDataView.Size = new Size(378, 252);
        this.listViewDataView.TabIndex = 1;
        this.listViewDataView.UseCompatibleStateImageBehavior = false;
        this.listViewDataView.View = View.Details;
        this.listViewDataView.ItemChecked += new ItemCheckedEventHandler(listViewDataView_ItemChecked);
        this.listViewDataView.SelectedIndexChanged += new EventHandler(listViewDataViewSelectedIndexChanged);
        this.listViewDataView.DoubleClick += new EventHandler(listViewDataViewDoubleClick);
        // 
        // columnIgnore
        // 
        this.columnIgnore.Text = ResourceStrings.cld(1387432145);
        this.columnIgnore.Width = 50;
        // 
        // columnPath
        // 
        this.columnPath.Text = ResourceStrings.cld(1387432134);
        this.columnPath.Width = 300;
        // 
        // label_explanation
        // 
        this.label_explanation.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.label_explanation.Location = new Point(8, 8);
        this.label_explanation.Name = ResourceStrings.cld(1387432183);
        this.label_explanation.Size = new Size(378, 24);
        this.label_explanation.TabIndex = 0;
        this.label_explanation.Text = ResourceStrings.cld(1387432186);
        this.label_explanation.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // imageListDataView
        // 
        this.imageListDataView.ImageStream = (ImageListStreamer)resources.GetObject(ResourceStrings.cld(1387432091));
        this.imageListDataView.TransparentColor = Color.Transparent;
        this.imageListDataView.Images.SetKeyName(0, _image_Key_Item);
        this.imageListDataView.Images.SetKeyName(1, _image_Key_Open);
        this.imageListDataView.Images.SetKeyName(2, _image_Key_Add);
        // 
        // buttonAdd
        // 
        this.buttonAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.buttonAdd.Location = new Point(262, 288);
        this.buttonAdd.Name = ResourceStrings.cld(1387432006);
        this.buttonAdd.Size = new Size(124, 28);
        this.buttonAdd.TabIndex = 3;
        this.buttonAdd.Text = ResourceStrings.cld(1387432054);
        this.buttonAdd.UseVisualStyleBackColor = true;
        this.buttonAdd.Click += new EventHandler(buttonAddOnClick);
        // 
        // buttonOpenFolder
        // 
        this.buttonOpenFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.buttonOpenFolder.Location = new Point(8, 288);
        this.buttonOpenFolder.Name = ResourceStrings.cld(1387432041);
        this.buttonOpenFolder.Size = new Size(124, 28);
        this.buttonOpenFolder.TabIndex = 2;
        this.buttonOpenFolder.Text = ResourceStrings.cld(1387431941);
        this.buttonOpenFolder.UseVisualStyleBackColor = true;
        this.buttonOpenFolder.Click += new EventHandler(buttonOpenFolderOnClick);
        // 
        // addDelContextMenu
        // 
        this.addDelContextMenu.Items.AddRange(new ToolStripItem[] { this.openFolderMenuItem, this.addMenuItem });
        this.addDelContextMenu.Name = ResourceStrings.cld(1387431968);
        this.addDelContextMenu.Size = new Size(252, 48);
        // 
        // openFolderMenuItem
        // 
        this.openFolderMenuItem.Name = ResourceStrings.cld(1387433945);
        this.openFolderMenuItem.ShortcutKeys = Keys.Control | Keys.F;
        this.openFolderMenuItem.Size = new Size(251, 22);
        this.openFolderMenuItem.Text = ResourceStrings.cld(1387433972);
        // 
        // addMenuItem
        // 
        this.addMenuItem.Name = ResourceStrings.cld(1387433877);
        this.addMenuItem.ShortcutKeyDisplayString = string.Empty;
        this.addMenuItem.ShortcutKeys = Keys.Control | Keys.D;
        this.addMenuItem.Size = new Size(251, 22);
        this.addMenuItem.Text = ResourceStrings.cld(1387433860);
        // 
        // FileListDialog
        // 
        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(394, 368);
        this.Controls.Add(this.buttonOpenFolder);
        this.Controls.Add(this.buttonAdd);
        this.Controls.Add(this.listViewDataView);
        this.Controls.Add(this.label_explanation);
        this.Name = ResourceStrings.cld(1387433891);
        this.Text = ResourceStrings.cld(1387433810);
        this.Controls.SetChildIndex(this.label_explanation, 0);
        this.Controls.SetChildIndex(this.listViewDataView, 0);
        this.Controls.SetChildIndex(this.buttonAdd, 0);
        this.Controls.SetChildIndex(this.OkButton, 0);
        this.Controls.SetChildIndex(this.CancelBtn, 0);
        this.Controls.SetChildIndex(this.Divider, 0);
        this.Controls.SetChildIndex(this.buttonOpenFolder, 0);
        this.addDelContextMenu.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion

    // --------------------
    #region <プロパティ>
    // <プロパティ>

    /// <summary>
    /// このフォームで使用する DataTable を取得します。
    /// </summary>
    public DataTable GetTable() {
        // Returns the current table, which buttonAddOnClick and OnClosing replace with a freshly
        // loaded one; a reference kept from SetTable may be out of date after those actions.
        return this._t_ignore_list;
    }

    /// <summary>
    /// このフォームで使用する DataTable を設定します。
    /// </summary>
    public void SetTable(DataTable table) {
        // Must be called before the form loads, because fillList reads the rows without a null
        // check.
        this._t_ignore_list = table;
    }

    /// <summary>
    /// 確定時に選択されていたパスを取得します。
    /// </summary>
    public string GetSelectedPath() {
        return this._selected_Path;
    }

    #endregion

    // --------------------
    #region <コントロールのイベント>
    // <コントロールのイベント>    

    void FormLoad(object sender, EventArgs e) {
        // Skips list setup in the designer, where no table is supplied.
        if (this.DesignMode) return;

        // リストの設定
        listViewDataView.SmallImageList = this.imageListDataView;
        listViewDataView.HideSelection = false;
        listViewDataView.MultiSelect = false;
        listViewDataView.FullRowSelect = true;
        listViewDataView.View = View.Details;
        // These widths replace the 50 and 300 set in InitializeComponent.
        listViewDataView.Columns[0].Width = 45;
        listViewDataView.Columns[1].Width = 310;

        // リスト表示グループ
        listGroup_Exists = new ListViewGroup(ResourceStrings.cld(1387433847));
        listGroup_Missing = new ListViewGroup(ResourceStrings.cld(1387433838));

        // リストの表示
        fillList();

        // メニューの画像を設定
        this.openFolderMenuItem.Image = imageListDataView.Images[_image_Key_Open];
        this.addMenuItem.Image = imageListDataView.Images[_image_Key_Add];
    }

    /// <summary>
    /// Rebuilds the list from the table. The buttons are disabled first because the rebuilt list
    /// starts with nothing selected or checked. Rows flagged as ignored are skipped, and each
    /// remaining row becomes an unchecked item whose second column holds the path. For example,
    /// rows (false, a, true), (true, b, true) and (false, c, false) yield two items: a under the
    /// existing group and c under the missing group.
    /// </summary>
    private void fillList() {

        // ボタン系の利用不可
        this.buttonAdd.Enabled = false;
        this.buttonOpenFolder.Enabled = false;
        this.OkButton.Enabled = false;

        // リスト初期化
        this.listViewDataView.Items.Clear();

        // リスト表示グループのリストに追加
        this.listViewDataView.Groups.AddRange(new ListViewGroup[] { this.listGroup_Exists, this.listGroup_Missing });

        for (int l = 0; l < this.GetTable().Rows.Count; l++) {
            DataRow row = this.GetTable().Rows[l];
            // セルの無視が偽なら
            bool rowChecked = System.Convert.ToBoolean(row[_column_Ignore]);
            if (!rowChecked) {
                // 行に表示するフルパス
                string rowPath = row[_column_Path].ToString();
                // ファイルが存在するか
                bool rowExists = System.Convert.ToBoolean(row[_column_Exists]);
                // リストビューアイテムの追加
                ListViewItem item = this.listViewDataView.Items.Add(string.Empty);
                // 画面表示は空で列2にフルパスの全内容
                item.SubItems.Add(rowPath);
                // ファイルが存在すればグループ1に入れる
                if (rowExists) {
                    item.Group = this.listGroup_Exists;
                } else {
                    item.Group = this.listGroup_Missing;
                }
                // リストの画像をセット
                item.ImageKey = _image_Key_Item;
            }
        }
        // リスト件数が0でない場合
        if (0 < this.listViewDataView.Items.Count) {
            // リストビューサブアイテムのサイズ調整
            this.listViewDataView.AutoResizeColumn(1, ColumnHeaderAutoResizeStyle.HeaderSize);
        }
    }

    /// <summary>
    /// Copies each item's state back into its table row. The checked state becomes the ignore flag,
    /// and membership in the missing group becomes the exists flag. Rows are found by path with a
    /// filter in which single quotes are doubled, as DataTable expression syntax requires, so a
    /// path such as O'Neil.txt still matches.
    /// </summary>
    private void storeListChecks() {
        // リストの全部に
        for (int l = 0; l < this.listViewDataView.Items.Count; l++) {
            ListViewItem item = this.listViewDataView.Items[l];
            bool rowChecked = false;
            if (item.Checked) {
                rowChecked = true;
            }
            string rowPath = item.SubItems[1].Text;
            bool rowExists = true;
            if (item.Group == this.listGroup_Missing) {
                rowExists = false;
            }

            String whereClause = _filter_Path_Prefix + rowPath.Replace("'", "''") + _filter_Path_Suffix;
            DataRow[] rows = _t_ignore_list.Select(whereClause);
            int rowsLength = rows.Length;
            // A path that matches no row, or more than one, is left untouched, so duplicate paths
            // keep their earlier flags.
            if ((0 == rowsLength) || (1 < rowsLength)) {
                continue;
            }

            DataRow row = rows[0];
            row[_column_Ignore] = rowChecked;
            row[_column_Path] = rowPath;
            row[_column_Exists] = rowExists;

        }
    }

    /// <summary>
    /// The open-folder button needs only a selection, but OK is enabled only while the selected
    /// item is in the existing-file group.
    /// </summary>
    void listViewDataViewSelectedIndexChanged(object sender, EventArgs e) {
        // リストが何か選択されていなければ
        if (listViewDataView.SelectedItems.Count == 0) {
            // フォルダを開くボタンと確定ボタンを無効
            this.buttonOpenFolder.Enabled = false;
            this.OkButton.Enabled = false;
            return;
        }
        // 選択されていれば、フォルダを開くボタンを有効
        this.buttonOpenFolder.Enabled = true;

        // 選択項目がグループ1なら
        ListViewItem listViewItem = listViewDataView.SelectedItems[0];
        if (listViewItem.Group == this.listGroup_Exists) {
            // 確定ボタンの有効
            this.OkButton.Enabled = true;
            return;
        }
        // それ以外の場合は無効に戻す
        this.OkButton.Enabled = false;
    }

    /// <summary>
    /// The add button follows whether any item is checked, so it cannot be pressed with nothing to
    /// mark.
    /// </summary>
    void listViewDataView_ItemChecked(object sender, ItemCheckedEventArgs e) {
        // 1件もチェックされていなければ
        if (listViewDataView.CheckedItems.Count == 0) {
            // 追加ボタンを無効に
            this.buttonAdd.Enabled = false;
            return;
        }
        // それ以外の場合は有効に戻す
        this.buttonAdd.Enabled = true;
    }

    void listViewDataViewDoubleClick(object sender, EventArgs e) {
        // なにもしない。
    }

    /// <summary>
    /// 選択項目のフォルダを開く
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="eventArgs"></param>
    void buttonOpenFolderOnClick(object sender, EventArgs eventArgs) {
        try {
            this.Cursor = Cursors.WaitCursor;


            for (int count = listViewDataView.SelectedItems.Count, i = 0; i < count; i++) {
                // Each selected item gets its own try block so that a bad path reports only its
                // own error; with MultiSelect off there is at most one item.
                try {
                    // ListViewの指定行(選択行）を取得
                    ListViewItem item = listViewDataView.SelectedItems[i];

                    // 項目のファイルパスを取得
                    string itemPath = item.SubItems[1].Text;
                    // ファイル情報の取得
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(itemPath);
                    // フォルダパス取得
                    string executeDir = fileInfo.DirectoryName;

                    // 指定フォルダパスの確認 
                    if (!System.IO.Directory.Exists(executeDir)) {
                        // 見つからない場合はメッセージを表示
                        ErrorReporter.ShowWarning(this, executeDir + " は見つかりませんでした");
                        // A missing folder produces a warning and moves on to the next item
                        // instead of failing the whole click.
                        continue;
                    }
                    // フォルダを開く
                    ErrorReporter.OpenFolder(executeDir);

                } catch (Exception ex) {
                    ErrorReporter.ShowError(this, ex);
                }

            }


        } catch (Exception ex) {
            // 例外時はエラーメッセージを表示
            ErrorReporter.ShowError(this, ex);
        } finally {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// The order matters. Checks are written into the table first because SaveAndReload serializes
    /// the table and drops rows marked ignored, and fillList then runs against the replaced table.
    /// Trace: checking c and pressing the button sets c's ignore flag, the saved text omits c, and
    /// the rebuilt list no longer shows it. If saving fails, SaveAndReload returns an empty table
    /// and the list is shown empty.
    /// </summary>
    void buttonAddOnClick(object sender, EventArgs eventArgs) {
        try {
            this.Cursor = Cursors.WaitCursor;

            // リストビューのチェック状態をデータテーブルに反映
            this.storeListChecks();

            // データテーブルを保存して再読み込み
            _t_ignore_list = PathListStorage.SaveAndReload(_t_ignore_list);

            // リストビューの再表示
            this.fillList();
        } catch (Exception ex) {
            // 例外時はエラーメッセージを表示
            ErrorReporter.ShowError(this, ex);
        } finally {
            this.Cursor = Cursors.Default;
        }
    }

    void openFolderMenuItemEnabledChangedOnEvent(object sender, EventArgs eventArgs) {
        this.openFolderMenuItem.Enabled = this.buttonOpenFolder.Enabled;
    }

    void addMenuItemEnabledChangedOnEvent(object sender, EventArgs eventArgs) {
        this.addMenuItem.Enabled = this.buttonAdd.Enabled;
    }


    #endregion

    // --------------------
    #region <その他メソッド>
    // <その他メソッド>

    protected override bool Validate() {
        // 選択がなければ閉じない
        if (listViewDataView.SelectedItems.Count == 0) {
            // Returning false keeps the dialog open, as DialogForm's OK handler requires.
            return false;
        }

        // 選択項目のパスを保存
        _selected_Path = listViewDataView.SelectedItems[0].SubItems[1].Text;

        // The path is taken from the item's second column, the same text fillList copied from the
        // table.
        return true;
    }

    /// <summary>
    /// Runs on every close, whether through OK or Cancel. If any rows match the closing filter and
    /// the user answers Yes, those rows are flagged ignored and the table is saved and reloaded,
    /// which removes them from the stored list. e.Cancel is never set here, so the dialog closes
    /// whatever the answer.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e) {

        bool needsSave = false;

        // 対象行の抽出条件
        String whereClause = String.Format(_filter_Closing_Format, _filter_Closing_Value, _filter_Closing_Value);

        // 対象行の取得
        DataRow[] rows = _t_ignore_list.Select(whereClause);

        // 対象行がある場合
        if (0 < rows.Length) {
            string msg = @"登録されている情報によっては、
プログレスパーやゲージバーの表示が正しくない場合があります。

指定者リストを再生成しますか
（無視リスト登録された全ての情報を削除します）";

            // ダイアログ表示（＜上記メッセージ＞
            if (DialogResult.Yes == ErrorReporter.Ask(this, msg, MessageBoxButtons.YesNo)) {

                // 対象行を除外に設定
                for (int i = 0; i < rows.Length; i++) {
                    DataRow row = rows[i];
                    row[_column_Ignore] = true;
                }

                // 保存フラグをオンに
                needsSave = true;
            }
        }


        if (needsSave) {
            // 保存して再読み込み
            _t_ignore_list = PathListStorage.SaveAndReload(_t_ignore_list);
        }
        // Called after any save, so handlers of the Closing event see the reloaded table through
        // GetTable.
        base.OnClosing(e);
    }
    #endregion
}
