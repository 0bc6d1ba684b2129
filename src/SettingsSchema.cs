/*
 * Describes the settings DataSet layout. CreateSchema builds a fresh set with a node table of
 * eleven typed columns and an info table of three columns holding one default row. SchemaMatches
 * accepts a loaded set only if its info table has exactly one row and every schema table and
 * column exists by name with the same data type; extra tables and columns are allowed.
 * MergeIntoSchema passes the given set with a fresh schema to ErrorReporter.MergeDefaults instead
 * of checking it. Both fill empty node keys in the given set: MergeIntoSchema always,
 * SchemaMatches only when every check passes.
 */
using System;
using System.Data;

//========================================================================
// 設定スキーマ
//========================================================================
internal sealed class SettingsSchema
{
	//====================================================================
	// 定数定義
	//====================================================================

	//--------------------------------------------------------------------
	// キー列名
	//--------------------------------------------------------------------
	internal static readonly string KeyColumnName = ResourceStrings.cld(1387430866);

	//--------------------------------------------------------------------
	// 値列名
	//--------------------------------------------------------------------
	internal static readonly string ValueColumnName = ResourceStrings.cld(1387433017);

	//--------------------------------------------------------------------
	// 順序列名
	//--------------------------------------------------------------------
	internal static readonly string OrderColumnName = ResourceStrings.cld(1387433006);

	//====================================================================
	// 参照メソッド定義
	//====================================================================

	//--------------------------------------------------------------------
	// 目的：同一データチェック
	// 引数：as  DataSet データセット
	// 戻値：true=一致 false=相違
	//--------------------------------------------------------------------
	internal static bool SchemaMatches( DataSet poDataSet )
	{
		//--------------------------------------------------
		// 引数をローカル変数に格納
		//--------------------------------------------------
		DataSet loDataSet = poDataSet;

		//--------------------------------------------------
		// 行数チェック
		//--------------------------------------------------
		DataTable loInfoTable = loDataSet.Tables[AppInfo.InfoTableName];
		// The second table must be there and hold exactly one row. A missing table, zero rows or
		// several rows make the data set fail the check before any table or column is compared.
		if( loInfoTable == null || 1 != loInfoTable.Rows.Count ) {
			return false;
		}

		//--------------------------------------------------
		// スキーマ生成
		//--------------------------------------------------
		DataSet loSchema = CreateSchema();

		//--------------------------------------------------
		// 外部スキーマテーブル全検査ループ
		//--------------------------------------------------
		for( int li = 0; li < loSchema.Tables.Count; ++li ) {
			//--------------------------------------------------
			// スキーマテーブル取得
			//--------------------------------------------------
			DataTable loSchemaTable = loSchema.Tables[li];

			//--------------------------------------------------
			// 参照テーブル取得
			//--------------------------------------------------
			string lsTableName = loSchemaTable.TableName;
			// Tables are looked up by name, so their order and any extra tables in the loaded set
			// do not matter; the node table is among those checked, so FillEmptyNodeKeys later
			// finds it.
			if( !loDataSet.Tables.Contains( lsTableName ) ) {
				return false;
			}
			DataTable loTable = loDataSet.Tables[lsTableName];

			//--------------------------------------------------
			// テーブル同一性検査
			//--------------------------------------------------
			for( int lj = 0; lj < loSchemaTable.Columns.Count; ++lj ) {
				//--------------------------------------------------
				// 外部スキーマからフィールド取得
				//--------------------------------------------------
				DataColumn loSchemaColumn = loSchemaTable.Columns[lj];

				//--------------------------------------------------
				// フィールド取得
				//--------------------------------------------------
				string lsColumnName = loSchemaColumn.ColumnName;
				// Only columns named by the schema are checked; extra columns pass.
				if( !loTable.Columns.Contains( lsColumnName ) ) {
					return false;
				}
				DataColumn loColumn = loTable.Columns[lsColumnName];

				//--------------------------------------------------
				// 属性が同質か否か検証
				//--------------------------------------------------
				if( loSchemaColumn.DataType != loColumn.DataType ) {
					// Only DataType is compared: a column loaded as string where the schema has
					// int fails, while other column settings are not looked at.
					return false;
				}
			}
		}

		//--------------------------------------------------
		// ノードテーブルの空キー補充
		//--------------------------------------------------
		FillEmptyNodeKeys( loDataSet );

		// Keys are filled only after every check has passed, so a set that fails is left
		// unchanged.
		return true;
	}

	//====================================================================
	// 生成メソッド定義
	//====================================================================

	//--------------------------------------------------------------------
	// 目的：データセット作成
	// 引数：as  DataSet データセット
	// 戻値：DataSet データセット
	//--------------------------------------------------------------------
	internal static DataSet MergeIntoSchema( DataSet poDataSet )
	{
		//--------------------------------------------------
		// 定義情報作成
		//--------------------------------------------------
		DataSet loDataDef = CreateSchema();

		//--------------------------------------------------
		// 引数をローカル変数に格納
		//--------------------------------------------------
		DataSet loDataSet = poDataSet;

		//--------------------------------------------------
		// 外部スキーマデータセット複製
		//--------------------------------------------------
		ErrorReporter.MergeDefaults( loDataDef, loDataSet );

		//--------------------------------------------------
		// ノードテーブルの空キー補充
		//--------------------------------------------------
		FillEmptyNodeKeys( loDataSet );

		// Returns the same DataSet instance that was passed in, after the merge and the key
		// filling.
		return loDataSet;
	}

