/*
 * Turns a TextBox into a numeric field whose value is a nullable decimal clamped between a minimum
 * and a maximum. The private GetValue(string) returns null for blank or unparsable text and
 * otherwise clamps. SetValue and the Validating handler both run that parse and then rewrite Text
 * with a custom format that GetFormatString builds from the separator, sign, decimal-place and
 * zero-fill settings. On Enter a resource string is stripped from the text, MaxLength is narrowed
 * to what the bounds allow, and the text is selected; Validating lifts the limit again. Every
 * change to Text raises the handlers registered through AddValueChanged.
 */
using System;
using System.ComponentModel;

using System.Windows.Forms;

//========================================================================
// クラス定義
//========================================================================
/// <summary>数値テキストボックスコントロール</summary>
public sealed class DecimalTextBox : TextBox
{
	//====================================================================
	// 宣言部
	//====================================================================

	//--------------------------------------------------------------------
	// コンテナ
	//--------------------------------------------------------------------
	private IContainer	coContainer = null;

	//====================================================================
	// メンバ定義
	//====================================================================

	//--------------------------------------------------------------------
	// テキストボックス制御
	//--------------------------------------------------------------------
	private decimal moMaxValue;
	/// <summary>
	/// Bounds used by GetValue(string): values above moMaxValue become moMaxValue, then values
	/// below moMinValue become moMinValue. The same two values set the focus-time MaxLength in the
	/// Enter handler.
	/// </summary>
	private decimal moMinValue;
	/// <summary>
	/// Last value parsed by GetValue() or SetValue. Typing does not update it, so read the value
	/// through GetValue(), which parses Text again.
	/// </summary>
	private decimal? moValue;
	/// <summary>
	/// Digits after the point in the display format, and the extra characters allowed by MaxLength
	/// on Enter; zero or less gives an integer format.
	/// </summary>
	private int moDecimalPlaces;
	/// <summary>
	/// Chooses which resource piece GetFormatString appends for each decimal place.
	/// </summary>
	private bool moFillZero;
	/// <summary>
	/// Selects the base format piece in GetFormatString.
	/// </summary>
	private bool moAddDimiter;
	/// <summary>
	/// Only selects the sign piece in GetFormatString and does not affect parsing, so negative
	/// input is still accepted whenever moMinValue is negative.
	/// </summary>
	private bool moAllowsMinus;

	//--------------------------------------------------------------------
	// ローカルデリゲート
	//--------------------------------------------------------------------
	private EventHandler moValueChanged;

	//====================================================================
	// コンストラクタ
	//====================================================================

	//--------------------------------------------------------------------
	// 目的：初期化
	// 引数：なし
	// 戻値：なし
	//--------------------------------------------------------------------
	public DecimalTextBox()
	{
		//--------------------------------------------------
		// コントロール初期化
		//--------------------------------------------------
		this.InitializeComponents();

		//--------------------------------------------------
		// 定義値初期化
		//--------------------------------------------------
		this.ImeMode		= ImeMode.Disable;
		// These defaults give an integer field from 0 to 99999 with no separators, so a fresh
		// control accepts at most five typed characters while focused.
		this.TextAlign		= HorizontalAlignment.Right;
		this.moMaxValue		= 99999;
		this.moMinValue		= 0;
		this.moDecimalPlaces = 0;
		this.moFillZero		= false;
		this.moValue		= null;
		this.moAddDimiter	= false;
		this.moAllowsMinus	= false;
	}

	//====================================================================
	// 参照メソッド定義
	//====================================================================

	//----------------------------------------------------------------
	// 制御項目
	//----------------------------------------------------------------
	/// <summary>最大値取得</summary>
	public decimal GetMaximum()
	{
		return moMaxValue;
	}

	/// <summary>最小値取得</summary>
	public decimal GetMinimum()
	{
		return moMinValue;
	}

	/// <summary>値取得</summary>
	public decimal? GetValue()
	{
		//--------------------------------------------------
		// テキスト内容の取得
		//--------------------------------------------------
		string lsString = this.Text;

		//--------------------------------------------------
		// メンバ変数に格納
		//--------------------------------------------------
		this.moValue = GetValue( lsString );
		// Caches the clamped result in moValue as a side effect; empty or unparsable Text yields
		// null and clears the cache.
		return this.moValue;
	}

	/// <summary>小数点以下表示桁数</summary>
	public int GetDecimalPlaces()
	{
		return this.moDecimalPlaces;
	}

	//----------------------------------------------------------------
	// 表示制御
	//----------------------------------------------------------------
	/// <summary>小数部ゼロ表示取得</summary>
	public bool GetUseZeroDigits()
	{
		return moFillZero;
	}

