//========================================================================
// クラス定義
//========================================================================
/// <summary>バイト列変換ユーティリティ</summary>
internal static class XorTransform
{
	//====================================================================
	// 公開メソッド定義
	//====================================================================
	//--------------------------------------------------------------------
	// 目的：変換
	// 引数：as  鍵
	//		 by  対象バイト列（上書きされる）
	// 戻値：byte  変換後バイト列
	//--------------------------------------------------------------------
	public static byte[] Transform( byte[] @as, byte[] by )
	{
		//--------------------------------------------------
		// 鍵・長さ取得
		//--------------------------------------------------
		byte lbKey = @as[1];
		// @as must hold at least three bytes: byte 1 is the mixing key, and bytes 0 and 2 form the
		// low 16 bits of the seed.
		int liLength = by.Length;

		//--------------------------------------------------
		// seedを元に乱数を生成し、各バイトに適用する
		//--------------------------------------------------
		byte lbPrev = (byte)( liLength + 11 ^ lbKey + 7 );
		// In lbPrev above, + binds tighter than ^: a length of 5 with key byte 1 equal to 1 gives 16
		// ^ 8 = 24.
		uint luSeed = ( @as[0] | (uint)@as[2] << 8) + ( (uint)lbPrev << 3 );
		ushort luRandom = 0;
		// The array passed as by is overwritten in place, and the same array is returned.
		for( int liIndex = 0; liIndex < liLength; ++liIndex ) {
			// The seed advances once per two bytes; its upper 16 bits give two stream bytes, the
			// low one for the even index and the high one, after the shift below, for the odd
			// index.
			if( ( liIndex & 0x1 ) == 0 ) {
				luSeed = luSeed * 214013U + 2531011U;
				luRandom = (ushort)( luSeed >> 16 );
			}

			//--------------------------------------------------
			// 変換
			//--------------------------------------------------
			byte lbRand = (byte)luRandom;
			luRandom >>= 8;
			byte lbInput = by[liIndex];
			by[liIndex] = (byte)( lbInput ^ lbKey ^ ( lbPrev + 3 ) ^ lbRand );
			// lbPrev takes the original input byte, not the result, so each output also depends on
			// the preceding input byte.
			lbPrev = lbInput;
		}

		//--------------------------------------------------
		// 変換結果を返却
		//--------------------------------------------------
		return by;
	}
}