	//--------------------------------------------------------------------
	// 目的：スキーマ作成
	// 引数：なし
	// 戻値：DataSet データセット
	//--------------------------------------------------------------------
	internal static DataSet CreateSchema()
	{
		//--------------------------------------------------
		// データセット定義域創出
		//--------------------------------------------------
		DataSet loDataSet = new DataSet();

		//--------------------------------------------------
		// テーブル定義域創出
		//--------------------------------------------------
		DataTable loNodeTable = loDataSet.Tables.Add( AppInfo.NodeTableName );
		// The node table is added first and the info table second; each call builds a new set, so
		// callers never share one instance.
		DataTable loInfoTable = loDataSet.Tables.Add( AppInfo.InfoTableName );

		//--------------------------------------------------
		// カラム作成(設定テーブル)
		//--------------------------------------------------
		loNodeTable.Columns.Add( ResourceStrings.cld(1387433315), typeof( string ) );
		// This id and the fourth column's id are the ones behind ValueColumnName and
		// OrderColumnName. The eighth column's id is the one behind KeyColumnName, which
		// FillEmptyNodeKeys fills.
		loNodeTable.Columns.Add( ResourceStrings.cld(1387433017), typeof( string ) );
		// This column, the next three and the bool column below are the non-string node columns;
		// SchemaMatches rejects a loaded node table if any of them arrives with another type.
		loNodeTable.Columns.Add( ResourceStrings.cld(1387433071), typeof( int ) );
		loNodeTable.Columns.Add( ResourceStrings.cld(1387433006), typeof( int ) );
		loNodeTable.Columns.Add( ResourceStrings.cld(1387430872), typeof( int ) );
		loNodeTable.Columns.Add( ResourceStrings.cld(1387430902), typeof( int ) );
		loNodeTable.Columns.Add( ResourceStrings.cld(1387430884), typeof( string ) );
		loNodeTable.Columns.Add( ResourceStrings.cld(1387430866), typeof( string ) );
		loNodeTable.Columns.Add( ResourceStrings.cld(1387430804), typeof( string ) );
		loNodeTable.Columns.Add( ResourceStrings.cld(1387433037), typeof( bool ) );
		loNodeTable.Columns.Add( ResourceStrings.cld(1387431575), typeof( string ) );

		//--------------------------------------------------
		// カラム作成(第二テーブル)
		//--------------------------------------------------
		loInfoTable.Columns.Add( ResourceStrings.cld(1387450740), typeof( string ) );
		loInfoTable.Columns.Add( ResourceStrings.cld(1387450723), typeof( string ) );
		loInfoTable.Columns.Add( ResourceStrings.cld(1387450644), typeof( bool ) );

		//--------------------------------------------------
		// 第二テーブルフィールド情報設定
		//--------------------------------------------------
		DataRow loRow = loInfoTable.NewRow();
		// The default row holds CategoryColors.PageRootText, an empty string and false; a loaded
		// info table likewise must hold exactly one row.
		loRow[ResourceStrings.cld(1387450740)] = CategoryColors.PageRootText;
		loRow[ResourceStrings.cld(1387450723)] = string.Empty;
		loRow[ResourceStrings.cld(1387450644)] = false;
		loInfoTable.Rows.Add( loRow );

		//--------------------------------------------------
		// 戻り値設定
		//--------------------------------------------------
		return loDataSet;
	}

	//====================================================================
	// サブメソッド定義
	//====================================================================

	//--------------------------------------------------------------------
	// 目的：ノードテーブルの空キー補充
	// 引数：as  DataSet データセット
	// 戻値：なし
	//--------------------------------------------------------------------
	private static void FillEmptyNodeKeys( DataSet poDataSet )
	{
		//--------------------------------------------------
		// ノードテーブル取得
		//--------------------------------------------------
		DataTable loNodeTable = poDataSet.Tables[AppInfo.NodeTableName];

		//--------------------------------------------------
		// ノードテーブルループ
		//--------------------------------------------------
		if( 0 < loNodeTable.Rows.Count ) {
			// A row whose key is empty gets its row index as the key, formatted with AppInfo.IndexFormat;
			// the third row gets index 2. DBNull reads as empty through ToString, so a null key is
			// filled as well. Keys that are already set are kept and are not compared with the
			// generated ones.
			for( int li = 0; li < loNodeTable.Rows.Count; ++li ) {
				//--------------------------------------------------
				// ローのコードが設定されていない場合
				// 行順のコードを設定する
				//--------------------------------------------------
				DataRow loRow = loNodeTable.Rows[li];
				// Rows are visited in table order, so a generated key is the row's position at the
				// time of this call.
				if( loRow[ResourceStrings.cld(1387430866)].ToString().Length == 0 ) {
					loRow[ResourceStrings.cld(1387430866)] = li.ToString( AppInfo.IndexFormat );
				}
			}
		}
	}
}