	/// <summary>数値千位コンマ表示取得</summary>
	public bool GetThousandsSeparator()
	{
		return moAddDimiter;
	}

	/// <summary>負符号取得</summary>
	public bool GetAllowNegative()
	{
		return moAllowsMinus;
	}

	//====================================================================
	// 代入メソッド
	//====================================================================

	//----------------------------------------------------------------
	// 制御項目
	//----------------------------------------------------------------
	/// <summary>最大値代入</summary>
	public void SetMaximum( decimal value )
	{
		// Existing text is not reformatted. The new bound applies from the next parse in GetValue,
		// SetValue or Validating, and from the next Enter for MaxLength.
		moMaxValue = value;
	}

	/// <summary>最小値代入</summary>
	public void SetMinimum( decimal value )
	{
		// Same timing as SetMaximum; nothing here checks that the minimum stays below the maximum.
		moMinValue = value;
	}

	/// <summary>値代入</summary>
	public void SetValue( decimal? value )
	{
		//--------------------------------------------------
		// nullなら空白
		//--------------------------------------------------
		string lsString = string.Empty;
		if( value.HasValue ) {
			// The value is turned into text with the current culture and parsed back with the same
			// culture, so it passes the same clamp as typed input; SetValue(123456) with the
			// default maximum stores and shows 99999.
			lsString = value.ToString();
		}

		//--------------------------------------------------
		// 新規値からdecimal?に変換
		//--------------------------------------------------
		this.moValue = this.GetValue( lsString );

		//--------------------------------------------------
		// 不正値なら空白をセット
		//--------------------------------------------------
		if( !this.moValue.HasValue ) {
			// Null, or text that does not parse back, clears the box; assigning Text raises
			// TextChanged and so the value-changed handlers.
			this.Text = string.Empty;
			return;
		}

		//--------------------------------------------------
		// decimal値を取得
		//--------------------------------------------------
		decimal lo = moValue.Value;

		//--------------------------------------------------
		// 書式文字列を取得
		//--------------------------------------------------
		string lsFormat = this.GetFormatString();

		//--------------------------------------------------
		// decimal値をテキスト表示用文字列に変換して出力
		//--------------------------------------------------
		this.Text = lo.ToString( lsFormat );
	}

	/// <summary>小数点以下表示桁数代入</summary>
	public void SetDecimalPlaces( int value )
	{
		// Only affects later formatting and the MaxLength set on Enter; GetValue does not round to
		// this many places.
		this.moDecimalPlaces = value;
	}

	//----------------------------------------------------------------
	// 表示制御
	//----------------------------------------------------------------
	/// <summary>小数部ゼロ表示代入</summary>
	public void SetUseZeroDigits( bool value )
	{
		this.moFillZero = value;
	}

	/// <summary>数値千位コンマ表示代入</summary>
	public void SetThousandsSeparator( bool value )
	{
		this.moAddDimiter = value;
	}

	/// <summary>負符号代入</summary>
	public void SetAllowNegative( bool value )
	{
		this.moAllowsMinus = value;
	}

	//====================================================================
	// コントロールイベント定義
	//====================================================================

	//--------------------------------------------------------------------
	// 目的：Enterイベント
	// 引数：as  イベント発生オブジェクト
	//       by  イベント引数
	// 戻値：なし
	//--------------------------------------------------------------------
	private void OnControlEnter( object poSource, EventArgs poEvent )
	{
		//--------------------------------------------------
		// 数値として解釈できる場合はコンマを除去
		//--------------------------------------------------
		decimal lo = 0;
		// Only text that already parses as a decimal is stripped, so non-numeric text stays as
		// typed until Validating clears it.
		if( decimal.TryParse( this.Text, out lo ) )
		{
			// Removes every occurrence of this resource string. The assignment raises TextChanged,
			// so value-changed handlers also fire when focus enters the box.
			this.Text = this.Text.Replace( ResourceStrings.cld(1387444160), string.Empty );
		}

		//--------------------------------------------------
		// 整数側最大桁数を算出
		//--------------------------------------------------
		string lsMax	= moMaxValue.ToString();
		string lsMin	= moMinValue.ToString();
		// Splitting on '.' keeps the part before the point; a minus sign stays in it, so a minimum
		// of -100 counts as four characters.
		string lsMaxInt = lsMax.Split( new char[]{ '.' } )[0];
		string lsMinInt = lsMin.Split( new char[]{ '.' } )[0];
		int liKeta = lsMaxInt.Length;
		// The wider bound wins: with the defaults "99999" gives 5 and "0" gives 1, so liKeta is 5.
		if( liKeta < lsMinInt.Length )
		{
			liKeta = lsMinInt.Length;
		}

		//--------------------------------------------------
		// 小数部の桁数を加える
		//--------------------------------------------------
		if( 0 < moDecimalPlaces )
		{
			// One extra character is allowed for the point itself; with the default bounds and 2
			// decimal places MaxLength becomes 5 + 3 = 8.
			liKeta += ( moDecimalPlaces + 1 );
		}

		//--------------------------------------------------
		// 桁数を最大桁数に制限
		//--------------------------------------------------
		this.MaxLength	= liKeta;

		//--------------------------------------------------
		// テキスト全選択
		//--------------------------------------------------
		this.SelectAll();
	}

