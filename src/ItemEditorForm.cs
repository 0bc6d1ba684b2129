/*
 * A dialog that edits a DataTable of named entries through a list view and an edit panel. SetTable
 * keeps the caller's table and a copy in moStage, and every later step works on that copy. OnLoad
 * fills the list sorted by name and builds list view groups from the group column; selecting an
 * entry loads its row into four edit controls, and each control's Validated handler writes all
 * four fields back into the row. Add and remove buttons create a staged row or remove a list item.
 * Validate makes the staged copy the table that GetTable returns.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

//========================================================================
// クラス定義
//========================================================================
/// <summary>項目編集ダイアログ</summary>
public sealed class ItemEditorForm : DialogForm
{
	//====================================================================
	// メンバ定義
	//====================================================================
	private	DataTable			moTable;
	/// <summary>
	/// Working copy made by SetTable. List items carry its rows in Tag, so edits land here and not
	/// in moTable.
	/// </summary>
	private	DataTable			moStage;
	/// <summary>
	/// moLocked is set while PutKindControl and RefreshControl fill the edit controls.
	/// OnKindControlValidated ignores anything that happens during that time.
	/// </summary>
	private	bool				moLocked;
	private	ArrayList			moDeleted;

	//--------------------------------------------------------------------
	// Control
	//--------------------------------------------------------------------
	private	IContainer			coContainer;
	/// <summary>
	/// Single-column details view. Each item's Tag is a DataRow of moStage, and its Group matches
	/// that row's group value.
	/// </summary>
	private	EntryListView		coKindView;
	private	Panel				coKindRecommendPanel;
	private	Panel				coInputPanel;
	private	TextBox				coKanjiControl;
	private	Label				coKanjiLabel;
	private	TextBox				coKanaControl;
	private	Label				coKanaLabel;
	/// <summary>
	/// Editable combo box whose list RefreshControl rebuilds from the view's group headers; its
	/// text is stored as the row's group value.
	/// </summary>
	private	ComboBox			coGroupControl;
	private	Label				coGroupLabel;
	private	TextBox				coKindTextBox;
	private	Label				coKindLabel;
	private	Splitter			coKindSplitter;
	/// <summary>
	/// Frames coInputPanel; the constructor docks it to Fill, so it takes the space right of the
	/// splitter.
	/// </summary>
	private	ColoredPanel		coInputPanelBox;
	private	Panel				coCommandPanel;
	private	FlatButton			coRemoveButton;
	private	FlatButton			coAddButton;
	/// <summary>
	/// Holds the add and remove images under the keys named in InitializeComponents.
	/// </summary>
	private	ImageList			coImages;

	//====================================================================
	// コンストラクタ
	//====================================================================

	//--------------------------------------------------------------------
	// 目的：初期化
	// 引数：なし
	// 戻値：なし
	//--------------------------------------------------------------------
	public ItemEditorForm()
	{
		//--------------------------------------------------
		// コントロール初期化
		//--------------------------------------------------
		this.InitializeComponents();

		//--------------------------------------------------
		// フォーム初期化
		//--------------------------------------------------
		this.AcceptButton	= null;
		// With AcceptButton null, pressing Enter in an edit control does not click a default
		// button.
		this.moLocked		= false;
		this.Text = ResourceStrings.cld(1387450591);

		//--------------------------------------------------
		// コントロール設定
		//--------------------------------------------------
		this.coInputPanelBox.Dock		= DockStyle.Fill;
		// Overrides the Nonclickable header style set in InitializeComponents; AutoResizeColumns
		// later sizes the single unnamed column to its content.
		this.coKindView.HeaderStyle		= ColumnHeaderStyle.None;
		this.coKindView.Columns.Add( string.Empty );
		this.coKindView.LabelEdit		= false;
		this.coKindView.SelectedIndexChanged	+= new EventHandler(this.OnKindViewSelectedIndexChanged);
		// The Delete key is routed to the remove handler, so pressing it acts on the selected
		// entry exactly as the remove button does.
		this.coKindView.AddDeleteHandler( new ItemHandler(this.OnKindViewDeleteRequested) );
		// All four edit controls share one Validated handler, which writes every field back
		// whenever any one of them loses focus after validation.
		this.coKindTextBox.Validated	+= new EventHandler(this.OnKindControlValidated);
		this.coGroupControl.Validated	+= new EventHandler(this.OnKindControlValidated);
		this.coKanaControl.Validated	+= new EventHandler(this.OnKindControlValidated);
		this.coKanjiControl.Validated	+= new EventHandler(this.OnKindControlValidated);
		this.coAddButton.Click			+= new EventHandler(this.OnAddButtonClick);
		this.coRemoveButton.Click		+= new EventHandler(this.OnRemoveButtonClick);
		this.coAddButton.ImageAlign		= ContentAlignment.MiddleLeft;
		this.coRemoveButton.ImageAlign	= ContentAlignment.MiddleLeft;
		this.coAddButton.TextAlign		= ContentAlignment.MiddleRight;
		this.coRemoveButton.TextAlign	= ContentAlignment.MiddleRight;
		// These lookups use the same resource ids that SetKeyName assigns in InitializeComponents,
		// so the two must match for the buttons to show an image.
		this.coAddButton.Image			= this.coImages.Images[ResourceStrings.cld(1387430763)];
		this.coRemoveButton.Image		= this.coImages.Images[ResourceStrings.cld(1387432019)];
	}

	//====================================================================
	// 参照メソッド定義
	//====================================================================

	//--------------------------------------------------------------------
	// 目的：プロパティ参照
	// 引数：なし
	// 戻値：プロパティ値
	//--------------------------------------------------------------------
	/// <summary>編集対象テーブル取得</summary>
	public DataTable GetTable()
	{
		// Before Validate this is the table passed to SetTable; afterwards it is the staged copy
		// itself, so callers must read the result from here and not from their own table.
		return moTable;
	}

	//====================================================================
	// 代入メソッド
	//====================================================================

	//--------------------------------------------------------------------
	// 目的：プロパティ代入
	// 引数：value  プロパティ値
	// 戻値：なし
	//--------------------------------------------------------------------
	/// <summary>編集対象テーブル代入</summary>
	public void SetTable( DataTable value )
	{
		//--------------------------------------------------
		// 選択テーブル、ステージ領域の夫々の更新
		//--------------------------------------------------
		moTable	= value;
		// Must run before the form loads, because OnLoad reads moStage; a null value throws here
		// when Copy is called.
		moStage	= moTable.Copy();
	}

	//====================================================================
	// ベースコントロールイベント定義
	//====================================================================
	//--------------------------------------------------------------------
	// 目的：Loadイベントオーバーライド
	// 引数：e  イベント引数
	// 戻値：なし
	//--------------------------------------------------------------------
	protected override void OnLoad( EventArgs e )
	{
		//--------------------------------------------------
		// 親クラスメソッド呼び出し
		//--------------------------------------------------
		base.OnLoad( e );

		//--------------------------------------------------
		// 削除待機領域インスタンス生成
		//--------------------------------------------------
		this.moDeleted = new ArrayList();

		//--------------------------------------------------
		// 既定グループ作成
		//--------------------------------------------------
		ListViewGroup loGroup = new ListViewGroup( string.Empty, string.Empty );
		// The default group has an empty key, so rows with an empty or DBNull group value,
		// including new rows, land in it through Groups[string.Empty].
		this.coKindView.Groups.Clear();
		this.coKindView.Groups.Add( loGroup );

		//--------------------------------------------------
		// 局所コントロールの更新
		//--------------------------------------------------
		PutKindView();
		// PutKindView must run first, because RefreshControl assigns groups to the items it
		// creates.
		RefreshControl();

		//--------------------------------------------------
		// 削除ボタン・入力パネルの使用不可
		//--------------------------------------------------
		this.coRemoveButton.Enabled	= false;
		// Nothing is selected yet, so removing and editing stay off until the selection handler
		// turns them on.
		this.coInputPanel.Enabled	= false;
	}

	//====================================================================
	// コントロールイベント定義
	//====================================================================
	//----------------------------------------------------------------
	// 目的：項目選択イベント
	// 引数：as  イベント発生オブジェクト
	//       by  イベント引数
	// 戻値：なし
	//----------------------------------------------------------------
	private void OnKindViewSelectedIndexChanged( object poSource, EventArgs poEvent )
	{
		try {
			//--------------------------------------------------
			// 待機カーソル
			//--------------------------------------------------
			this.Cursor = Cursors.WaitCursor;

			//--------------------------------------------------
			// 入力パネル有効化
			//--------------------------------------------------
			this.coInputPanel.Enabled	= true;

			//--------------------------------------------------
			// 選択なしの場合、削除ボタンを押下不可
			//--------------------------------------------------
			if( this.coKindView.SelectedItems.Count == 0 ) {
				// With no selection, the panel enabled above is turned off again and the edit
				// controls are cleared; setting Text does not raise Validated, so no row is
				// written.
				this.coRemoveButton.Enabled = false;
				this.coInputPanel.Enabled	= false;
				this.coKindTextBox.Text			= string.Empty;
				this.coGroupControl.Text			= string.Empty;
				this.coKanaControl.Text			= string.Empty;
				this.coKanjiControl.Text			= string.Empty;
				return;
			}

			//--------------------------------------------------
			// 削除ボタン押下制限解除
			//--------------------------------------------------
			this.coRemoveButton.Enabled = true;

			//--------------------------------------------------
			// 選択行取得
			//--------------------------------------------------
			ListViewItem loItem = this.coKindView.SelectedItems[0];
			// MultiSelect is false, so the first selected item is the only one; its Tag is the
			// staged row that PutKindControl copies into the edit controls.
			DataRow loRow = (DataRow)loItem.Tag;

			//--------------------------------------------------
			// テキストボックス内容を最新値に更新
			//--------------------------------------------------
			PutKindControl( loRow );
		} catch( Exception loException ) {
			// The exception is passed to ErrorReporter.ShowError and not rethrown, so the dialog stays
			// open. The finally block still restores the cursor.
			ErrorReporter.ShowError( this, loException );
		} finally {
			this.Cursor = Cursors.Default;
		}
	}

	//----------------------------------------------------------------
	// 目的：削除キー押下
	// 引数：as  イベント発生オブジェクト
	//       by  イベント引数
	// 戻値：なし
	//----------------------------------------------------------------
	private void OnKindViewDeleteRequested( object poSource, SelectedItemEventArgs poEvent )
	{
		// OnRemoveButtonClick reports its own errors and resets the cursor itself, so this catch
		// only sees failures around the call; poEvent is passed on as plain EventArgs.
		try {
			//--------------------------------------------------
			// 待機カーソル
			//--------------------------------------------------
			this.Cursor = Cursors.WaitCursor;

			//--------------------------------------------------
			// 削除ボタンイベント代行
			//--------------------------------------------------
			OnRemoveButtonClick( this, poEvent );
		} catch( Exception loException ) {
			ErrorReporter.ShowError( this, loException );
		} finally {
			this.Cursor = Cursors.Default;
		}
	}
	//----------------------------------------------------------------
	// 目的：編集コントロール検証後イベント
	// 引数：as  イベント発生オブジェクト
	//       by  イベント引数
	// 戻値：なし
	//----------------------------------------------------------------
	private void OnKindControlValidated( object poSource, EventArgs poEvent )
	{
		//------------------------------------------------------
		// ロック中は処理しない
		//------------------------------------------------------
		if( this.moLocked ) {
			return;
		}

		try {
			//--------------------------------------------------
			// 待機カーソル
			//--------------------------------------------------
			this.Cursor = Cursors.WaitCursor;

			//--------------------------------------------------
			// 入力値取得
			//--------------------------------------------------
			if( this.coKindView.SelectedItems.Count == 0 ) {
				// With no selected item there is no row to write; the finally block still restores
				// the cursor.
				return;
			}
			// All four fields are read and written back together, whichever control raised the
			// event, so the row always mirrors the whole panel.
			string lsKind		= this.coKindTextBox.Text;
			string lsGroup		= this.coGroupControl.Text;
			string lsKana		= this.coKanaControl.Text;
			string lsKanji		= this.coKanjiControl.Text;

			//--------------------------------------------------
			// 選択行へ値設定
			//--------------------------------------------------
			ListViewItem loItem		= this.coKindView.SelectedItems[0];
			// The item text changes together with the row so the list shows the new name at once;
			// the list is not re-sorted here.
			loItem.Text				= lsKind;
			DataRow		loRow		= (DataRow)loItem.Tag;
			// Empty text is stored as an empty string, not DBNull.
			loRow[ColumnNames.Name]		= lsKind;
			loRow[ResourceStrings.cld(1387450572)]		= lsGroup;
			loRow[ResourceStrings.cld(1387450609)]		= lsKana;
			loRow[ResourceStrings.cld(1387450595)]		= lsKanji;

			//--------------------------------------------------
			// 発生元コントロールにより表示の更新
			//--------------------------------------------------
			if( this.coKindTextBox == poSource ) {
				// Only a name change can alter the width the column's content needs.
				this.coKindView.AutoResizeColumns( ColumnHeaderAutoResizeStyle.ColumnContent );
			}
			// A group change may bring a new group name, so the groups, the item assignments and
			// the combo list are rebuilt.
			if( this.coGroupControl == poSource ) {
				RefreshControl();
			}
		} catch( Exception loException ) {
			ErrorReporter.ShowError( this, loException );
		} finally {
			this.Cursor = Cursors.Default;
		}
	}
	//--------------------------------------------------------------------
	// 目的：追加ボタンクリックイベント
	// 引数：as  イベント発生オブジェクト
	//       by  イベント引数
	// 戻値：なし
	//--------------------------------------------------------------------
	private void OnAddButtonClick( object poSource, EventArgs poEvent )
	{
		try {
			//--------------------------------------------------
			// 待機カーソル
			//--------------------------------------------------
			this.Cursor = Cursors.WaitCursor;

			//--------------------------------------------------
			// 控えデータ更新
			//--------------------------------------------------
			string lsCode		= ErrorReporter.NextSerial( moStage, ColumnNames.Code );
			// The code is computed over the staged table before the new row is added, so it sees
			// only the rows that already exist. Group, kana and kanji stay DBNull, which read as
			// empty strings in PutKindControl.
			string lsKind		= ResourceStrings.cld(1387450518);
			// The new row gets the computed code and a default name from resources, and it is
			// added to moStage before the list item that points at it.
			DataRow loRow		= moStage.NewRow();
			loRow[ColumnNames.Code]	= lsCode;
			loRow[ColumnNames.Name]	= lsKind;
			moStage.Rows.Add( loRow );
			ListViewItem loItem	= this.coKindView.AddItem( true, new string[] { lsKind } );
			loItem.Tag			= loRow;
			// Setting Selected raises the view's SelectedIndexChanged, which turns the panel on
			// and loads the new row into the edit controls before focus moves.
			loItem.Selected		= true;
			loItem.Focused		= true;
			// The item joins the empty-keyed default group, which matches the new row's empty
			// group value, so RefreshControl is not needed here.
			loItem.Group		= this.coKindView.Groups[string.Empty];

			//--------------------------------------------------
			// 列幅を更新
			//--------------------------------------------------
			this.coKindView.AutoResizeColumns( ColumnHeaderAutoResizeStyle.ColumnContent );
			// Focus goes to the name box so the default name can be typed over; leaving it raises
			// Validated and writes the name into the row.
			this.coKindTextBox.Focus();
		} catch( Exception loException ) {
			ErrorReporter.ShowError( this, loException );
		} finally {
			this.Cursor = Cursors.Default;
		}
	}
	//--------------------------------------------------------------------
	// 目的：削除ボタンクリックイベント
	// 引数：as  イベント発生オブジェクト
	//       by  イベント引数
	// 戻値：なし
	//--------------------------------------------------------------------
	private void OnRemoveButtonClick( object poSource, EventArgs poEvent )
	{
		try {
			//--------------------------------------------------
			// 待機カーソル
			//--------------------------------------------------
			this.Cursor = Cursors.WaitCursor;

			//--------------------------------------------------
			// 選択アイテムが存在しなければ復帰
			//--------------------------------------------------
			if( this.coKindView.SelectedItems.Count == 0 ) {
				// Nothing selected means nothing to remove, and the handler ends without error.
				return;
			}

			//--------------------------------------------------
			// 選択アイテム取得
			//--------------------------------------------------
			ListViewItem loItem = this.coKindView.SelectedItems[0];

			//--------------------------------------------------
			// 選択行削除
			//--------------------------------------------------
			this.coKindView.RemoveItem( loItem, false );

			//--------------------------------------------------
			// 列幅更新
			//--------------------------------------------------
			this.coKindView.AutoResizeColumns( ColumnHeaderAutoResizeStyle.ColumnContent );
		} catch( Exception loException ) {
			ErrorReporter.ShowError( this, loException );
		} finally {
			this.Cursor = Cursors.Default;
		}
	}

	//====================================================================
	// 表示更新メソッド定義
	//====================================================================
	//--------------------------------------------------------------------
	// 目的：編集情報ビュー更新
	// 引数：なし
	// 戻値：なし
	//--------------------------------------------------------------------
	private void PutKindView()
	{
		//--------------------------------------------------
		// ビュー情報更新
		//--------------------------------------------------
		try {
			// Items are cleared before BeginUpdate and then refilled; EndUpdate sits in finally so
			// the view repaints even if a row fails.
			this.coKindView.Items.Clear();
			this.coKindView.BeginUpdate();
			// Select with an empty filter returns the current rows of moStage sorted by the name
			// column, so the list starts in name order.
			foreach( DataRow loRow in this.moStage.Select( string.Empty, ColumnNames.Name ) ) {
				//--------------------------------------------------
				// 編集情報ビューに内容設定
				//--------------------------------------------------
				string lsKind = loRow[ColumnNames.Name].ToString();
				ListViewItem loItem = this.coKindView.AddItem( false, new string[] { lsKind } );
				// The Tag links the item to its row; every handler that edits or groups items
				// reads the row back from here.
				loItem.Tag = loRow;
			}

			//--------------------------------------------------
			// 列幅設定
			//--------------------------------------------------
			this.coKindView.AutoResizeColumns( ColumnHeaderAutoResizeStyle.ColumnContent );
		} finally {
			this.coKindView.EndUpdate();
		}
	}

	//====================================================================
	// サブメソッド定義
	//====================================================================
	//--------------------------------------------------------------------
	// 目的：行内容を編集コントロールに設定
	// 引数：as  DataRow 行
	// 戻値：なし
	//--------------------------------------------------------------------
	private void PutKindControl( DataRow poRow )
	{
		//--------------------------------------------------
		// テキストボックスに内容設定
		//--------------------------------------------------
		try {
			// moLocked is raised first so the Validated handler ignores anything raised while the
			// controls are filled; finally lowers it even if a column lookup throws.
			this.moLocked = true;
			string lsKind		= poRow[ColumnNames.Name].ToString();
			string lsGroup		= poRow[ResourceStrings.cld(1387450572)].ToString();
			string lsKana		= poRow[ResourceStrings.cld(1387450609)].ToString();
			string lsKanji		= poRow[ResourceStrings.cld(1387450595)].ToString();
			this.coKindTextBox.Text = lsKind;
			this.coGroupControl.Text = lsGroup;
			this.coKanaControl.Text = lsKana;
			this.coKanjiControl.Text = lsKanji;
		} finally {
			this.moLocked = false;
		}
	}

	//--------------------------------------------------------------------
	// 目的：グループ情報を最新化
	// 引数：なし
	// 戻値：なし
	//--------------------------------------------------------------------
	private void RefreshControl()
	{
		//--------------------------------------------------
		// ロック
		//--------------------------------------------------
		try {
			// Runs under moLocked like PutKindControl, and sets the flag back to false at the end
			// rather than to its earlier value.
			this.moLocked = true;

			//--------------------------------------------------
			// グループ作成
			//--------------------------------------------------
			DataView loView = new DataView( moStage );
			// ToTable with distinct set to true keeps one row per group value; sorting it puts the
			// groups added in one call in name order.
			DataTable loTable = loView.ToTable( true, ResourceStrings.cld(1387450572) );
			loView = loTable.DefaultView;
			loView.Sort = ResourceStrings.cld(1387450572);
			for( int li = 0; li < loView.Count; ++li ) {
				DataRowView loRowView = loView[li];
				string lsGroup = loRowView[ResourceStrings.cld(1387450572)].ToString();
				// Empty values are skipped because the default group covers them, and a name that
				// already has a group is not added again. Groups are only ever added, so a name
				// that no row uses any more stays in the view and in the combo list.
				if( lsGroup.Length != 0 && this.coKindView.Groups[lsGroup] == null ) {
					ListViewGroup loGroup = new ListViewGroup( lsGroup, lsGroup );
					this.coKindView.Groups.Add( loGroup );
				}
			}

			//--------------------------------------------------
			// 各項目をグループに割り当て
			//--------------------------------------------------
			for( int li = 0; li < coKindView.Items.Count; li++ ) {
				// Every item is reassigned from its row's current group value; a row changed from
				// "A" to "B" moves to group B, and a blank value moves it to the default group.
				ListViewItem loItem = coKindView.Items[li];
				DataRow loRow = (DataRow)loItem.Tag;
				string lsGroup = loRow[ResourceStrings.cld(1387450572)].ToString();
				loItem.Group = this.coKindView.Groups[lsGroup];
			}

			//--------------------------------------------------
			// グループ名最新化
			//--------------------------------------------------
			this.coGroupControl.Items.Clear();
			// The combo list follows the view's groups in collection order, starting with the
			// default group's empty header. With "B" and "A" found at load the list reads empty,
			// A, B; a group added in a later call is appended after them whatever its name.
			for( int li = 0; li < this.coKindView.Groups.Count; ++li ) {
				string lsGroup = this.coKindView.Groups[li].Header;
				this.coGroupControl.Items.Add( lsGroup );
			}
		} finally {
			this.moLocked = false;
		}
	}

	//====================================================================
	// オーバーライド領域
	//====================================================================
	//--------------------------------------------------------------------
	// 目的：データ更新処理
	// 引数：なし
	// 戻値：Boolean  true = 更新成功, false = 更新失敗
	//--------------------------------------------------------------------
	protected override bool Validate()
	{
		//--------------------------------------------------
		// 選択テーブル更新
		//--------------------------------------------------
		this.moTable = this.moStage;
		// Replaces moTable with the staged table itself instead of copying rows into it, and
		// always reports success.
		return true;
	}

	//====================================================================
	// コンストラクタ／デストラクタ
	//====================================================================

	//--------------------------------------------------------------------
	// 目的：コンテナリソース開放
	// 引数：disposing  マネージリソース開放
	// 戻値：なし
	//--------------------------------------------------------------------
	protected override void Dispose( bool disposing )
	{
		//------------------------------------------------------
		// マネージリソース開放
		//------------------------------------------------------
		if (disposing && (this.coContainer != null)) {
			// coImages was created with this container, so disposing the container also releases
			// the image list.
			this.coContainer.Dispose ();
		}

		//------------------------------------------------------
		// 基本クラスメソッド呼び出し
		//------------------------------------------------------
		base.Dispose( disposing );
	}

	//====================================================================
	// コントロール初期化メソッド定義
	//====================================================================
	//--------------------------------------------------------------------
	// 目的：コントロール初期化
	// 引数：なし
	// 戻値：なし
	//--------------------------------------------------------------------
	private void InitializeComponents()
	{
		//------------------------------------------------------
		// コンテナ初期化
		//------------------------------------------------------
		this.coContainer = new System.ComponentModel.Container();

		//------------------------------------------------------
		// リソース参照器の初期化
		//------------------------------------------------------
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemEditorForm));

		//------------------------------------------------------
		// 制御リソース初期化
		//------------------------------------------------------
		this.coKindView = new EntryListView();
		this.coKindRecommendPanel = new System.Windows.Forms.Panel();
		this.coInputPanelBox = new ColoredPanel();
		this.coInputPanel = new System.Windows.Forms.Panel();
		this.coKindTextBox = new System.Windows.Forms.TextBox();
		this.coKindLabel = new System.Windows.Forms.Label();
		this.coKanjiControl = new System.Windows.Forms.TextBox();
		this.coKanjiLabel = new System.Windows.Forms.Label();
		this.coGroupControl = new System.Windows.Forms.ComboBox();
		this.coGroupLabel = new System.Windows.Forms.Label();
		this.coKanaControl = new System.Windows.Forms.TextBox();
		this.coKanaLabel = new System.Windows.Forms.Label();
		this.coKindSplitter = new System.Windows.Forms.Splitter();
		this.coCommandPanel = new System.Windows.Forms.Panel();
		this.coRemoveButton = new FlatButton();
		this.coAddButton = new FlatButton();
		// Passing the container registers the image list with it, which is how Dispose reaches it.
		this.coImages = new System.Windows.Forms.ImageList(this.coContainer);

		//------------------------------------------------------
		// 各コントロール初期化開始
		//------------------------------------------------------
		this.coKindRecommendPanel.SuspendLayout();
		this.coInputPanelBox.SuspendLayout();
		this.coInputPanel.SuspendLayout();
		this.coCommandPanel.SuspendLayout();
		// Layout of each panel and of the form is suspended while children are added and resumed
		// at the end, so docking is worked out once.
		this.SuspendLayout();

		//------------------------------------------------------
		// 基本コントロール定義
		//------------------------------------------------------
		this.CancelBtn.Location		= new System.Drawing.Point( 506, 432 );
		// OK, Cancel and Divider come from the base dialog; this code only places them along the
		// bottom.
		this.CancelBtn.TabIndex		= 4;
		this.OkButton.Location	= new System.Drawing.Point( 8, 432 );
		this.OkButton.TabIndex	= 3;
		this.Divider.Location		= new System.Drawing.Point( 4, 424 );
		this.Divider.Size			= new System.Drawing.Size( 586, 2 );
		this.Divider.TabIndex		= 2;

		//------------------------------------------------------
		// 各コントロールフィールド初期化
		//------------------------------------------------------
		this.coKindView.Dock		= System.Windows.Forms.DockStyle.Left;
		this.coKindView.FullRowSelect= true;
		// The constructor later replaces this with None.
		this.coKindView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
		this.coKindView.HideSelection = false;
		this.coKindView.Location	= new System.Drawing.Point(0, 0);
		this.coKindView.SetMinColumnWidth(70);
		// Single selection is what lets every handler treat SelectedItems[0] as the whole
		// selection.
		this.coKindView.MultiSelect = false;
		this.coKindView.Name		= ResourceStrings.cld(1387454115);
		this.coKindView.Size		= new System.Drawing.Size(148, 384);
		this.coKindView.TabIndex	= 0;
		this.coKindView.UseCompatibleStateImageBehavior = false;
		this.coKindView.View		= System.Windows.Forms.View.Details;

		//
		// coKindRecommendPanel
		//
		this.coKindRecommendPanel.Controls.Add(this.coInputPanelBox);
		this.coKindRecommendPanel.Controls.Add(this.coKindSplitter);
		this.coKindRecommendPanel.Controls.Add( this.coKindView);
		this.coKindRecommendPanel.Location = new System.Drawing.Point(4, 36);
		this.coKindRecommendPanel.Name = ResourceStrings.cld(1387450501);
		this.coKindRecommendPanel.Size = new System.Drawing.Size(586, 384);
		this.coKindRecommendPanel.TabIndex = 1;

		//
		// coInputPanelBox
		//
		this.coInputPanelBox.SetPanelColor(System.Drawing.Color.LightSlateGray);
		this.coInputPanelBox.Controls.Add(this.coInputPanel);
		this.coInputPanelBox.Location = new System.Drawing.Point(156, 4);
		this.coInputPanelBox.Name = ResourceStrings.cld(1387450551);
		// This location and size stop mattering once the constructor sets Dock to Fill.
		this.coInputPanelBox.Size = new System.Drawing.Size(340, 312);
		this.coInputPanelBox.TabIndex = 2;

		//
		// coInputPanel
		//
		this.coInputPanel.Anchor =(System.Windows.Forms.AnchorStyles)( ( (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right);
		// The same reverse order applies here: coKindLabel, added last, docks at the very top,
		// followed by the name box, the group label and box, and the kana label and box.
		// coKanjiControl, added first with Fill, takes the remaining height; the Y locations 0 to
		// 199 match that stack.
		this.coInputPanel.Controls.Add(this.coKanjiControl);
		this.coInputPanel.Controls.Add(this.coKanjiLabel);
		this.coInputPanel.Controls.Add(this.coKanaControl);
		this.coInputPanel.Controls.Add(this.coKanaLabel);
		this.coInputPanel.Controls.Add(this.coGroupControl);
		this.coInputPanel.Controls.Add(this.coGroupLabel);
		this.coInputPanel.Controls.Add(this.coKindTextBox);
		this.coInputPanel.Controls.Add(this.coKindLabel);
		this.coInputPanel.Location = new System.Drawing.Point(4, 4);
		this.coInputPanel.Name = ResourceStrings.cld(1387450533);
		this.coInputPanel.Size = new System.Drawing.Size(332, 304);
		this.coInputPanel.TabIndex = 0;

		//
		// coKindTextBox
		//
		this.coKindTextBox.Dock = System.Windows.Forms.DockStyle.Top;
		this.coKindTextBox.Location = new System.Drawing.Point(0, 20);
		this.coKindTextBox.Name = ResourceStrings.cld(1387433471);
		this.coKindTextBox.Size = new System.Drawing.Size(332, 19);
		this.coKindTextBox.TabIndex = 1;

		//
		// coKindLabel
		//
		this.coKindLabel.Dock = System.Windows.Forms.DockStyle.Top;
		this.coKindLabel.Location = new System.Drawing.Point(0, 0);
		this.coKindLabel.Name = ResourceStrings.cld(1387432183);
		this.coKindLabel.Size = new System.Drawing.Size(332, 20);
		this.coKindLabel.TabIndex = 0;
		this.coKindLabel.Text = ResourceStrings.cld(1387433412);
		this.coKindLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		//
		// coKanjiControl
		//
		this.coKanjiControl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.coKanjiControl.Location = new System.Drawing.Point(0, 199);
		this.coKanjiControl.Multiline = true;
		this.coKanjiControl.Name = ResourceStrings.cld(1387450455);
		this.coKanjiControl.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.coKanjiControl.Size = new System.Drawing.Size(332, 105);
		// Tab indices 1, 3, 5 and 7 step through the four edit controls from top to bottom, with
		// the labels in between.
		this.coKanjiControl.TabIndex = 7;

		//
		// coKanjiLabel
		//
		this.coKanjiLabel.Dock = System.Windows.Forms.DockStyle.Top;
		this.coKanjiLabel.Location = new System.Drawing.Point(0, 179);
		this.coKanjiLabel.Name = ResourceStrings.cld(1387450439);
		this.coKanjiLabel.Size = new System.Drawing.Size(332, 20);
		this.coKanjiLabel.TabIndex = 6;
		this.coKanjiLabel.Text = ResourceStrings.cld(1387450442);
		this.coKanjiLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		//
		// coKanaControl
		//
		this.coKanaControl.Dock = System.Windows.Forms.DockStyle.Top;
		this.coKanaControl.Location = new System.Drawing.Point(0, 99);
		this.coKanaControl.Multiline = true;
		this.coKanaControl.Name = ResourceStrings.cld(1387450469);
		this.coKanaControl.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.coKanaControl.Size = new System.Drawing.Size(332, 80);
		this.coKanaControl.TabIndex = 5;

		//
		// coKanaLabel
		//
		this.coKanaLabel.Dock = System.Windows.Forms.DockStyle.Top;
		this.coKanaLabel.Location = new System.Drawing.Point(0, 79);
		this.coKanaLabel.Name = ResourceStrings.cld(1387435669);
		this.coKanaLabel.Size = new System.Drawing.Size(332, 20);
		this.coKanaLabel.TabIndex = 4;
		this.coKanaLabel.Text = ResourceStrings.cld(1387450388);
		this.coKanaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		//
		// coGroupControl
		//
		this.coGroupControl.Dock = System.Windows.Forms.DockStyle.Top;
		this.coGroupControl.FormattingEnabled = true;
		this.coGroupControl.Location = new System.Drawing.Point(0, 59);
		this.coGroupControl.Name = ResourceStrings.cld(1387450383);
		this.coGroupControl.Size = new System.Drawing.Size(332, 20);
		this.coGroupControl.TabIndex = 3;

		//
		// coGroupLabel
		//
		this.coGroupLabel.Dock = System.Windows.Forms.DockStyle.Top;
		this.coGroupLabel.Location = new System.Drawing.Point(0, 39);
		this.coGroupLabel.Name = ResourceStrings.cld(1387435771);
		this.coGroupLabel.Size = new System.Drawing.Size(332, 20);
		this.coGroupLabel.TabIndex = 2;
		this.coGroupLabel.Text = ResourceStrings.cld(1387450417);
		this.coGroupLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		//
		// coKindSplitter
		//
		this.coKindSplitter.Location = new System.Drawing.Point(148, 0);
		this.coKindSplitter.Name = ResourceStrings.cld(1387450412);
		this.coKindSplitter.Size = new System.Drawing.Size(3, 384);
		this.coKindSplitter.TabIndex = 1;
		this.coKindSplitter.TabStop = false;

		//
		// coCommandPanel
		//
		this.coCommandPanel.BackColor = System.Drawing.SystemColors.Control;
		this.coCommandPanel.Controls.Add(this.coRemoveButton);
		this.coCommandPanel.Controls.Add(this.coAddButton);
		this.coCommandPanel.Dock = System.Windows.Forms.DockStyle.Top;
		this.coCommandPanel.Location = new System.Drawing.Point(0, 0);
		this.coCommandPanel.Name = ResourceStrings.cld(1387444550);
		this.coCommandPanel.Size = new System.Drawing.Size(594, 36);
		this.coCommandPanel.TabIndex = 0;

		//
		// coRemoveButton
		//
		this.coRemoveButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
		this.coRemoveButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
		this.coRemoveButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
		this.coRemoveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.coRemoveButton.Location = new System.Drawing.Point(132, 4);
		this.coRemoveButton.Name = ResourceStrings.cld(1387430428);
		this.coRemoveButton.Size = new System.Drawing.Size(60, 28);
		this.coRemoveButton.TabIndex = 1;
		// Neither button is a tab stop, so the keyboard moves only between the list, the edit
		// controls and the dialog buttons.
		this.coRemoveButton.TabStop = false;
		this.coRemoveButton.Text = ResourceStrings.cld(1387432145);
		this.coRemoveButton.UseVisualStyleBackColor = true;

		//
		// coAddButton
		//
		this.coAddButton.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
		this.coAddButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gainsboro;
		this.coAddButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
		this.coAddButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.coAddButton.Location = new System.Drawing.Point(4, 4);
		this.coAddButton.Name = ResourceStrings.cld(1387430584);
		this.coAddButton.Size = new System.Drawing.Size(120, 28);
		this.coAddButton.TabIndex = 0;
		this.coAddButton.TabStop = false;
		this.coAddButton.Text = ResourceStrings.cld(1387452380);
		this.coAddButton.UseVisualStyleBackColor = true;

		//
		// coImages
		//
		this.coImages.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject(ResourceStrings.cld(1387446071) ) ) );
		this.coImages.TransparentColor = System.Drawing.Color.Transparent;
		// Keys 0 and 1 name the two images in the resource stream; the constructor fetches the
		// button images by these same ids.
		this.coImages.Images.SetKeyName( 0, ResourceStrings.cld(1387430763) );
		this.coImages.Images.SetKeyName( 1, ResourceStrings.cld(1387432019) );

		//
		// ItemEditorForm
		//
		this.AutoScaleDimensions	= new System.Drawing.SizeF( 6F, 12F );
		this.AutoScaleMode			= System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize				= new System.Drawing.Size(594, 468);
		this.Controls.Add(this.coKindRecommendPanel );
		this.Controls.Add(this.coCommandPanel);
		this.HelpManager.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TableOfContents);
		this.Name					= ResourceStrings.cld(1387452405);
		this.HelpManager.SetShowHelp(this, true);
		this.Text					= ResourceStrings.cld(1387452405);
		// Each call moves a control to index 0, so the last call wins: coKindRecommendPanel ends
		// up frontmost, then Divider, CancelBtn, OkButton and coCommandPanel.
		this.Controls.SetChildIndex(this.coCommandPanel, 0);
		this.Controls.SetChildIndex(this.OkButton, 0);
		this.Controls.SetChildIndex(this.CancelBtn, 0);
		this.Controls.SetChildIndex(this.Divider, 0);
		this.Controls.SetChildIndex( this.coKindRecommendPanel, 0);
		this.coKindRecommendPanel.ResumeLayout(false);
		this.coInputPanelBox.ResumeLayout(false);
		this.coInputPanel.ResumeLayout(false);
		// coInputPanel is laid out at once so its top-docked stack is in place before the form
		// resumes layout.
		this.coInputPanel.PerformLayout();
		this.coCommandPanel.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
