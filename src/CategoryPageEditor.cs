/*
 * A user control that pairs a tree of root, category and page nodes, kept in a PageTree backed by
 * a DataTable, with a text editor for the body of the selected page. Selection events from the
 * tree drive the editor side: picking a page loads its title into the editor caption box and its
 * stored text into the editor. Each later edit is written back into the page node's Tag and
 * announced through the content-changed event. The flag modBooleanUnderUpdatingText keeps page
 * loads apart from edits, so a load raises only the text-loaded event. Toolbar buttons and
 * context-menu items share handlers, and their enabled states follow the kind of node selected.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Man.Windows.Tools;

/// <summary>
/// カテゴリとページを編集するエディタです。
/// </summary>
public sealed class CategoryPageEditor : UserControl {

	/// <summary>
	/// コンストラクタです。
	/// </summary>
	public CategoryPageEditor() {

		// サイズ変更時に再描画する。
		this.SetStyle(ControlStyles.ResizeRedraw, true);

		// 設計時生成メソッドです。
		InitializeComponent();

		// 画面表示の調整をします。
		modPanelEditor.Dock = DockStyle.Fill; // エディタパネル
		// Docking to Fill here, after InitializeComponent, replaces the fixed locations and sizes
		// the designer gave, so the editor and the tree follow the control's size.
		modPanelEditorBody.Dock = DockStyle.Fill; // エディタ本体のパネル
		modRichTextBoxManagerEditor.Dock = DockStyle.Fill; // エディタ本体
		modStructureEditorTree.Dock = DockStyle.Fill; // ツリー編集
		// The context menu is attached to the tree itself, so right-clicking there shows the items
		// whose enabled states modifySetExecutableCommands keeps up to date.
		modStructureEditorTree.ContextMenuStrip = modContextMenuStripTree; // コンテキストメニュー

		// タイトルの区切り線の高さを設定する。
		modPanelTreeTitleBreak.Height = 1;

		// 既定の色を設定する。
		modRolloverMenuStripHeader.SetInnerColor(Color.FromArgb(255, 255, 255));
		// This outer colour stays until SetCategoryColor calls modifySetEditorColor, which
		// replaces only the outer colours of these four bars.
		modRolloverMenuStripHeader.SetOuterColor(Color.FromArgb(192, 192, 255));
		modRolloverMenuStripToolBarEditor.SetInnerColor(Color.FromArgb(255, 255, 255));
		modRolloverMenuStripToolBarEditor.SetOuterColor(Color.FromArgb(192, 192, 255));
		modRolloverMenuStripToolBarTools.SetInnerColor(Color.FromArgb(255, 255, 255));
		modRolloverMenuStripToolBarTools.SetOuterColor(Color.FromArgb(192, 192, 255));
		modRolloverMenuStripCaption.SetInnerColor(Color.FromArgb(255, 255, 255));
		modRolloverMenuStripCaption.SetOuterColor(Color.FromArgb(192, 192, 255));

		// デザインを開始する。
		modRolloverMenuStripHeader.SetInnerColor(CategoryColors.HeaderBaseColor);
		modRolloverMenuStripToolBarEditor.SetInnerColor(CategoryColors.HeaderBaseColor);
		modRolloverMenuStripToolBarTools.SetInnerColor(CategoryColors.HeaderBaseColor);
		modRolloverMenuStripCaption.SetInnerColor(CategoryColors.HeaderBaseColor);
		// Each bar's inner colour is assigned more than once, and the last call decides. The
		// editor title bar ends with TitleBarColor, the header with TreeBarColor, the tools bar
		// with EditorBarColor and the caption bar with CaptionBarColor.
		modRolloverMenuStripToolBarEditor.SetInnerColor(CategoryColors.TitleBarColor);
		modRolloverMenuStripHeader.SetInnerColor(CategoryColors.TreeBarColor);
		modRolloverMenuStripToolBarTools.SetInnerColor(CategoryColors.EditorBarColor);
		modRolloverMenuStripCaption.SetInnerColor(CategoryColors.CaptionBarColor);

		// アイコンを設定する。
		modStructureEditorTree.SetRootImageKey(ResourceStrings.GetString(1387433372));
		// The root and page keys set here are looked up in the image list handed to the tree on
		// the next line.
		modStructureEditorTree.SetPageImageKey(ResourceStrings.GetString(1387446138));
		modStructureEditorTree.SetImageList(modImageListRolloverMenuStrip);

		// 入力可能文字数を設定する。
		modTextBoxTreeCaption.MaxLength = AppInfo.MaxCaptionLength;
		// Both caption boxes share AppInfo.MaxCaptionLength, so no root or page name written from
		// either box can be longer than that.
		modTextBoxEditorCaption.MaxLength = AppInfo.MaxCaptionLength;

		// 外観を調整する。
		modPanelEditorBody.Padding = new Padding(2); // インデントします。
		// The family name comes from ResourceStrings and the size is 10 points. FontChanged is
		// subscribed only further down, so the tab-width handler does not run for this assignment.
		modRichTextBoxManagerEditor.Font = new Font(ResourceStrings.GetString(1387450129), 10f); // フォントを指定する。
		modRichTextBoxManagerEditor.BorderStyle = BorderStyle.None; // 境界線無し
		modRichTextBoxManagerEditor.ImeMode = ImeMode.Hiragana; // ひらがな入力
		modRichTextBoxManagerEditor.ScrollBars = ScrollBars.Vertical; // 右のスクロールバーのみ表示
		// The control's built-in shortcuts are switched off here, while InitializeComponent turns
		// on the UndoTextBox's own shortcut settings.
		modRichTextBoxManagerEditor.ShortcutsEnabled = false; // ショートカットは利用しない
		// A MaxLength of 0 removes the control's own character limit, so a long page body is not
		// cut off.
		modRichTextBoxManagerEditor.MaxLength = 0; // 入力文字数の最大値
		modRichTextBoxManagerEditor.HideSelection = false; // 検索や置換でテキストが選択状態となるもの
		// AllowDrop is what lets the DragEnter, DragOver and DragDrop handlers below be called at
		// all.
		modRichTextBoxManagerEditor.AllowDrop = true; // ドラッグされた場合に受け入れる。

		// ツールバーの設定をする。
		modToolStripButtonToolBarCatalogTextNodeInsertion.Click += new EventHandler(modToolStripMenuItemContextMenuCatalogTextNodeInsertion_Click);
		modToolStripButtonToolBarCatalogTextNodeAddition.Click += new EventHandler(modToolStripMenuItemContextMenuCatalogTextNodeAddition_Click);
		// The buttons are wired by the action their tooltip text names, not by their field names.
		// The ...OpenOutEditor button inserts a section, the ...SectionTextNodeInsertion button
		// opens the external editor, the ...TitleNodeInsertion button deletes and the
		// ...SubtitleNodeInsertion button moves a node up.
		modToolStripButtonToolBarOpenOutEditor.Click += new EventHandler(modToolStripMenuItemContextMenuCatalogSectionTextNodeInsertion_Click);
		modToolStripButtonToolBarCatalogSectionTextNodeInsertion.Click += new EventHandler(modToolStripMenuItemContextMenuOpenOutEditor_Click);
		modToolStripButtonToolBarCatalogTitleNodeInsertion.Click += new EventHandler(modToolStripMenuItemContextMenuDeleteNode_Click);
		modToolStripButtonToolBarCatalogSubtitleNodeInsertion.Click += new EventHandler(modToolStripMenuItemContextMenuMoveUpNode_Click);

		// コンテキストメニューを設定する。
		modToolStripMenuItemContextMenuCatalogTextNodeInsertion.Click += new EventHandler(modToolStripMenuItemContextMenuCatalogTextNodeInsertion_Click);
		// Each context-menu item runs the handler matching its own name, so every tree action is
		// reachable from a menu item and, apart from export, also from a button through the same
		// handler.
		modToolStripMenuItemContextMenuCatalogTextNodeAddition.Click += new EventHandler(modToolStripMenuItemContextMenuCatalogTextNodeAddition_Click);
		modToolStripMenuItemContextMenuCatalogSectionTextNodeInsertion.Click += new EventHandler(modToolStripMenuItemContextMenuCatalogSectionTextNodeInsertion_Click);
		modToolStripMenuItemContextMenuOpenOutEditor.Click += new EventHandler(modToolStripMenuItemContextMenuOpenOutEditor_Click);
		modToolStripMenuItemContextMenuDeleteNode.Click += new EventHandler(modToolStripMenuItemContextMenuDeleteNode_Click);
		modToolStripMenuItemContextMenuMoveUpNode.Click += new EventHandler(modToolStripMenuItemContextMenuMoveUpNode_Click);
		// Export has no toolbar button and is reachable only from the context menu.
		modToolStripMenuItemExportText.Click += new EventHandler(modToolStripMenuItemExportText_Click);

		// 変更箇所で必要な処理を行う。
		modTextBoxTreeCaption.TextChanged += new EventHandler(modTextBoxTreeCaption_TextChanged);
		modTextBoxEditorCaption.TextChanged += new EventHandler(modTextBoxEditorCaption_TextChanged);
		// Body edits reach modRichTextBoxEditor_TextChanged, which copies the text into the active
		// node unless a page is being loaded.
		modRichTextBoxManagerEditor.TextChanged += new EventHandler(modRichTextBoxEditor_TextChanged);
		modRichTextBoxManagerEditor.FontChanged += new EventHandler(modRichTextBoxEditor_FontChanged);

		// テキストエディタの変更箇所で必要な処理を行う。
		modRichTextBoxManagerEditor.DragEnter += new DragEventHandler(modRichTextBoxEditor_DragEnter);
		modRichTextBoxManagerEditor.DragOver += new DragEventHandler(modRichTextBoxEditor_DragOver);
		modRichTextBoxManagerEditor.DragDrop += new DragEventHandler(modRichTextBoxEditor_DragDrop);

		// エディタパネルの変更箇所で必要な処理を行う。
		modPanelEditorBody.Paint += new PaintEventHandler(modPanelEditorBody_Paint);
		// Resize is hooked because the border painted in modPanelEditorBody_Paint depends on the
		// panel's size, and the ResizeRedraw style set above applies to this control, not to this
		// child panel.
		modPanelEditorBody.Resize += new EventHandler(modPanelEditorBody_Resize);

		// ツリーの選択を行う。
		modStructureEditorTree.AddRootSelected(new TreeViewEventHandler(modStructureEditorTree_RootSelected));
		// The tree raises a separate event per node kind. Each handler below recomputes the
		// enabled commands, and the page handler also loads the editor.
		modStructureEditorTree.AddCategorySelected(new TreeViewEventHandler(modStructureEditorTree_CategorySelected));
		modStructureEditorTree.AddPageSelected(new TreeViewEventHandler(modStructureEditorTree_PageSelected));
		modStructureEditorTree.AddSelectionCleared(new TreeViewEventHandler(modStructureEditorTree_SelectionCleared));

		// ラベルの変更箇所で必要な処理を行う。
		modStructureEditorTree.AddPageLabelEdited(new NodeLabelEditEventHandler(modStructureEditorTree_PageLabelEdited));
		// Labels edited in the tree are copied back into the matching caption box, so box and node
		// show the same name.
		modStructureEditorTree.AddRootLabelEdited(new NodeLabelEditEventHandler(modStructureEditorTree_RootLabelEdited));
		// On Load the tree is filled again from modDataCatalog, if a table was set before the
		// control was shown.
		Load += new EventHandler(modCategoryPageEditor_Load);

		// コマンドのアイコンを設定する。
		InitializeCommandImages();

		// フラグを指定する。
		modBooleanUnderUpdatingText = false;

		// 印刷するクラスの参照
		modPrintImplement = new PrintSettings();

		// 書式ツールバーと印刷プレビューの参照を設定する。
		modRichTextBoxManagerEditor.SetFormatToolStrip(modRichTextBoxToolBarEditor);
		// The format tool strip is linked to the editor, and the print-preview callback builds its
		// print settings from the active node and the current body.
		modRichTextBoxManagerEditor.AddPrintPreview(new EventHandler(modRichTextBox_OuterPrintPreview));

	}

	/// <summary>
	/// 本文が変更されたときのイベントハンドラを追加します。
	/// </summary>
	/// <param name="value">イベントハンドラ</param>
	internal void AddContentChanged(EventHandler value) {
		// This is a lock-free add. The handler is combined with the last value read, and
		// CompareExchange stores the result only if the field still holds that value. If another
		// thread changed the field in between, the newer value comes back and the loop retries
		// with it, so concurrent adds and removes are not lost.
		EventHandler current = modeventContentChanged;
		EventHandler previous;
		do {
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
			current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref modeventContentChanged, combined, previous);
		} while (current != previous);
	}

	/// <summary>
	/// 本文が変更されたときのイベントハンドラを削除します。
	/// </summary>
	/// <param name="value">イベントハンドラ</param>
	internal void RemoveContentChanged(EventHandler value) {
		EventHandler current = modeventContentChanged;
		EventHandler previous;
		do {
			previous = current;
			// Delegate.Remove returns the list unchanged when value is not in it, and null once
			// the last handler is gone; the invoking code checks for that null.
			EventHandler combined = (EventHandler)Delegate.Remove(previous, value);
			current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref modeventContentChanged, combined, previous);
		} while (current != previous);
	}

	/// <summary>
	/// 本文が読み込まれたときのイベントハンドラを追加します。
	/// </summary>
	/// <param name="value">イベントハンドラ</param>
	internal void AddTextLoaded(EventHandler value) {
		// This is the same compare-and-swap loop as AddContentChanged, applied to the text-loaded
		// field.
		EventHandler current = modeventTextLoaded;
		EventHandler previous;
		do {
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
			current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref modeventTextLoaded, combined, previous);
		} while (current != previous);
	}

	/// <summary>
	/// 本文が読み込まれたときのイベントハンドラを削除します。
	/// </summary>
	/// <param name="value">イベントハンドラ</param>
	internal void RemoveTextLoaded(EventHandler value) {
		EventHandler current = modeventTextLoaded;
		EventHandler previous;
		do {
			previous = current;
			// Removing uses the same retry loop, so a handler added by another thread meanwhile is
			// kept.
			EventHandler combined = (EventHandler)Delegate.Remove(previous, value);
			current = System.Threading.Interlocked.CompareExchange<EventHandler>(ref modeventTextLoaded, combined, previous);
		} while (current != previous);
	}

	/// <summary>
	/// プロパティ「Categoryの色」に対する値の取得処理を行います。
	/// </summary>
	/// <returns>Categoryの色</returns>
	internal Man.Windows.Tools.CategoryColorStyle GetCategoryColor() {
		return modCategoryColor;
	}

	/// <summary>
	/// プロパティ「Categoryの色」に対する値の設定処理を行います。
	/// </summary>
	/// <param name="value">Categoryの色</param>
	internal void SetCategoryColor(Man.Windows.Tools.CategoryColorStyle value) {
		// The style is kept in a field so GetCategoryColor can return it; the bars and the icon
		// are then recoloured from it.
		modCategoryColor = value;

		// 色を設定する
		modifySetEditorColor(modCategoryColor);
	}

	/// <summary>
	/// プロパティ「カタログツリーのノード」に対する値の取得処理を行います。
	/// </summary>
	/// <returns>カタログツリーのノード</returns>
	internal System.Windows.Forms.TreeNode GetRootNode() {

		// コントロールから取得して応答します。
		return modStructureEditorTree.GetRootNode();
	}

	/// <summary>
	/// プロパティ「カタログデータテーブル」に対する取得処理を行います。
	/// </summary>
	/// <returns>カタログデータテーブル</returns>
	internal System.Data.DataTable GetPageTable() {

		// ツリーコントロールから取得する。
		modDataCatalog = modStructureEditorTree.GetDataTable();

		// 応答します。
		return modDataCatalog;
	}

	/// <summary>
	/// プロパティ「カタログデータテーブル」に対する値の設定処理を行います。
	/// </summary>
	/// <param name="value">カタログデータテーブル</param>
	internal void SetPageTable(System.Data.DataTable value) {
		// カタログデータテーブルを保持する。
		modDataCatalog = value;

		// ResetEditor runs first, so the old page's text is cleared, the root collapsed and
		// selected, and the editor disabled before the new table is loaded.
		try {
			// エディタを初期化する
			ResetEditor();
			// BeginUpdate stops the TreeView from redrawing while nodes are rebuilt; the finally
			// block calls EndUpdate so drawing resumes even if building throws.
			modStructureEditorTree.GetTreeView().BeginUpdate();

			// データテーブルの設定を行います。
			this.modStructureEditorTree.SetDataTable(modDataCatalog);

			// カタログツリーの作成
			this.modStructureEditorTree.SetTreeViewSourceData(this.GetRootNode(), modDataCatalog);
		} finally {
			modStructureEditorTree.GetTreeView().EndUpdate();
		}
	}

	/// <summary>
	/// プロパティ「選択パス」に対する値の取得処理を行います。
	/// </summary>
	/// <returns>選択パス</returns>
	internal string GetSelectedPath() {
		// コントロールから取得する。
		modStringSelectedPath = this.modStructureEditorTree.GetSelectedNodePath();

		// The getter reads the tree every time, so the field only mirrors the control and is not a
		// separate source of truth.
		return modStringSelectedPath;
	}

	/// <summary>
	/// プロパティ「選択パス」に対する値の設定処理を行います。
	/// </summary>
	/// <param name="value">選択パス</param>
	internal void SetSelectedPath(string value) {
		// フィールドに設定する。
		this.modStringSelectedPath = value;

		// コントロールの更新をする。
		this.modStructureEditorTree.SetSelectedNodePath(modStringSelectedPath);
		// Once the path is applied, the resulting active node is scrolled into view;
		// TreeNode.EnsureVisible expands its parents and scrolls as needed.
		TreeNode nodeSelected = this.modStructureEditorTree.GetActiveNode();
		nodeSelected.EnsureVisible();
	}

	/// <summary>
	/// プロパティ「カタログ開閉」に対する値の取得処理を行います。
	/// </summary>
	/// <returns>開いている場合は、True</returns>
	internal bool IsNodeExpanded() {

		// コントロールから取得する。
		modBooleanCatalogExpanded = this.GetRootNode().IsExpanded;

		// The expanded state is read from the root node at call time, so a user's expand or
		// collapse in the tree is reflected.
		return modBooleanCatalogExpanded;
	}

	/// <summary>
	/// プロパティ「カタログ開閉」に対する値の設定処理を行います。
	/// </summary>
	/// <param name="value">開く場合は、True</param>
	internal void SetNodeExpanded(bool value) {
		modBooleanCatalogExpanded = value;

		// コントロールに設定する。
		if (modBooleanCatalogExpanded) {
			// Expand and Collapse act on the node from GetRootNode, which must not be null.
			this.GetRootNode().Expand();
			return;
		}
		this.GetRootNode().Collapse();
	}

	/// <summary>
	/// プロパティ「カタログタイトル」に対する値の取得処理を行います。
	/// </summary>
	/// <returns>カタログタイトル</returns>
	internal string GetNodeText() {
		// コントロールから取得する。
		modStringCatalogTitle = this.GetRootNode().Text;

		return modStringCatalogTitle;
	}

	/// <summary>
	/// プロパティ「カタログタイトル」に対する値の設定処理を行います。
	/// </summary>
	/// <param name="value">カタログタイトル</param>
	internal void SetNodeText(string value) {
		// The root node and the tree caption box both receive the title so they stay in step.
		modStringCatalogTitle = value;

		// コントロールに設定する。
		this.GetRootNode().Text = modStringCatalogTitle;
		// Writing the box raises modTextBoxTreeCaption_TextChanged, which sets the same text on
		// the root node again, leaving it unchanged.
		modTextBoxTreeCaption.Text = modStringCatalogTitle;
	}

	/// <summary>
	/// プロパティ「ツリー幅」に対する値の取得処理を行います。
	/// </summary>
	/// <returns>ツリー幅</returns>
	internal int GetTreeWidth() {

		// コントロールから取得する。
		modIntegerTreeWidth = modPanelTree.Width;

		return modIntegerTreeWidth;
	}

	/// <summary>
	/// プロパティ「ツリー幅」に対する値の設定処理を行います。
	/// </summary>
	/// <param name="value">ツリー幅</param>
	internal void SetTreeWidth(int value) {
		modIntegerTreeWidth = value;
		// The tree panel is docked left, so its width decides where the splitter and the editor
		// panel begin.
		modPanelTree.Width = modIntegerTreeWidth;
	}

	/// <summary>
	/// プロパティ「エディタフォント」に対する値の取得処理を行います。
	/// </summary>
	/// <returns>エディタフォント</returns>
	internal System.Drawing.Font GetEditorFont() {

		// エディタの設定を取得する。
		modFontEditorEditor = modRichTextBoxManagerEditor.Font;

		// 返却する。
		return modFontEditorEditor;
	}

	/// <summary>
	/// プロパティ「エディタフォント」に対する値の設定処理を行います。
	/// </summary>
	/// <param name="value">エディタフォント</param>
	internal void SetEditorFont(System.Drawing.Font value) {
		// Assigning the font raises FontChanged, whose handler calls SetTabWidth(16) again for the
		// new font.
		modFontEditorEditor = value;

		// エディタに設定する。
		modRichTextBoxManagerEditor.Font = modFontEditorEditor;
	}

	/// <summary>
	/// プロパティ「カタログコントロール」に対する取得処理を行います。
	/// </summary>
	/// <returns>カタログコントロール</returns>
	internal System.Windows.Forms.Control GetTreeControl() {
		// This returns the TreeView inside the PageTree, not the PageTree itself.
		return modStructureEditorTree.GetTreeView();
	}

	/// <summary>
	/// メソッド「カタログコントロールにフォーカスを当てる」に対する処理を行います。
	/// </summary>
	internal void FocusTree() {
		// ツリーにフォーカスを設定する。
		modStructureEditorTree.Focus();
	}

	/// <summary>
	/// メソッド「エディタの初期化」に対する処理を行います。
	/// </summary>
	internal void ResetEditor() {
		// ノードを閉じる。
		this.SetNodeExpanded(false);

		// ツリー
		modStructureEditorTree.GetTreeView().SelectedNode = this.GetRootNode();

		// 実行可能コマンドを設定する。
		modifySetExecutableCommands(NodeKind.Root);

		// エディタの入力を無効化する
		modPanelEditor.Enabled = false;

		// 見出しのテキストボックスをクリアする
		modTextBoxEditorCaption.Text = string.Empty;

		// 本文のテキストボックスをクリアする
		modRichTextBoxManagerEditor.Text = string.Empty;
		// StartUndoRedoText is cleared together with Text, so both start from the same empty value
		// before the next page is loaded.
		modRichTextBoxManagerEditor.StartUndoRedoText = string.Empty;

		// フォーカスを当てる
		modTextBoxTreeCaption.Focus();
	}

	/// <summary>
	/// メソッド「ページを選択する」に対する処理を行います。
	/// </summary>
	/// <param name="path">選択パス</param>
	/// <param name="key">ページのキー</param>
	internal void SelectPage(string path, string key) {
		// The path is applied before SelectNode, which is then given the page key to pick the
		// page.
		modStructureEditorTree.SetSelectedNodePath(path);
		modStructureEditorTree.SelectNode(true, ResourceStrings.GetString(1387456882), key);
	}

	/// <summary>
	/// メソッド「パスを取り込む」に対する処理を行います。
	/// </summary>
	/// <param name="paths">パスの一覧</param>
	internal void ImportPaths(string[] paths) {
		// The path array goes straight to the tree, which does all the importing.
		modStructureEditorTree.ImportPaths(paths);
	}

	/// <summary>
	/// シグナル「コントロールの読み込み」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modCategoryPageEditor_Load(object sender, EventArgs e) {
		// With no table set, Load leaves the tree empty. Otherwise the tree is built from the same
		// table SetPageTable stored.
		if (modDataCatalog != null) {
			modStructureEditorTree.SetTreeViewSourceData(this.GetRootNode(), modDataCatalog);
		}
	}

	/// <summary>
	/// シグナル「テキストノードの挿入」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modToolStripMenuItemContextMenuCatalogTextNodeInsertion_Click(object sender, EventArgs e) {
		// Every command handler follows the same pattern: wait cursor, one tree call, any
		// exception shown through ErrorReporter, and the cursor restored in finally. The argument
		// false here, against true in the next handler, is the only difference between inserting
		// and adding a category.
		try {
			Cursor = Cursors.WaitCursor;
			modStructureEditorTree.AddCategory(false);
		} catch (System.Exception exception) {
			ErrorReporter.ShowError(this, exception);
		} finally {
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// シグナル「テキストノードの追加」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modToolStripMenuItemContextMenuCatalogTextNodeAddition_Click(object sender, EventArgs e) {
		try {
			Cursor = Cursors.WaitCursor;
			modStructureEditorTree.AddCategory(true);
		} catch (System.Exception exception) {
			ErrorReporter.ShowError(this, exception);
		} finally {
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// シグナル「セクションノードの挿入」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modToolStripMenuItemContextMenuCatalogSectionTextNodeInsertion_Click(object sender, EventArgs e) {
		try {
			Cursor = Cursors.WaitCursor;
			// InsertPage reports success. On false the caption boxes are left alone and the
			// finally block still restores the cursor.
			bool booleanResult = modStructureEditorTree.InsertPage();
			if (!booleanResult) {
				return;
			}

			// 選択ノードの種類に応じて見出しを更新する。
			TreeNode nodeSelected = modStructureEditorTree.GetActiveNode();
			// The new active node's image key tells root from page. A root updates the tree
			// caption box and a page updates the editor caption box, while any other kind, such as
			// a category, changes neither. Setting a box raises its TextChanged handler, which
			// writes the same text back.
			string stringImageKey = nodeSelected.ImageKey;
			if (PageTree.RootImageKey == stringImageKey) {
				modTextBoxTreeCaption.Text = nodeSelected.Text;
			} else if (PageTree.PageImageKey == stringImageKey) {
				modTextBoxEditorCaption.Text = nodeSelected.Text;
			}
		} catch (System.Exception exception) {
			ErrorReporter.ShowError(this, exception);
		} finally {
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// シグナル「外部エディタで開く」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modToolStripMenuItemContextMenuOpenOutEditor_Click(object sender, EventArgs e) {
		try {
			Cursor = Cursors.WaitCursor;
			// The external editor is opened for the node the tree has selected; any failure is
			// reported rather than thrown.
			modStructureEditorTree.OpenInTextEditor();
		} catch (System.Exception exception) {
			ErrorReporter.ShowError(this, exception);
		} finally {
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// シグナル「ノードの削除」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modToolStripMenuItemContextMenuDeleteNode_Click(object sender, EventArgs e) {
		try {
			Cursor = Cursors.WaitCursor;
			// Deletion acts on the node the tree has selected, not on the editor's content.
			modStructureEditorTree.DeleteNode();
		} catch (System.Exception exception) {
			ErrorReporter.ShowError(this, exception);
		} finally {
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// シグナル「ノードを上へ移動」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modToolStripMenuItemContextMenuMoveUpNode_Click(object sender, EventArgs e) {
		try {
			Cursor = Cursors.WaitCursor;
			modStructureEditorTree.MoveNodeUp();
		} catch (System.Exception exception) {
			ErrorReporter.ShowError(this, exception);
		} finally {
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// シグナル「本文を外部に保存する」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modToolStripMenuItemExportText_Click(object sender, EventArgs e) {
		try {
			Cursor = Cursors.WaitCursor;
			// The body is read before the dialog opens, so the file gets the text the editor held
			// when the command started.
			string stringText = modRichTextBoxManagerEditor.Text;
			using (SaveFileDialog dialog = new SaveFileDialog()) {
				dialog.Filter = AppInfo.TextFileFilter;
				dialog.Title = AppInfo.ExportDialogTitle;
				// Cancel returns before any file is written, and the finally block still resets
				// the cursor.
				if (DialogResult.Cancel == dialog.ShowDialog(this)) {
					return;
				}

				// シフトJISで保存する。
				string stringFileName = dialog.FileName;
				// File.WriteAllText replaces any existing file of the chosen name.
				File.WriteAllText(stringFileName, stringText, Encoding.GetEncoding(932));
			}
		} catch (System.Exception exception) {
			ErrorReporter.ShowError(this, exception);
		} finally {
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// シグナル「ツリー見出しの変更」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modTextBoxTreeCaption_TextChanged(object sender, EventArgs e) {
		// Every edit in the tree caption box renames the node from GetRootNode at once.
		modStructureEditorTree.GetRootNode().Text = modTextBoxTreeCaption.Text;
	}

	/// <summary>
	/// シグナル「エディタ見出しの変更」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modTextBoxEditorCaption_TextChanged(object sender, EventArgs e) {
		TreeNode nodeSelected = modStructureEditorTree.GetActiveNode();
		// Nothing is renamed without a selected node. When the selected node is the one from
		// GetRootNode, the tree caption box owns its text, so this box leaves it alone.
		if (nodeSelected == null || this.GetRootNode() == nodeSelected) {
			return;
		}
		// Only page nodes take their name from this box, so a selected category keeps its name.
		if (PageTree.PageImageKey != nodeSelected.ImageKey) {
			return;
		}
		nodeSelected.Text = modTextBoxEditorCaption.Text;
	}

	/// <summary>
	/// シグナル「エディタパネルの描画」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modPanelEditorBody_Paint(object sender, PaintEventArgs e) {
		// Nothing is drawn for a panel with no area, which also keeps right and bottom from
		// becoming negative.
		Rectangle rectangle = modPanelEditorBody.ClientRectangle;
		if (rectangle.Width <= 0 || rectangle.Height <= 0) {
			return;
		}
		Graphics graphics = e.Graphics;
		int left = rectangle.X;
		int top = rectangle.Y;
		int width = rectangle.Width;
		int height = rectangle.Height;
		// The far edges sit one pixel inside the client area, because a line at x = width would
		// fall outside it. For a 196 x 204 panel the lines run from 0 to 195 across and from 0 to
		// 203 down.
		int right = width - 1;
		int bottom = height - 1;

		// 背景を塗りつぶす。
		using (Brush brush = new SolidBrush(this.BackColor)) {
			// The whole client area is filled before the border is drawn. The panel's Padding of 2
			// keeps the docked text box off these border lines.
			graphics.FillRectangle(brush, rectangle);
		}

		// 枠線を描画する。
		using (Pen pen = new Pen(Color.SlateGray)) {
			graphics.DrawLine(pen, left, top, left, bottom);
			graphics.DrawLine(pen, left, top, right, top);
			graphics.DrawLine(pen, right, top, right, bottom);
			graphics.DrawLine(pen, left, bottom, right, bottom);
		}
	}

	/// <summary>
	/// シグナル「エディタパネルのサイズ変更」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modPanelEditorBody_Resize(object sender, EventArgs e) {
		// Invalidate repaints the whole panel, so the border drawn at the old size is erased and
		// redrawn at the new edges.
		modPanelEditorBody.Invalidate();
	}

	/// <summary>
	/// シグナル「本文の変更」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modRichTextBoxEditor_TextChanged(object sender, EventArgs e) {
		// The flag is set while modifySetEditorText loads a page, so loading neither writes the
		// text back into the node nor raises the content-changed event.
		if (modBooleanUnderUpdatingText) {
			return;
		}
		try {
			Cursor = Cursors.WaitCursor;

			// ノードに本文を保存する。
			TreeNode nodeSelected = modStructureEditorTree.GetActiveNode();
			if (nodeSelected != null) {
				// NodeTagHelper turns the Tag into a NodeData. After SetText the data is assigned
				// back to Tag, so the node carries the edited body.
				NodeData data = NodeTagHelper.GetNodeData(nodeSelected.Tag);
				data.SetText(modRichTextBoxManagerEditor.Text);
				nodeSelected.Tag = data;
			}
			// Listeners are told about every edit that is not a page load, with the editor as
			// sender. This happens even when no node is active and nothing was stored.
			if (modeventContentChanged != null) {
				modeventContentChanged.Invoke(sender, e);
			}
		} catch (System.Exception exception) {
			ErrorReporter.ShowError(this, exception);
		} finally {
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// シグナル「エディタのフォント変更」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modRichTextBoxEditor_FontChanged(object sender, EventArgs e) {
		// SetTabWidth is given 16 after every font change. The constructor's first font assignment
		// happens before this handler is attached.
		modRichTextBoxManagerEditor.SetTabWidth(16);
	}

	/// <summary>
	/// シグナル「ルートノードの選択」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modStructureEditorTree_RootSelected(object sender, TreeViewEventArgs e) {
		try {
			Cursor = Cursors.WaitCursor;
			// A root allows inserting and adding categories but not delete, move-up, external
			// editor or export; modifySetExecutableCommands holds the exact table.
			modifySetExecutableCommands(NodeKind.Root);
		} catch (System.Exception exception) {
			ErrorReporter.ShowError(this, exception);
		} finally {
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// シグナル「カテゴリノードの選択」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modStructureEditorTree_CategorySelected(object sender, TreeViewEventArgs e) {
		try {
			Cursor = Cursors.WaitCursor;
			modifySetExecutableCommands(NodeKind.Category);
		} catch (System.Exception exception) {
			ErrorReporter.ShowError(this, exception);
		} finally {
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// シグナル「ページノードの選択」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modStructureEditorTree_PageSelected(object sender, TreeViewEventArgs e) {
		try {
			Cursor = Cursors.WaitCursor;
			// The title and stored body are read from the node the event reports, not from
			// GetActiveNode.
			string stringTitle = e.Node.Text;
			string stringText = NodeTagHelper.GetText(e.Node.Tag);
			// The caption is set before the body. Its change goes through
			// modTextBoxEditorCaption_TextChanged, which writes the same title back to the active
			// page.
			modTextBoxEditorCaption.Text = stringTitle;
			modifySetEditorText(stringText);
			// The editor panel is enabled only after its text has loaded. ResetEditor and a
			// cleared selection disable it again.
			modPanelEditor.Enabled = true;
			modifySetExecutableCommands(NodeKind.Page);
		} catch (System.Exception exception) {
			ErrorReporter.ShowError(this, exception);
		} finally {
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// シグナル「選択の解除」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modStructureEditorTree_SelectionCleared(object sender, TreeViewEventArgs e) {
		try {
			Cursor = Cursors.WaitCursor;
			// Clearing the body here does not set modBooleanUnderUpdatingText, so when the text
			// actually changes, modRichTextBoxEditor_TextChanged runs as it would for a user edit.
			modTextBoxEditorCaption.Text = string.Empty;
			modRichTextBoxManagerEditor.Text = string.Empty;
			modPanelEditor.Enabled = false;
		} catch (System.Exception exception) {
			ErrorReporter.ShowError(this, exception);
		} finally {
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// シグナル「ページのラベル編集」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modStructureEditorTree_PageLabelEdited(object sender, NodeLabelEditEventArgs e) {
		try {
			Cursor = Cursors.WaitCursor;
			// The tree label goes into the editor caption box, whose TextChanged handler then sets
			// the same text on the active page.
			modTextBoxEditorCaption.Text = e.Node.Text;
		} catch (System.Exception exception) {
			ErrorReporter.ShowError(this, exception);
		} finally {
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// シグナル「ルートのラベル編集」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modStructureEditorTree_RootLabelEdited(object sender, NodeLabelEditEventArgs e) {
		try {
			Cursor = Cursors.WaitCursor;
			// The root's edited label goes into the tree caption box, whose TextChanged handler
			// sets the same text on the root again.
			modTextBoxTreeCaption.Text = e.Node.Text;
		} catch (System.Exception exception) {
			ErrorReporter.ShowError(this, exception);
		} finally {
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// シグナル「印刷プレビュー」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modRichTextBox_OuterPrintPreview(object sender, EventArgs e) {
		try {
			Cursor = Cursors.WaitCursor;

			// ノードのタイトルを取得する
			string stringText = string.Empty;
			// With no active node the title stays empty, so the printed footer is blank.
			if (modStructureEditorTree.GetActiveNode() != null) {
				stringText = modStructureEditorTree.GetActiveNode().Text;
			}
			// The node title becomes the footer and the body becomes the printed text, rendered as
			// RTF in the editor's current font.
			modMethodPrintSetting(stringText, modRichTextBoxManagerEditor.Text, modRichTextBoxManagerEditor.Font);

			// プレビューを表示する
			modPrintImplement.ShowPrintPreview(this);
		} catch (System.Exception exception) {
			ErrorReporter.ShowError(this, exception);
		} finally {
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// コマンドのアイコンを設定します。
	/// </summary>
	private void InitializeCommandImages() {
		// These assignments replace the images InitializeComponent loaded from resources. Each
		// toolbar button gets the same image as the context-menu item that runs the same handler.
		// A key missing from the list gives null, leaving that item without an image.
		modToolStripButtonToolBarCatalogTextNodeInsertion.Image = modImageListRolloverMenuStripToolBar.Images["ツリー_挿入.png"];
		modToolStripButtonToolBarCatalogTextNodeAddition.Image = modImageListRolloverMenuStripToolBar.Images["ツリー_サブタイトル_挿入.png"];
		modToolStripButtonToolBarOpenOutEditor.Image = modImageListRolloverMenuStripToolBar.Images["ツリー_章_追加.png"];
		modToolStripButtonToolBarCatalogSectionTextNodeInsertion.Image = modImageListRolloverMenuStripToolBar.Images["ツリー_追加.png"];
		modToolStripButtonToolBarCatalogTitleNodeInsertion.Image = modImageListRolloverMenuStripToolBar.Images["ツリー_上へ.png"];
		modToolStripButtonToolBarCatalogSubtitleNodeInsertion.Image = modImageListRolloverMenuStripToolBar.Images["ツリー_削除.png"];
		modToolStripMenuItemContextMenuCatalogTextNodeInsertion.Image = modImageListRolloverMenuStripToolBar.Images["ツリー_挿入.png"];
		modToolStripMenuItemContextMenuCatalogTextNodeAddition.Image = modImageListRolloverMenuStripToolBar.Images["ツリー_サブタイトル_挿入.png"];
		modToolStripMenuItemContextMenuCatalogSectionTextNodeInsertion.Image = modImageListRolloverMenuStripToolBar.Images["ツリー_章_追加.png"];
		modToolStripMenuItemContextMenuOpenOutEditor.Image = modImageListRolloverMenuStripToolBar.Images["ツリー_追加.png"];
		modToolStripMenuItemContextMenuDeleteNode.Image = modImageListRolloverMenuStripToolBar.Images["ツリー_上へ.png"];
		modToolStripMenuItemContextMenuMoveUpNode.Image = modImageListRolloverMenuStripToolBar.Images["ツリー_削除.png"];
		modToolStripMenuItemExportText.Image = modImageListRolloverMenuStripToolBar.Images["ツリー_下へ.png"];
	}

	/// <summary>
	/// エディタの色を設定します。
	/// </summary>
	/// <param name="value">Categoryの色</param>
	private void modifySetEditorColor(Man.Windows.Tools.CategoryColorStyle value) {
		// バーの色を設定する。
		Color color = CategoryColors.GetCategoryColor(value);
		// Only the bars' outer colour follows the category; the inner colours set in the
		// constructor stay.
		modRolloverMenuStripToolBarEditor.SetOuterColor(color);
		modRolloverMenuStripHeader.SetOuterColor(color);
		modRolloverMenuStripToolBarTools.SetOuterColor(color);
		modRolloverMenuStripCaption.SetOuterColor(color);

		// カテゴリのアイコンを差し替える。
		modStructureEditorTree.GetImageList().Images.RemoveByKey(PageTree.CategoryImageKey);
		ImageLibrary library = new ImageLibrary();
		Image image = library.GetCategoryColorImage(value);
		modStructureEditorTree.GetImageList().Images.Add(PageTree.CategoryImageKey, image);
		modStructureEditorTree.RefreshImages();
	}

	/// <summary>
	/// ノードの種類に応じて実行可能コマンドを設定します。
	/// </summary>
	/// <param name="kind">ノードの種類</param>
	private void modifySetExecutableCommands(NodeKind kind) {
		// With no active node every command, export included, is disabled, whatever kind was
		// passed.
		if (modStructureEditorTree.GetActiveNode() == null) {
			modToolStripButtonToolBarCatalogTextNodeInsertion.Enabled = false;
			modToolStripButtonToolBarCatalogTextNodeAddition.Enabled = false;
			modToolStripButtonToolBarOpenOutEditor.Enabled = false;
			modToolStripButtonToolBarCatalogSectionTextNodeInsertion.Enabled = false;
			modToolStripButtonToolBarCatalogTitleNodeInsertion.Enabled = false;
			modToolStripButtonToolBarCatalogSubtitleNodeInsertion.Enabled = false;
			modToolStripMenuItemContextMenuCatalogTextNodeInsertion.Enabled = false;
			modToolStripMenuItemContextMenuCatalogTextNodeAddition.Enabled = false;
			modToolStripMenuItemContextMenuCatalogSectionTextNodeInsertion.Enabled = false;
			modToolStripMenuItemContextMenuOpenOutEditor.Enabled = false;
			modToolStripMenuItemContextMenuDeleteNode.Enabled = false;
			modToolStripMenuItemContextMenuMoveUpNode.Enabled = false;
			modToolStripMenuItemExportText.Enabled = false;
			return;
		}
		// These two items run the section-insertion handler (the toolbar button through its wiring
		// in the constructor) and are enabled for every kind.
		modToolStripButtonToolBarOpenOutEditor.Enabled = true;
		modToolStripMenuItemContextMenuCatalogSectionTextNodeInsertion.Enabled = true;
		switch (kind) {
		// Root: category insertion and addition are on. The external editor, delete, move-up and
		// export are off.
		case NodeKind.Root:
			modToolStripButtonToolBarCatalogTextNodeInsertion.Enabled = true;
			modToolStripButtonToolBarCatalogTextNodeAddition.Enabled = true;
			modToolStripButtonToolBarCatalogSectionTextNodeInsertion.Enabled = false;
			modToolStripButtonToolBarCatalogTitleNodeInsertion.Enabled = false;
			modToolStripButtonToolBarCatalogSubtitleNodeInsertion.Enabled = false;
			modToolStripMenuItemContextMenuCatalogTextNodeInsertion.Enabled = true;
			modToolStripMenuItemContextMenuCatalogTextNodeAddition.Enabled = true;
			modToolStripMenuItemContextMenuOpenOutEditor.Enabled = false;
			modToolStripMenuItemContextMenuDeleteNode.Enabled = false;
			modToolStripMenuItemContextMenuMoveUpNode.Enabled = false;
			modToolStripMenuItemExportText.Enabled = false;
			return;
		// Category: every command is on except export.
		case NodeKind.Category:
			modToolStripButtonToolBarCatalogTextNodeInsertion.Enabled = true;
			modToolStripButtonToolBarCatalogTextNodeAddition.Enabled = true;
			modToolStripButtonToolBarCatalogSectionTextNodeInsertion.Enabled = true;
			modToolStripButtonToolBarCatalogTitleNodeInsertion.Enabled = true;
			modToolStripButtonToolBarCatalogSubtitleNodeInsertion.Enabled = true;
			modToolStripMenuItemContextMenuCatalogTextNodeInsertion.Enabled = true;
			modToolStripMenuItemContextMenuCatalogTextNodeAddition.Enabled = true;
			modToolStripMenuItemContextMenuOpenOutEditor.Enabled = true;
			modToolStripMenuItemContextMenuDeleteNode.Enabled = true;
			modToolStripMenuItemContextMenuMoveUpNode.Enabled = true;
			modToolStripMenuItemExportText.Enabled = false;
			return;
		// Page: category insertion and addition are off. The external editor, delete, move-up and
		// export are on.
		case NodeKind.Page:
			modToolStripButtonToolBarCatalogTextNodeInsertion.Enabled = false;
			modToolStripButtonToolBarCatalogTextNodeAddition.Enabled = false;
			modToolStripButtonToolBarCatalogSectionTextNodeInsertion.Enabled = true;
			modToolStripButtonToolBarCatalogTitleNodeInsertion.Enabled = true;
			modToolStripButtonToolBarCatalogSubtitleNodeInsertion.Enabled = true;
			modToolStripMenuItemContextMenuCatalogTextNodeInsertion.Enabled = false;
			modToolStripMenuItemContextMenuCatalogTextNodeAddition.Enabled = false;
			modToolStripMenuItemContextMenuOpenOutEditor.Enabled = true;
			modToolStripMenuItemContextMenuDeleteNode.Enabled = true;
			modToolStripMenuItemContextMenuMoveUpNode.Enabled = true;
			modToolStripMenuItemExportText.Enabled = true;
			return;
		// An unknown kind leaves every other item as it was; only the two section items above have
		// been enabled.
		default:
			return;
		}
	}

	/// <summary>
	/// エディタに本文を設定します。
	/// </summary>
	/// <param name="value">本文</param>
	private void modifySetEditorText(string value) {
		// The flag covers the whole load and is cleared in finally, so a load that throws cannot
		// leave later edits ignored.
		try {
			modBooleanUnderUpdatingText = true;
			modRichTextBoxManagerEditor.Text = value;
			// Text and StartUndoRedoText get the same value. TextLoaded is raised with the editor
			// as sender while the flag is still set, so a handler that changes the text does not
			// write to the node.
			modRichTextBoxManagerEditor.StartUndoRedoText = value;
			if (modeventTextLoaded != null) {
				modeventTextLoaded.Invoke(modRichTextBoxManagerEditor, new EventArgs());
			}
		} finally {
			modBooleanUnderUpdatingText = false;
		}
	}

	/// <summary>
	/// メソッド「印刷設定を行います。」に対する処理を定義します。
	/// </summary>
	/// <param name="nameTitle">タイトル</param>
	/// <param name="textMain">テキスト</param>
	/// <param name="fontEditor">フォント</param>
	private void modMethodPrintSetting(string nameTitle, string textMain, Font fontEditor) {

		// 印刷設定が無い場合は作成する。
		if (modPrintImplement == null) {
			// The constructor already creates modPrintImplement; this guard matters only if it is
			// null.
			modPrintImplement = new PrintSettings();
		}

		// RTF情報の設定
		string stringRtf = string.Empty;
		// A temporary RichTextBox turns plain text into RTF. The whole text is selected, given the
		// editor font, and its Rtf read back. The box is disposed in finally even if a step
		// throws.
		RichTextBox richtextbox = new RichTextBox();
		try {
			richtextbox.Text = textMain;
			richtextbox.SelectAll();
			richtextbox.SelectionFont = fontEditor;
			stringRtf = richtextbox.Rtf;
		} finally {
			richtextbox.Dispose();
		}

		// プリントに設定を行います。
		modPrintImplement.SetPrintMode(PrintAlignment.Left);
		modPrintImplement.SetPrintFont(fontEditor);
		modPrintImplement.SetPrintText(stringRtf);
		modPrintImplement.SetFooterText(nameTitle);
		modPrintImplement.SetHeaderText(ResourceStrings.GetString(1387456832));

		// テキスト以外を設定する。
		modPrintImplement.SetLayoutMode(LayoutMode.Vertical);
		// One AppInfo.PrintSpacing value serves for row, column, cell and header spacing, and
		// AppInfo.PrintMargin is used for all four margins.
		modPrintImplement.SetRowSpacing(AppInfo.PrintSpacing);
		modPrintImplement.SetColumnSpacing(AppInfo.PrintSpacing);
		modPrintImplement.SetCellHeight(AppInfo.PrintSpacing);
		modPrintImplement.SetCellWidth(AppInfo.PrintSpacing);
		modPrintImplement.SetHeaderSpacing(AppInfo.PrintSpacing);
		modPrintImplement.SetMargins(new Margins(AppInfo.PrintMargin, AppInfo.PrintMargin,
			AppInfo.PrintMargin, AppInfo.PrintMargin));
	}

	/// <summary>
	/// シグナル「エディタに対するDragEnterイベント」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modRichTextBoxEditor_DragEnter(object sender, DragEventArgs e) {
		try {
			// Only data offered as text is accepted. When it is missing the drop is refused;
			// otherwise Effect stays as the framework set it and DragOver decides. Exceptions are
			// swallowed and leave Effect unchanged.
			object data = e.Data.GetData(DataFormats.Text);
			if (data == null) {
				e.Effect = DragDropEffects.None;
				return;
			}
		} catch {
		}
	}

	/// <summary>
	/// シグナル「エディタに対するDragOverイベント」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modRichTextBoxEditor_DragOver(object sender, DragEventArgs e) {
		try {
			// Text data gives a Copy effect. Without text the effect stays as DragEnter left it,
			// and an exception while reading the data sets None.
			object data = e.Data.GetData(DataFormats.Text);
			if (data != null) {
				e.Effect = DragDropEffects.Copy;
				return;
			}
		} catch {
			e.Effect = DragDropEffects.None;
		}
	}

	/// <summary>
	/// シグナル「エディタに対するDragDropイベント」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="sender">送信者</param>
	/// <param name="e">イベント引数</param>
	private void modRichTextBoxEditor_DragDrop(object sender, DragEventArgs e) {
		try {
			object data = e.Data.GetData(DataFormats.Text);
			if (data != null) {
				// The dropped text replaces the current selection, or is inserted at the caret
				// when nothing is selected, not at the mouse position. The change passes through
				// the normal TextChanged path and is stored in the active page; exceptions are
				// swallowed.
				modRichTextBoxManagerEditor.SelectedText = data.ToString();
			}
		} catch {
		}
	}

	/// <summary>
	/// シグナル「Disposeメソッド」に対する応答メッセージを定義します。
	/// </summary>
	/// <param name="disposing">マネージリソースを破棄する場合は、True</param>
	protected override void Dispose(bool disposing) {
		// components holds the two image lists and the context menu created in
		// InitializeComponent, so disposing it releases them.
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows フォーム デザイナで生成されたコード

	/// <summary>
	/// True only inside modifySetEditorText; it tells the body TextChanged handler to ignore text
	/// set by a page load.
	/// </summary>
	private bool modBooleanUnderUpdatingText;
	/// <summary>
	/// Created in the constructor and reused for every print preview, with its settings rewritten
	/// each time.
	/// </summary>
	private PrintSettings modPrintImplement;
	/// <summary>
	/// These two delegate fields back the add and remove methods above. Each is null when no
	/// handler is attached, so callers check before Invoke.
	/// </summary>
	private System.EventHandler modeventContentChanged;
	private System.EventHandler modeventTextLoaded;
	private Man.Windows.Tools.CategoryColorStyle modCategoryColor;
	/// <summary>
	/// The table last passed to SetPageTable or read by GetPageTable; Load uses it to fill the
	/// tree.
	/// </summary>
	private System.Data.DataTable modDataCatalog;
	/// <summary>
	/// This field and the four after it cache the last value read or written by their property
	/// methods; the controls remain the source of the values.
	/// </summary>
	private string modStringSelectedPath;
	private bool modBooleanCatalogExpanded;
	private string modStringCatalogTitle;
	private int modIntegerTreeWidth;
	private System.Drawing.Font modFontEditorEditor;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Splitter modSplitterContainerMain;
	private System.Windows.Forms.Panel modPanelEditor;
	/// <summary>
	/// The body editor, whose text mirrors the stored body of the active page.
	/// </summary>
	private UndoTextBox modRichTextBoxManagerEditor;
	private ColorBarPanel modRolloverMenuStripToolBarTools;
	private System.Windows.Forms.Panel modPanelTree;
	/// <summary>
	/// The tree holding the root, category and page nodes; most commands act on its selected node.
	/// </summary>
	private PageTree modStructureEditorTree;
	private System.Windows.Forms.ToolStrip modToolStripTreeTool;
	private System.Windows.Forms.ToolStripSeparator modToolStripSeparator1;
	private System.Windows.Forms.ToolStripButton modToolStripButtonToolBarCatalogTextNodeInsertion;
	private System.Windows.Forms.ToolStripButton modToolStripButtonToolBarCatalogTextNodeAddition;
	private System.Windows.Forms.ToolStripSeparator modToolStripSeparator2;
	private System.Windows.Forms.ToolStripButton modToolStripButtonToolBarCatalogSectionTextNodeInsertion;
	private ColorBarPanel modRolloverMenuStripHeader;
	private System.Windows.Forms.Panel modPanelTreeTitle;
	private System.Windows.Forms.TextBox modTextBoxTreeCaption;
	private ColorBarPanel modRolloverMenuStripToolBarEditor;
	private System.Windows.Forms.Panel modPanelTreeTitleBreak;
	private System.Windows.Forms.ToolStripSeparator modToolStripSeparator4;
	private System.Windows.Forms.ToolStripButton modToolStripButtonToolBarCatalogTitleNodeInsertion;
	private System.Windows.Forms.ToolStripButton modToolStripButtonToolBarCatalogSubtitleNodeInsertion;
	private System.Windows.Forms.ImageList modImageListRolloverMenuStrip;
	private System.Windows.Forms.Panel modPanelEditorTitle;
	private System.Windows.Forms.TextBox modTextBoxEditorCaption;
	private ColorBarPanel modRolloverMenuStripCaption;
	private System.Windows.Forms.Panel modPanelBreak;
	private System.Windows.Forms.Panel modPanelEditorBody;
	private System.Windows.Forms.ContextMenuStrip modContextMenuStripTree;
	private System.Windows.Forms.ToolStripMenuItem modToolStripMenuItemContextMenuCatalogTextNodeInsertion;
	private System.Windows.Forms.ToolStripMenuItem modToolStripMenuItemContextMenuCatalogTextNodeAddition;
	private System.Windows.Forms.ToolStripSeparator modToolStripSeparator5;
	private System.Windows.Forms.ToolStripMenuItem modToolStripMenuItemContextMenuOpenOutEditor;
	private System.Windows.Forms.ToolStripSeparator modToolStripSeparatorMouseKeyboard;
	private System.Windows.Forms.ToolStripMenuItem modToolStripMenuItemContextMenuDeleteNode;
	private System.Windows.Forms.ToolStripMenuItem modToolStripMenuItemContextMenuMoveUpNode;
	private System.Windows.Forms.ImageList modImageListRolloverMenuStripToolBar;
	private System.Windows.Forms.ToolStripButton modToolStripButtonToolBarOpenOutEditor;
	private System.Windows.Forms.ToolStripMenuItem modToolStripMenuItemContextMenuCatalogSectionTextNodeInsertion;
	private FormatToolStrip modRichTextBoxToolBarEditor;
	private System.Windows.Forms.ToolStripSeparator modToolStripSeparator8;
	private System.Windows.Forms.ToolStripMenuItem modToolStripMenuItemExportText;

	/// <summary>
	/// シグナル「コンポーネントの初期化」に対する応答メッセージを定義します。
	/// </summary>
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoryPageEditor));
		this.modSplitterContainerMain = new System.Windows.Forms.Splitter();
		this.modPanelEditor = new System.Windows.Forms.Panel();
		this.modPanelEditorBody = new System.Windows.Forms.Panel();
		this.modRichTextBoxManagerEditor = new UndoTextBox();
		this.modRichTextBoxToolBarEditor = new FormatToolStrip();
		this.modPanelEditorTitle = new System.Windows.Forms.Panel();
		this.modTextBoxEditorCaption = new System.Windows.Forms.TextBox();
		this.modRolloverMenuStripCaption = new ColorBarPanel();
		this.modPanelBreak = new System.Windows.Forms.Panel();
		this.modRolloverMenuStripToolBarTools = new ColorBarPanel();
		this.modPanelTree = new System.Windows.Forms.Panel();
		this.modStructureEditorTree = new PageTree();
		this.modToolStripTreeTool = new System.Windows.Forms.ToolStrip();
		this.modToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.modToolStripButtonToolBarCatalogTextNodeInsertion = new System.Windows.Forms.ToolStripButton();
		this.modToolStripButtonToolBarCatalogTextNodeAddition = new System.Windows.Forms.ToolStripButton();
		this.modToolStripButtonToolBarOpenOutEditor = new System.Windows.Forms.ToolStripButton();
		this.modToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.modToolStripButtonToolBarCatalogSectionTextNodeInsertion = new System.Windows.Forms.ToolStripButton();
		this.modToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
		this.modToolStripButtonToolBarCatalogTitleNodeInsertion = new System.Windows.Forms.ToolStripButton();
		this.modToolStripButtonToolBarCatalogSubtitleNodeInsertion = new System.Windows.Forms.ToolStripButton();
		this.modRolloverMenuStripHeader = new ColorBarPanel();
		this.modPanelTreeTitle = new System.Windows.Forms.Panel();
		this.modTextBoxTreeCaption = new System.Windows.Forms.TextBox();
		this.modRolloverMenuStripToolBarEditor = new ColorBarPanel();
		this.modPanelTreeTitleBreak = new System.Windows.Forms.Panel();
		this.modImageListRolloverMenuStrip = new System.Windows.Forms.ImageList(this.components);
		this.modContextMenuStripTree = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.modToolStripMenuItemContextMenuCatalogTextNodeInsertion = new System.Windows.Forms.ToolStripMenuItem();
		this.modToolStripMenuItemContextMenuCatalogTextNodeAddition = new System.Windows.Forms.ToolStripMenuItem();
		this.modToolStripMenuItemContextMenuCatalogSectionTextNodeInsertion = new System.Windows.Forms.ToolStripMenuItem();
		this.modToolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
		this.modToolStripMenuItemContextMenuOpenOutEditor = new System.Windows.Forms.ToolStripMenuItem();
		this.modToolStripSeparatorMouseKeyboard = new System.Windows.Forms.ToolStripSeparator();
		this.modToolStripMenuItemContextMenuDeleteNode = new System.Windows.Forms.ToolStripMenuItem();
		this.modToolStripMenuItemContextMenuMoveUpNode = new System.Windows.Forms.ToolStripMenuItem();
		this.modToolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
		this.modToolStripMenuItemExportText = new System.Windows.Forms.ToolStripMenuItem();
		this.modImageListRolloverMenuStripToolBar = new System.Windows.Forms.ImageList(this.components);
		this.modPanelEditor.SuspendLayout();
		this.modPanelEditorBody.SuspendLayout();
		this.modPanelEditorTitle.SuspendLayout();
		this.modPanelTree.SuspendLayout();
		this.modToolStripTreeTool.SuspendLayout();
		this.modPanelTreeTitle.SuspendLayout();
		this.modContextMenuStripTree.SuspendLayout();
		this.SuspendLayout();
		// 
		// modSplitterContainerMain
		// 
		this.modSplitterContainerMain.Location = new System.Drawing.Point(200, 27);
		this.modSplitterContainerMain.Name = "modSplitterContainerMain";
		this.modSplitterContainerMain.Size = new System.Drawing.Size(3, 417);
		this.modSplitterContainerMain.TabIndex = 2;
		this.modSplitterContainerMain.TabStop = false;
		// 
		// modPanelEditor
		// 
		this.modPanelEditor.Controls.Add(this.modPanelEditorBody);
		this.modPanelEditor.Controls.Add(this.modRichTextBoxToolBarEditor);
		this.modPanelEditor.Controls.Add(this.modPanelEditorTitle);
		this.modPanelEditor.Controls.Add(this.modRolloverMenuStripToolBarTools);
		this.modPanelEditor.Location = new System.Drawing.Point(208, 31);
		this.modPanelEditor.Name = "modPanelEditor";
		this.modPanelEditor.Size = new System.Drawing.Size(424, 317);
		this.modPanelEditor.TabIndex = 3;
		// 
		// modPanelEditorBody
		// 
		this.modPanelEditorBody.Controls.Add(this.modRichTextBoxManagerEditor);
		this.modPanelEditorBody.Location = new System.Drawing.Point(12, 84);
		this.modPanelEditorBody.Name = "modPanelEditorBody";
		this.modPanelEditorBody.Size = new System.Drawing.Size(196, 204);
		this.modPanelEditorBody.TabIndex = 3;
		// 
		// modRichTextBoxManagerEditor
		// 
		this.modRichTextBoxManagerEditor.AcceptsReturn = true;
		this.modRichTextBoxManagerEditor.AcceptsTab = true;
		this.modRichTextBoxManagerEditor.SetAllowAdditionalShortcutKey(true);
		this.modRichTextBoxManagerEditor.SetAllowOriginalShortcutKey(true);
		this.modRichTextBoxManagerEditor.Location = new System.Drawing.Point(8, 8);
		this.modRichTextBoxManagerEditor.Multiline = true;
		this.modRichTextBoxManagerEditor.Name = "modRichTextBoxManagerEditor";
		this.modRichTextBoxManagerEditor.Size = new System.Drawing.Size(52, 52);
		this.modRichTextBoxManagerEditor.StartUndoRedoText = null;
		this.modRichTextBoxManagerEditor.TabIndex = 0;
		// 
		// modRichTextBoxToolBarEditor
		// 
		this.modRichTextBoxToolBarEditor.SetToolFont(new System.Drawing.Font("ＭＳ ゴシック", 9F));
		this.modRichTextBoxToolBarEditor.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.modRichTextBoxToolBarEditor.Location = new System.Drawing.Point(0, 50);
		this.modRichTextBoxToolBarEditor.Name = "modRichTextBoxToolBarEditor";
		this.modRichTextBoxToolBarEditor.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
		this.modRichTextBoxToolBarEditor.SetRtfEditor(null);
		this.modRichTextBoxToolBarEditor.Size = new System.Drawing.Size(424, 29);
		this.modRichTextBoxToolBarEditor.TabIndex = 4;
		this.modRichTextBoxToolBarEditor.Text = "richTextBoxToolBar1";
		// 
		// modPanelEditorTitle
		// 
		this.modPanelEditorTitle.Controls.Add(this.modTextBoxEditorCaption);
		this.modPanelEditorTitle.Controls.Add(this.modRolloverMenuStripCaption);
		this.modPanelEditorTitle.Controls.Add(this.modPanelBreak);
		this.modPanelEditorTitle.Dock = System.Windows.Forms.DockStyle.Top;
		this.modPanelEditorTitle.Location = new System.Drawing.Point(0, 24);
		this.modPanelEditorTitle.Name = "modPanelEditorTitle";
		this.modPanelEditorTitle.Size = new System.Drawing.Size(424, 26);
		this.modPanelEditorTitle.TabIndex = 2;
		// 
		// modTextBoxEditorCaption
		// 
		this.modTextBoxEditorCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.modTextBoxEditorCaption.Location = new System.Drawing.Point(52, 3);
		this.modTextBoxEditorCaption.Name = "modTextBoxEditorCaption";
		this.modTextBoxEditorCaption.Size = new System.Drawing.Size(372, 19);
		this.modTextBoxEditorCaption.TabIndex = 2;
		// 
		// modRolloverMenuStripCaption
		// 
		this.modRolloverMenuStripCaption.Dock = System.Windows.Forms.DockStyle.Left;
		this.modRolloverMenuStripCaption.Location = new System.Drawing.Point(0, 0);
		this.modRolloverMenuStripCaption.Name = "modRolloverMenuStripCaption";
		this.modRolloverMenuStripCaption.Size = new System.Drawing.Size(48, 25);
		this.modRolloverMenuStripCaption.TabIndex = 1;
		this.modRolloverMenuStripCaption.SetCaption(ResourceStrings.GetString(1387446039));
		// 
		// modPanelBreak
		// 
		this.modPanelBreak.BackColor = System.Drawing.Color.SlateGray;
		this.modPanelBreak.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.modPanelBreak.Location = new System.Drawing.Point(0, 25);
		this.modPanelBreak.Name = "modPanelBreak";
		this.modPanelBreak.Size = new System.Drawing.Size(424, 1);
		this.modPanelBreak.TabIndex = 0;
		// 
		// modRolloverMenuStripToolBarTools
		// 
		this.modRolloverMenuStripToolBarTools.Dock = System.Windows.Forms.DockStyle.Top;
		this.modRolloverMenuStripToolBarTools.Location = new System.Drawing.Point(0, 0);
		this.modRolloverMenuStripToolBarTools.Name = ResourceStrings.GetString(1387456645);
		this.modRolloverMenuStripToolBarTools.Size = new System.Drawing.Size(424, 24);
		this.modRolloverMenuStripToolBarTools.TabIndex = 0;
		this.modRolloverMenuStripToolBarTools.SetCaption(ResourceStrings.GetString(1387446138));
		// 
		// modPanelTree
		// 
		this.modPanelTree.Controls.Add(this.modStructureEditorTree);
		this.modPanelTree.Controls.Add(this.modToolStripTreeTool);
		this.modPanelTree.Controls.Add(this.modRolloverMenuStripHeader);
		this.modPanelTree.Dock = System.Windows.Forms.DockStyle.Left;
		this.modPanelTree.Location = new System.Drawing.Point(0, 27);
		this.modPanelTree.Name = "modPanelTree";
		this.modPanelTree.Size = new System.Drawing.Size(200, 417);
		this.modPanelTree.TabIndex = 1;
		// 
		// modStructureEditorTree
		// 
		this.modStructureEditorTree.SetDataTable(null);
		this.modStructureEditorTree.SetAllowLabelEdit(false);
		this.modStructureEditorTree.SetAllowNodeDrag(false);
		this.modStructureEditorTree.Location = new System.Drawing.Point(4, 56);
		this.modStructureEditorTree.Name = "modStructureEditorTree";
		this.modStructureEditorTree.Size = new System.Drawing.Size(104, 100);
		this.modStructureEditorTree.TabIndex = 2;
		// 
		// modToolStripTreeTool
		// 
		this.modToolStripTreeTool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.modToolStripTreeTool.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.modToolStripSeparator1,
        this.modToolStripButtonToolBarCatalogTextNodeInsertion,
        this.modToolStripButtonToolBarCatalogTextNodeAddition,
        this.modToolStripButtonToolBarOpenOutEditor,
        this.modToolStripSeparator2,
        this.modToolStripButtonToolBarCatalogSectionTextNodeInsertion,
        this.modToolStripSeparator4,
        this.modToolStripButtonToolBarCatalogTitleNodeInsertion,
        this.modToolStripButtonToolBarCatalogSubtitleNodeInsertion});
		this.modToolStripTreeTool.Location = new System.Drawing.Point(0, 24);
		this.modToolStripTreeTool.Name = "modToolStripTreeTool";
		this.modToolStripTreeTool.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
		this.modToolStripTreeTool.Size = new System.Drawing.Size(200, 25);
		this.modToolStripTreeTool.TabIndex = 1;
		this.modToolStripTreeTool.Text = "toolStrip";
		// 
		// modToolStripSeparator1
		// 
		this.modToolStripSeparator1.Name = "modToolStripSeparator1";
		this.modToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
		// 
		// modToolStripButtonToolBarCatalogTextNodeInsertion
		// 
		this.modToolStripButtonToolBarCatalogTextNodeInsertion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.modToolStripButtonToolBarCatalogTextNodeInsertion.Image = ((System.Drawing.Image)(resources.GetObject("modToolStripButtonToolBarCatalogTextNodeInsertion.Image")));
		this.modToolStripButtonToolBarCatalogTextNodeInsertion.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.modToolStripButtonToolBarCatalogTextNodeInsertion.Name = "modToolStripButtonToolBarCatalogTextNodeInsertion";
		this.modToolStripButtonToolBarCatalogTextNodeInsertion.Size = new System.Drawing.Size(23, 22);
		this.modToolStripButtonToolBarCatalogTextNodeInsertion.Text = "カタログを挿入する。";
		// 
		// modToolStripButtonToolBarCatalogTextNodeAddition
		// 
		this.modToolStripButtonToolBarCatalogTextNodeAddition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.modToolStripButtonToolBarCatalogTextNodeAddition.Image = ((System.Drawing.Image)(resources.GetObject("modToolStripButtonToolBarCatalogTextNodeAddition.Image")));
		this.modToolStripButtonToolBarCatalogTextNodeAddition.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.modToolStripButtonToolBarCatalogTextNodeAddition.Name = "modToolStripButtonToolBarCatalogTextNodeAddition";
		this.modToolStripButtonToolBarCatalogTextNodeAddition.Size = new System.Drawing.Size(23, 22);
		this.modToolStripButtonToolBarCatalogTextNodeAddition.Text = "カタログを追加する。";
		// 
		// modToolStripButtonToolBarOpenOutEditor
		// 
		this.modToolStripButtonToolBarOpenOutEditor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.modToolStripButtonToolBarOpenOutEditor.Image = ((System.Drawing.Image)(resources.GetObject("modToolStripButtonToolBarOpenOutEditor.Image")));
		this.modToolStripButtonToolBarOpenOutEditor.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.modToolStripButtonToolBarOpenOutEditor.Name = "modToolStripButtonToolBarOpenOutEditor";
		this.modToolStripButtonToolBarOpenOutEditor.Size = new System.Drawing.Size(23, 22);
		this.modToolStripButtonToolBarOpenOutEditor.Text = "セクションを挿入する。";
		// 
		// modToolStripSeparator2
		// 
		this.modToolStripSeparator2.Name = "modToolStripSeparator2";
		this.modToolStripSeparator2.Size = new System.Drawing.Size(6, 25);
		// 
		// modToolStripButtonToolBarCatalogSectionTextNodeInsertion
		// 
		this.modToolStripButtonToolBarCatalogSectionTextNodeInsertion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.modToolStripButtonToolBarCatalogSectionTextNodeInsertion.Image = ((System.Drawing.Image)(resources.GetObject("modToolStripButtonToolBarCatalogSectionTextNodeInsertion.Image")));
		this.modToolStripButtonToolBarCatalogSectionTextNodeInsertion.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.modToolStripButtonToolBarCatalogSectionTextNodeInsertion.Name = "modToolStripButtonToolBarCatalogSectionTextNodeInsertion";
		this.modToolStripButtonToolBarCatalogSectionTextNodeInsertion.Size = new System.Drawing.Size(23, 22);
		this.modToolStripButtonToolBarCatalogSectionTextNodeInsertion.Text = "外部エディタでファイルを開きます";
		// 
		// modToolStripSeparator4
		// 
		this.modToolStripSeparator4.Name = "modToolStripSeparator4";
		this.modToolStripSeparator4.Size = new System.Drawing.Size(6, 25);
		// 
		// modToolStripButtonToolBarCatalogTitleNodeInsertion
		// 
		this.modToolStripButtonToolBarCatalogTitleNodeInsertion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.modToolStripButtonToolBarCatalogTitleNodeInsertion.Image = ((System.Drawing.Image)(resources.GetObject("modToolStripButtonToolBarCatalogTitleNodeInsertion.Image")));
		this.modToolStripButtonToolBarCatalogTitleNodeInsertion.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.modToolStripButtonToolBarCatalogTitleNodeInsertion.Name = "modToolStripButtonToolBarCatalogTitleNodeInsertion";
		this.modToolStripButtonToolBarCatalogTitleNodeInsertion.Size = new System.Drawing.Size(23, 22);
		this.modToolStripButtonToolBarCatalogTitleNodeInsertion.Text = "削除する";
		// 
		// modToolStripButtonToolBarCatalogSubtitleNodeInsertion
		// 
		this.modToolStripButtonToolBarCatalogSubtitleNodeInsertion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.modToolStripButtonToolBarCatalogSubtitleNodeInsertion.Image = ((System.Drawing.Image)(resources.GetObject("modToolStripButtonToolBarCatalogSubtitleNodeInsertion.Image")));
		this.modToolStripButtonToolBarCatalogSubtitleNodeInsertion.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.modToolStripButtonToolBarCatalogSubtitleNodeInsertion.Name = "modToolStripButtonToolBarCatalogSubtitleNodeInsertion";
		this.modToolStripButtonToolBarCatalogSubtitleNodeInsertion.Size = new System.Drawing.Size(23, 22);
		this.modToolStripButtonToolBarCatalogSubtitleNodeInsertion.Text = "上へ移動";
		// 
		// modRolloverMenuStripHeader
		// 
		this.modRolloverMenuStripHeader.Dock = System.Windows.Forms.DockStyle.Top;
		this.modRolloverMenuStripHeader.Location = new System.Drawing.Point(0, 0);
		this.modRolloverMenuStripHeader.Name = "modRolloverMenuStripHeader";
		this.modRolloverMenuStripHeader.Size = new System.Drawing.Size(200, 24);
		this.modRolloverMenuStripHeader.TabIndex = 0;
		this.modRolloverMenuStripHeader.SetCaption(ResourceStrings.GetString(1387456674));
		// 
		// modPanelTreeTitle
		// 
		this.modPanelTreeTitle.Controls.Add(this.modTextBoxTreeCaption);
		this.modPanelTreeTitle.Controls.Add(this.modRolloverMenuStripToolBarEditor);
		this.modPanelTreeTitle.Controls.Add(this.modPanelTreeTitleBreak);
		this.modPanelTreeTitle.Dock = System.Windows.Forms.DockStyle.Top;
		this.modPanelTreeTitle.Location = new System.Drawing.Point(0, 0);
		this.modPanelTreeTitle.Name = "modPanelTreeTitle";
		this.modPanelTreeTitle.Size = new System.Drawing.Size(662, 27);
		this.modPanelTreeTitle.TabIndex = 0;
		// 
		// modTextBoxTreeCaption
		// 
		this.modTextBoxTreeCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.modTextBoxTreeCaption.Location = new System.Drawing.Point(56, 4);
		this.modTextBoxTreeCaption.Name = "modTextBoxTreeCaption";
		this.modTextBoxTreeCaption.Size = new System.Drawing.Size(606, 19);
		this.modTextBoxTreeCaption.TabIndex = 1;
		// 
		// modRolloverMenuStripToolBarEditor
		// 
		this.modRolloverMenuStripToolBarEditor.Dock = System.Windows.Forms.DockStyle.Left;
		this.modRolloverMenuStripToolBarEditor.Location = new System.Drawing.Point(0, 0);
		this.modRolloverMenuStripToolBarEditor.Name = "modRolloverMenuStripToolBarEditor";
		this.modRolloverMenuStripToolBarEditor.Size = new System.Drawing.Size(52, 26);
		this.modRolloverMenuStripToolBarEditor.TabIndex = 0;
		this.modRolloverMenuStripToolBarEditor.SetCaption(ResourceStrings.GetString(1387446102));
		// 
		// modPanelTreeTitleBreak
		// 
		this.modPanelTreeTitleBreak.BackColor = System.Drawing.Color.SlateGray;
		this.modPanelTreeTitleBreak.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.modPanelTreeTitleBreak.Location = new System.Drawing.Point(0, 26);
		this.modPanelTreeTitleBreak.Name = "modPanelTreeTitleBreak";
		this.modPanelTreeTitleBreak.Size = new System.Drawing.Size(662, 1);
		this.modPanelTreeTitleBreak.TabIndex = 2;
		// 
		// modImageListRolloverMenuStrip
		// 
		this.modImageListRolloverMenuStrip.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("modImageListRolloverMenuStrip.ImageStream")));
		this.modImageListRolloverMenuStrip.TransparentColor = System.Drawing.Color.Transparent;
		this.modImageListRolloverMenuStrip.Images.SetKeyName(0, "保存.png");
		this.modImageListRolloverMenuStrip.Images.SetKeyName(1, "ズームイン.png");
		this.modImageListRolloverMenuStrip.Images.SetKeyName(2, "ツリー.png");
		// 
		// modContextMenuStripTree
		// 
		this.modContextMenuStripTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.modToolStripMenuItemContextMenuCatalogTextNodeInsertion,
        this.modToolStripMenuItemContextMenuCatalogTextNodeAddition,
        this.modToolStripMenuItemContextMenuCatalogSectionTextNodeInsertion,
        this.modToolStripSeparator5,
        this.modToolStripMenuItemContextMenuOpenOutEditor,
        this.modToolStripSeparatorMouseKeyboard,
        this.modToolStripMenuItemContextMenuDeleteNode,
        this.modToolStripMenuItemContextMenuMoveUpNode,
        this.modToolStripSeparator8,
        this.modToolStripMenuItemExportText});
		this.modContextMenuStripTree.Name = "modContextMenuStripTree";
		this.modContextMenuStripTree.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
		this.modContextMenuStripTree.Size = new System.Drawing.Size(192, 198);
		// 
		// modToolStripMenuItemContextMenuCatalogTextNodeInsertion
		// 
		this.modToolStripMenuItemContextMenuCatalogTextNodeInsertion.Name = "modToolStripMenuItemContextMenuCatalogTextNodeInsertion";
		this.modToolStripMenuItemContextMenuCatalogTextNodeInsertion.Size = new System.Drawing.Size(191, 22);
		this.modToolStripMenuItemContextMenuCatalogTextNodeInsertion.Text = "ここにカタログを挿入する";
		// 
		// modToolStripMenuItemContextMenuCatalogTextNodeAddition
		// 
		this.modToolStripMenuItemContextMenuCatalogTextNodeAddition.Name = "modToolStripMenuItemContextMenuCatalogTextNodeAddition";
		this.modToolStripMenuItemContextMenuCatalogTextNodeAddition.Size = new System.Drawing.Size(191, 22);
		this.modToolStripMenuItemContextMenuCatalogTextNodeAddition.Text = "ここにカタログを追加する";
		// 
		// modToolStripMenuItemContextMenuCatalogSectionTextNodeInsertion
		// 
		this.modToolStripMenuItemContextMenuCatalogSectionTextNodeInsertion.Name = "modToolStripMenuItemContextMenuCatalogSectionTextNodeInsertion";
		this.modToolStripMenuItemContextMenuCatalogSectionTextNodeInsertion.Size = new System.Drawing.Size(191, 22);
		this.modToolStripMenuItemContextMenuCatalogSectionTextNodeInsertion.Text = "ここにセクションを挿入する";
		// 
		// modToolStripSeparator5
		// 
		this.modToolStripSeparator5.Name = "modToolStripSeparator5";
		this.modToolStripSeparator5.Size = new System.Drawing.Size(188, 6);
		// 
		// modToolStripMenuItemContextMenuOpenOutEditor
		// 
		this.modToolStripMenuItemContextMenuOpenOutEditor.Name = "modToolStripMenuItemContextMenuOpenOutEditor";
		this.modToolStripMenuItemContextMenuOpenOutEditor.ShortcutKeyDisplayString = "Ctrl+o";
		this.modToolStripMenuItemContextMenuOpenOutEditor.Size = new System.Drawing.Size(191, 22);
		this.modToolStripMenuItemContextMenuOpenOutEditor.Text = "外部エディタで開く";
		// 
		// modToolStripSeparatorMouseKeyboard
		// 
		this.modToolStripSeparatorMouseKeyboard.Name = "modToolStripSeparatorMouseKeyboard";
		this.modToolStripSeparatorMouseKeyboard.Size = new System.Drawing.Size(188, 6);
		// 
		// modToolStripMenuItemContextMenuDeleteNode
		// 
		this.modToolStripMenuItemContextMenuDeleteNode.Name = "modToolStripMenuItemContextMenuDeleteNode";
		this.modToolStripMenuItemContextMenuDeleteNode.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up)));
		this.modToolStripMenuItemContextMenuDeleteNode.Size = new System.Drawing.Size(191, 22);
		this.modToolStripMenuItemContextMenuDeleteNode.Text = "削除する";
		// 
		// modToolStripMenuItemContextMenuMoveUpNode
		// 
		this.modToolStripMenuItemContextMenuMoveUpNode.Name = "modToolStripMenuItemContextMenuMoveUpNode";
		this.modToolStripMenuItemContextMenuMoveUpNode.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down)));
		this.modToolStripMenuItemContextMenuMoveUpNode.Size = new System.Drawing.Size(191, 22);
		this.modToolStripMenuItemContextMenuMoveUpNode.Text = "上へ移動";
		// 
		// modToolStripSeparator8
		// 
		this.modToolStripSeparator8.Name = "modToolStripSeparator8";
		this.modToolStripSeparator8.Size = new System.Drawing.Size(188, 6);
		// 
		// modToolStripMenuItemExportText
		// 
		this.modToolStripMenuItemExportText.Name = "modToolStripMenuItemExportText";
		this.modToolStripMenuItemExportText.Size = new System.Drawing.Size(191, 22);
		this.modToolStripMenuItemExportText.Text = "物語を外部に保存する";
		// 
		// modImageListRolloverMenuStripToolBar
		// 
		this.modImageListRolloverMenuStripToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("modImageListRolloverMenuStripToolBar.ImageStream")));
		this.modImageListRolloverMenuStripToolBar.TransparentColor = System.Drawing.Color.Transparent;
		this.modImageListRolloverMenuStripToolBar.Images.SetKeyName(0, "ツリー_挿入.png");
		this.modImageListRolloverMenuStripToolBar.Images.SetKeyName(1, "ツリー_追加.png");
		this.modImageListRolloverMenuStripToolBar.Images.SetKeyName(2, "ツリー_削除.png");
		this.modImageListRolloverMenuStripToolBar.Images.SetKeyName(3, "ツリー_上へ.png");
		this.modImageListRolloverMenuStripToolBar.Images.SetKeyName(4, "ツリー_サブタイトル_挿入.png");
		this.modImageListRolloverMenuStripToolBar.Images.SetKeyName(5, "ツリー_章_追加.png");
		this.modImageListRolloverMenuStripToolBar.Images.SetKeyName(6, "ツリー_下へ.png");
		// 
		// CategoryPageEditor
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.modPanelEditor);
		this.Controls.Add(this.modSplitterContainerMain);
		this.Controls.Add(this.modPanelTree);
		this.Controls.Add(this.modPanelTreeTitle);
		this.Name = "SSE";
		this.Size = new System.Drawing.Size(662, 444);
		this.modPanelEditor.ResumeLayout(false);
		this.modPanelEditor.PerformLayout();
		this.modPanelEditorBody.ResumeLayout(false);
		this.modPanelEditorBody.PerformLayout();
		this.modPanelEditorTitle.ResumeLayout(false);
		this.modPanelEditorTitle.PerformLayout();
		this.modPanelTree.ResumeLayout(false);
		this.modPanelTree.PerformLayout();
		this.modToolStripTreeTool.ResumeLayout(false);
		this.modToolStripTreeTool.PerformLayout();
		this.modPanelTreeTitle.ResumeLayout(false);
		this.modPanelTreeTitle.PerformLayout();
		this.modContextMenuStripTree.ResumeLayout(false);
		this.ResumeLayout(false);

	}

	#endregion
}