	//--------------------------------------------------------------------
	// 目的：TextChangedイベント
	// 引数：as  イベント発生オブジェクト
	//       by  イベント引数
	// 戻値：なし
	//--------------------------------------------------------------------
	private void OnControlTextChanged( object poSource, EventArgs poEvent )
	{
		// Runs for every change of Text, including the assignments made on Enter, in Validating
		// and in SetValue, with this control as sender.
		if( moValueChanged != null )
		{
			moValueChanged.Invoke( this, new EventArgs() );
		}
	}

	//--------------------------------------------------------------------
	// 目的：Validatingイベント
	// 引数：as  イベント発生オブジェクト
	//       by  イベント引数
	// 戻値：なし
	//--------------------------------------------------------------------
	private void OnControlValidating( object poSource, CancelEventArgs poEvent )
	{
		//--------------------------------------------------
		// 桁数制限を解除
		//--------------------------------------------------
		this.MaxLength = 32767;

		//--------------------------------------------------
		// テキスト内容トリム
		//--------------------------------------------------
		string lsString = this.Text;
		// Surrounding whitespace is trimmed before parsing. The event is never cancelled, so
		// invalid text does not hold focus; it is cleared below instead.
		lsString = lsString.Trim();

		//--------------------------------------------------
		// テキスト内容から値を取得
		//--------------------------------------------------
		decimal? loParsed = this.GetValue( lsString );

		//--------------------------------------------------
		// 値が取得できない場合は空白
		//--------------------------------------------------
		if( !loParsed.HasValue )
		{
			// Blank or unparsable input becomes an empty box rather than a validation error.
			this.Text = string.Empty;
			return;
		}

		//--------------------------------------------------
		// 表示用書式文字列取得
		//--------------------------------------------------
		decimal loValue = loParsed.Value;
		// Out-of-range input has already been clamped, so typing 150000 under the default maximum
		// leaves the box showing 99999 in the display format.
		string lsFormat = this.GetFormatString();

		//--------------------------------------------------
		// 書式に基づいて数値をコントロールに設定
		//--------------------------------------------------
		this.Text = loValue.ToString( lsFormat );
	}

	//====================================================================
	// サブメソッド定義
	//====================================================================

	//--------------------------------------------------------------------
	// 目的：テキスト内容からdecimal値取得
	// 引数：as  テキスト内容
	// 戻値：decimal?  値（範囲内に丸め）
	//--------------------------------------------------------------------
	private decimal? GetValue( string pasTextString )
	{
		//--------------------------------------------------
		// 引数をローカル変数に格納
		//--------------------------------------------------
		string loTextString = pasTextString;

		//--------------------------------------------------
		// 空白チェック→null返却
		//--------------------------------------------------
		if( loTextString.Trim().Equals( string.Empty ) ) {
			// Whitespace-only text maps to null, the same result as unparsable text, so callers
			// cannot tell the two apart.
			return null;
		}

		//--------------------------------------------------
		// decimal値変換を試行
		//--------------------------------------------------
		decimal lo;
		// TryParse uses the current culture and its default number style, which accepts group
		// separators and a leading sign, so text already shown with separators parses back.
		if( !decimal.TryParse( loTextString, out lo ) ) {
			return null;
		}

		//--------------------------------------------------
		// 最大値、最小値チェック
		//--------------------------------------------------
		if( moMaxValue < lo ) {
			// Max is applied before min, so when moMinValue exceeds moMaxValue every parsable
			// input ends as moMinValue. With the defaults, "-5" becomes 0 and "123456" becomes
			// 99999.
			lo = moMaxValue;
		}
		if( lo < moMinValue ) {
			lo = moMinValue;
		}

		//--------------------------------------------------
		// 値返却
		//--------------------------------------------------
		return new decimal?( lo );
	}

