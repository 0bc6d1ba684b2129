/*
 * A user control that pairs a title label docked at the top with a multiline UndoTextBox filling
 * the rest. Text reads and writes the text box, and assigning it also makes the new text the box's
 * StartUndoRedoText. The title is read and written through GetTitle and SetTitle, and both values
 * are mirrored in string fields each time they are accessed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

//========================================================================
// クラス定義
//========================================================================
/// <summary>ラベル付きテキストボックスコントロール</summary>
public sealed class NotesPanel : UserControl
{
	//====================================================================
	// メンバ定義
	//====================================================================

	//--------------------------------------------------------------------
	// Control
	//--------------------------------------------------------------------
	private string moLabel;
	/// <summary>
	/// Copy of the text box content, refreshed on each get or set of Text; the text box stays the
	/// source the getter reads.
	/// </summary>
	private string moControl;
	private IContainer	coContainer = null;
	private UndoTextBox coTextBox;
	private Label coLabel;

	//====================================================================
	// プロパティ定義
	//====================================================================

	/// <summary>コントロールテキスト</summary>
	public override string Text
	{
		//----------------------------------------------------------------
		// 参照
		//----------------------------------------------------------------
		get
		{
			//--------------------------------------------------
			// プロパティ値取得
			//--------------------------------------------------
			this.moControl = this.coTextBox.Text;
			return this.moControl;
		}

		//----------------------------------------------------------------
		// 代入
		//----------------------------------------------------------------
		set
		{
			//--------------------------------------------------
			// プロパティ値保持
			//--------------------------------------------------
			this.moControl = value;
			// The text box is written first, and StartUndoRedoText is read back through the
			// getter, so the undo starting point is exactly what the box now holds.
			this.coTextBox.Text = this.moControl;
			this.coTextBox.StartUndoRedoText = this.Text;
		}
	}

	//====================================================================
	// コンストラクタ
	//====================================================================

	//--------------------------------------------------------------------
	// 目的：初期化
	// 引数：なし
	// 戻値：なし
	//--------------------------------------------------------------------
	public NotesPanel()
	{
		//--------------------------------------------------
		// コントロール初期化
		//--------------------------------------------------
		this.InitializeComponents();

		//--------------------------------------------------
		// コントロール定義
		//--------------------------------------------------
		this.coLabel.Dock = DockStyle.Top;

		// Docking is set once the controls exist; the label stays above the text box because of
		// the add order in InitializeComponents.
		this.coTextBox.Dock = DockStyle.Fill;
		this.coTextBox.ScrollBars = ScrollBars.Vertical;
		// The starting resource text is written to the text box directly, bypassing the Text
		// override, so StartUndoRedoText keeps the null set in InitializeComponents.
		this.coTextBox.Text = ResourceStrings.cld(1387450858);
	}

	//====================================================================
	// 参照メソッド
	//====================================================================

	//--------------------------------------------------------------------
	// 目的：タイトル参照
	// 引数：なし
	// 戻値：タイトル
	//--------------------------------------------------------------------
	public string GetTitle()
	{
		// Returns the label's current text and refreshes the mirror field from it.
		this.moLabel = this.coLabel.Text;
		return this.moLabel;
	}

	//====================================================================
	// 代入メソッド
	//====================================================================

	//--------------------------------------------------------------------
	// 目的：タイトル代入
	// 引数：value  タイトル
	// 戻値：なし
	//--------------------------------------------------------------------
	public void SetTitle( string value )
	{
		this.moLabel = value;
		this.coLabel.Text = this.moLabel;
	}

	//====================================================================
	// 内部メソッド定義
	//====================================================================

	/// <summary>コンテナリソース開放</summary>
	protected override void Dispose( bool disposing )
	{
		//--------------------------------------------------
		// マネージリソース開放
		//--------------------------------------------------
		if (disposing && (coContainer != null)) {
			// The container is released only during explicit disposal; the base class then
			// disposes the child controls.
			coContainer.Dispose ();
		}

		//--------------------------------------------------
		// 基本クラスメソッド呼び出し
		//--------------------------------------------------
		base.Dispose( disposing );
	}

	//====================================================================
	// コントロール初期化メソッド定義
	//====================================================================

	/// <summary>コントロールの初期化</summary>
	void InitializeComponents()
	{
		//------------------------------------------------------
		// コントロールクラス実体化
		//------------------------------------------------------
		this.coTextBox	= new UndoTextBox();
		this.coLabel	= new Label();

		//------------------------------------------------------
		// コントロール初期化開始
		//------------------------------------------------------
		this.SuspendLayout();

		//------------------------------------------------------
		// コントロールテキストボックスクラス初期化
		//------------------------------------------------------
		this.coTextBox.AcceptsReturn		= true;
		// Return and Tab are typed into the text instead of moving focus or pressing a default
		// button.
		this.coTextBox.AcceptsTab			= true;
		this.coTextBox.SetAllowAdditionalShortcutKey( false );
		this.coTextBox.Location				= new System.Drawing.Point( 4, 28 );
		this.coTextBox.Multiline			= true;
		this.coTextBox.Name					= ResourceStrings.cld(1387450756);
		this.coTextBox.Size					= new System.Drawing.Size( 100, 32 );
		// No undo starting point yet; the Text setter supplies one.
		this.coTextBox.StartUndoRedoText	= null;
		this.coTextBox.TabIndex				= 13;

		//------------------------------------------------------
		// コントロールラベルクラス初期化
		//------------------------------------------------------
		this.coLabel.Location = new System.Drawing.Point( 4, 4 );
		this.coLabel.Name = ResourceStrings.cld(1387450802);
		this.coLabel.Size = new System.Drawing.Size( 100, 24 );
		this.coLabel.TabIndex = 12;
		this.coLabel.Text = ResourceStrings.cld(1387450784);
		this.coLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

		//------------------------------------------------------
		// 子コントロールを貼り付け
		//------------------------------------------------------
		this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		// Adding the text box before the label matters: docking lays out the last-added control
		// first, so the label takes the top and the text box fills the space under it.
		this.Controls.Add( this.coTextBox );
		this.Controls.Add( this.coLabel );

		//------------------------------------------------------
		// ユーザコントロール定義
		//------------------------------------------------------
		this.Name = ResourceStrings.cld(1387450715);

		//------------------------------------------------------
		// コントロール初期化終了
		//------------------------------------------------------
		this.ResumeLayout( false );
		// PerformLayout applies the suspended layout once all children are in place.
		this.PerformLayout();
	}
}