	//--------------------------------------------------------------------
	// 目的：表示用書式文字列を取得
	// 引数：なし
	// 戻値：string  書式文字列
	//--------------------------------------------------------------------
	private string GetFormatString()
	{
		//--------------------------------------------------
		// 変数定義
		//--------------------------------------------------
		string	lsFormat = string.Empty;

		//--------------------------------------------------
		// 基本フォーマット文字列
		//--------------------------------------------------
		if( this.moAddDimiter ) {
			// The format is assembled in a fixed order: a base piece, then a sign piece, then,
			// only for positive decimal places, a point piece and one piece per place.
			lsFormat = ResourceStrings.cld(1387450638);
		} else {
			lsFormat = ResourceStrings.cld(1387450675);
		}

		//--------------------------------------------------
		// 負符号フォーマット文字列
		//--------------------------------------------------
		if( this.moAllowsMinus ) {
			// The same two resource ids serve this sign choice and the per-place choice below:
			// 1387431272 when the flag is set, 1387450681 when it is not.
			lsFormat += ResourceStrings.cld(1387431272);
		} else {
			lsFormat += ResourceStrings.cld(1387450681);
		}

		//--------------------------------------------------
		// 小数点以下フォーマット文字列
		//--------------------------------------------------
		if( 0 < this.moDecimalPlaces ) {
			// The point piece and the Replace that follows the loop both run only for positive
			// moDecimalPlaces, so an integer format is just base plus sign.
			lsFormat += ResourceStrings.cld(1387444168);
			// One piece per place: with moDecimalPlaces 2 the loop appends two pieces after the
			// point piece.
			for( int li = 0; li < this.moDecimalPlaces; ++li ) {
				if( this.moFillZero ) {
					lsFormat += ResourceStrings.cld(1387431272);
				} else {
					lsFormat += ResourceStrings.cld(1387450681);
				}
			}

			//--------------------------------------------------
			// 書式文字列の置換
			//--------------------------------------------------
			lsFormat = lsFormat.Replace( ResourceStrings.cld(1387450657), ResourceStrings.cld(1387450664) );
		}

		//--------------------------------------------------
		// 戻り値返却
		//--------------------------------------------------
		return lsFormat;
	}

	//====================================================================
	// ユーザイベント
	//====================================================================

	//--------------------------------------------------------------------
	// 目的：値変更イベントハンドラ追加
	// 引数：as  イベントハンドラ
	// 戻値：なし
	//--------------------------------------------------------------------
	public void AddValueChanged( EventHandler value )
	{
		// Lock-free add: read the current delegate, build the combined one, and publish it with
		// CompareExchange only if the field still holds what was read. If another thread changed
		// the field in between, the loop retries with the newer value, so no registration is lost.
		EventHandler loOriginal;
		EventHandler loCurrent = moValueChanged;

		do {
			loOriginal = loCurrent;
			EventHandler loUpdated = (EventHandler)System.Delegate.Combine( loOriginal, value );
			loCurrent = System.Threading.Interlocked.CompareExchange<EventHandler>( ref moValueChanged, loUpdated, loOriginal );
		} while( loCurrent != loOriginal );
	}

	//--------------------------------------------------------------------
	// 目的：値変更イベントハンドラ除去
	// 引数：as  イベントハンドラ
	// 戻値：なし
	//--------------------------------------------------------------------
	public void RemoveValueChanged( EventHandler value )
	{
		// Same retry loop as AddValueChanged, built on Delegate.Remove; removing a handler that
		// was never added leaves the delegate unchanged and the loop ends after one pass.
		EventHandler loOriginal;
		EventHandler loCurrent = moValueChanged;

		do {
			loOriginal = loCurrent;
			EventHandler loUpdated = (EventHandler)System.Delegate.Remove( loOriginal, value );
			loCurrent = System.Threading.Interlocked.CompareExchange<EventHandler>( ref moValueChanged, loUpdated, loOriginal );
		} while( loCurrent != loOriginal );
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
		//--------------------------------------------------
		// マネージリソース開放
		//--------------------------------------------------
		if (disposing && (coContainer != null)) {
			// The container is released only during explicit disposal, not from a finalizer;
			// TextBox then frees its own resources.
			coContainer.Dispose ();
		}

		//--------------------------------------------------
		// 基本クラスメソッド呼び出し
		//--------------------------------------------------
		base.Dispose( disposing );
	}

	//====================================================================
	// コントロール初期化メソッド
	//====================================================================
	private void InitializeComponents()
	{
		//------------------------------------------------------
		// コントロール初期化開始
		//------------------------------------------------------
		this.SuspendLayout ();

		//------------------------------------------------------
		// イベント定義
		//------------------------------------------------------
		this.TextChanged		+= new EventHandler(this.OnControlTextChanged);
		// Enter narrows MaxLength and Validating restores it, so these two handlers must stay
		// paired.
		this.Enter				+= new EventHandler(this.OnControlEnter);
		this.Validating			+= new CancelEventHandler(this.OnControlValidating);

		//------------------------------------------------------
		// コントロール初期化終了
		//------------------------------------------------------
		this.ResumeLayout( false );
	}
}
