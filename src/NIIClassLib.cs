using System;
using System.Runtime.InteropServices;

namespace NiiPrinterCLib
{
	/// <summary>
	///  [控制所需DLLImport]
	/// </summary>
	[CLSCompliant(true)]
	public class NIIClassLib
	{
		#region DLLInport定義
		/// <summary>
		/// [印刷制御 データの印刷]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_dat">送信データ</param>
		/// <param name="i_size">送信データのバイト数</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>

		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiPrint")]
		private static extern int NiiPrintA(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			[MarshalAs(UnmanagedType.LPStr)] string i_dat,
			uint i_size,
			out long o_jobid
			);

		/// <summary>
		/// [印刷制御 イメージ印刷]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="i_x">印刷開始座標（横位置）</param>
		/// <param name="i_y">印刷開始座標（縦位置）</param>
		/// <param name="i_file">印刷データ：TRUE=BMPファイル、FALSE=メモリ上のビットマップ</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiImagePrint")]
		private static extern int NiiImagePrintA(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			IntPtr i_bmp,
			int i_x, int i_y,
			bool i_file,
			out long o_jobid);

		/// <summary>
		/// [印刷制御 イメージ印刷]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="i_x">印刷開始座標（横位置）</param>
		/// <param name="i_y">印刷開始座標（縦位置）</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiBitImagePrint")]
		private static extern int NiiBitImagePrintA(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			IntPtr i_bmp,
			int i_x, int i_y,
			out long o_jobid);

		/// <summary>
		/// [状態監視 プリンタの状態取得]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="o_file">内部情報ステータス</param>
		/// <returns>正常値：ZERO</returns>
		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiGetStatus")]
		private static extern int NiiGetStatusA(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			out long o_file);

		/// <summary>
		/// [トランザクション印刷 開始]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiStartDoc")]
		private static extern int NiiStartDocA(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			out long o_jobid);

		/// <summary>
		/// [トランザクション印刷 終了]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <returns>正常値：ZERO</returns>
		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiEndDoc")]
		private static extern int NiiEndDocA([MarshalAs(UnmanagedType.LPStr)] string i_prt);

		/// <summary>
		///  [トランザクション印刷 取消]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <returns>正常値：ZERO</returns>
		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiCancelDoc")]
		private static extern int NiiCancelDocA([MarshalAs(UnmanagedType.LPStr)] string i_prt);

		/// <summary>
		/// [サポートAPI 情報取得]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_id">情報識別ID</param>
		/// <param name="o_dat">返信データ（10バイト）</param>
		/// <param name="o_time">返信データの受信時刻</param>
		/// <returns>正常値：ZERO</returns>
		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiGetInformation")]
		private static extern int NiiGetInformationA(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			byte i_id,
			byte[] o_dat,
			out long o_time);

		/// <summary>
		/// [印刷制御 データの印刷]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_dat">送信データ</param>
		/// <param name="i_size">送信データのバイト数</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>

		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiDPrint")]
		private static extern int NiiDPrintA(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			byte[] i_dat,
			uint i_size,
			out long o_jobid
			);

		/// <summary>
		/// [リセット機能 プリンタリセット]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <returns>正常値：ZERO</returns>
		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiResetPrinter")]
		private static extern int NiiResetPrinterA(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt);

		/// <summary>
		/// [印刷制御 イメージ印刷ex]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="i_x">印刷開始座標（横位置）</param>
		/// <param name="i_y">印刷開始座標（縦位置）</param>
		/// <param name="i_file">印刷データ：0=BMPファイル、1=メモリ上のビットマップ</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiImagePrintEx")]
		private static extern int NiiImagePrintExA(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			IntPtr i_bmp,
			int i_x, int i_y,
			byte i_file,
			out long o_jobid);

		/// <summary>
		/// [印刷制御 バーコード印刷]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_fname">BMPファイル名</param>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="i_x">印刷開始座標（横位置）</param>
		/// <param name="i_y">印刷開始座標（縦位置）</param>
		/// <param name="i_width">バーコードの太さ</param>
		/// <param name="i_height">バーコードの高さ</param>
		/// <param name="i_dat">送信データ</param>
		/// <param name="i_size">送信バイト</param>
		/// <returns>正常値：ZERO</returns>
		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiBarcode")]
		private static extern int NiiBarcodeA(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			[MarshalAs(UnmanagedType.LPStr)] string i_fname,
			IntPtr i_bmp,
			int i_x,
			int i_y,
			int i_width,
			int i_height,
			byte[] i_dat,
			int i_size);

		/// <summary>
		/// [印刷制御 イメージ印刷WinF]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="i_file">印刷データ：0=BMPファイル、1=メモリ上のビットマップ</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiImagePrintF")]
		private static extern int NiiImagePrintFA(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			[MarshalAs(UnmanagedType.LPStr)] string i_bmp,
			byte i_file,
			out long o_jobid);

		/// <summary>
		/// [印刷制御 イメージ印刷BitF]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiBitImagePrintF")]
		private static extern int NiiBitImagePrintFA(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			[MarshalAs(UnmanagedType.LPStr)] string i_bmp,
			out long o_jobid);

		/// <summary>
		/// [リモートファームダウンロード]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_file">ファームウェアファイル名</param>
		/// <param name="o_flg">指定ファイルの内容</param>
		/// <param name="o_chksum">ファーム情報のチェックサム</param>
		/// <param name="o_jobid">ジョブＩＤ</param>
		/// <returns>正常値：ZERO以外はエラー</returns>
		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiFWDL")]
		private static extern int NiiFWDLA(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			[MarshalAs(UnmanagedType.LPStr)] string i_file,
			out byte o_flg,
			out short o_chksum,
			out long o_jobid);

		/// <summary>
		/// [リモートファームチェック]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_chksum">比較するチェックサム</param>
		/// <returns>正常値：ZERO以外はエラー</returns>
		[DllImport("NiiPrinterLib.dll", EntryPoint = "NiiFWCHK")]
		private static extern int NiiFWCHKA
			([MarshalAs(UnmanagedType.LPStr)] string i_prt,
			short i_chksum);
		#endregion
		#region private宣言
		/// <summary>
		/// This is the printer name used by every overload that omits i_prt. It can be changed only
		/// through the PrinterName setter, which filters it.
		/// </summary>
		private string PrinterNM;
		#endregion
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public NIIClassLib()
		{
			// All overloads without i_prt pass PrinterNM to the driver. Until a name containing
			// "NII Printer" is assigned through PrinterName, they send an empty string.
			PrinterNM = "";
		}
		#endregion

		#region プロシージャ
		/// <summary>
		/// [印刷制御 データの印刷]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_dat">送信データ</param>
		/// <param name="i_size">送信データのバイト数</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>

		public int NiiPrint(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			[MarshalAs(UnmanagedType.LPStr)] string i_dat,
			long i_size,
			out long o_jobid
			)
		{
			// The cast to uint is unchecked: a negative i_size or a value over uint.MaxValue
			// wraps. For example, -1 becomes 4294967295. The size is not checked against the
			// length of i_dat.
			return (NiiPrintA(i_prt, i_dat, (uint)i_size, out o_jobid));
		}

		/// <summary>
		/// [印刷制御 イメージ印刷]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="i_x">印刷開始座標（横位置）</param>
		/// <param name="i_y">印刷開始座標（縦位置）</param>
		/// <param name="i_file">印刷データ；TRUE=BMPファイル、FALSE=メモリ上のビットマップ</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiImagePrint(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			IntPtr i_bmp,
			int i_x,
			int i_y,
			bool i_file,
			out long o_jobid)
		{
			// i_file uses the default bool marshalling, which is a 4-byte Win32 BOOL.
			// NiiImagePrintEx instead passes the same choice as a byte, with the meaning stated in
			// its documentation.
			return (NiiImagePrintA(i_prt, i_bmp, i_x, i_y, i_file, out o_jobid));
		}

		/// <summary>
		/// [印刷制御 イメージ印刷]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="i_x">印刷開始座標（横位置）</param>
		/// <param name="i_y">印刷開始座標（縦位置）</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiBitImagePrint(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			IntPtr i_bmp,
			int i_x,
			int i_y,
			out long o_jobid)
		{
			return (NiiBitImagePrintA(i_prt, i_bmp, i_x, i_y, out o_jobid));
		}

		/// <summary>
		/// [状態監視 プリンタの状態取得]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="o_file">内部情報ステータス</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiGetStatus(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			out long o_file)
		{
			// All native return codes pass through unchanged. Zero means success, and the wrapper
			// never throws on a non-zero code.
			return (NiiGetStatusA(i_prt, out o_file));
		}

		/// <summary>
		/// [トランザクション印刷 開始]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiStartDoc(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			out long o_jobid)
		{
			return (NiiStartDocA(i_prt, out o_jobid));
		}

		/// <summary>
		/// [トランザクション印刷 終了]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiEndDoc([MarshalAs(UnmanagedType.LPStr)] string i_prt)
		{
			// NiiEndDoc and NiiCancelDoc take only the printer name, so they end or cancel the
			// transaction on that printer. They must use the same name that was given to
			// NiiStartDoc.
			return (NiiEndDocA(i_prt));
		}

		/// <summary>
		/// [トランザクション印刷 取消]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiCancelDoc([MarshalAs(UnmanagedType.LPStr)] string i_prt)
		{
			return (NiiCancelDocA(i_prt));
		}

		/// <summary>
		/// [サポートAPI 情報取得]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_id">情報識別ID</param>
		/// <param name="o_dat">返信データ（10バイト）</param>
		/// <param name="o_time">返信データの受信時刻</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiGetInformation(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			byte i_id,
			byte[] o_dat,
			out long o_time)
		{
			// o_dat is passed as a plain byte array with no length argument, so the driver cannot
			// tell how large it is. The caller must allocate at least as many bytes as the reply
			// for i_id.
			return (NiiGetInformationA(i_prt, i_id, o_dat, out o_time));
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// 印刷を行うプリンタ名称の設定
		/// 指定文字列に"NII Printer"を含んでいない場合は何もしない
		/// </summary>
		public string PrinterName
		{
			get { return PrinterNM; }
			set
			{
				// A name that does not contain "NII Printer" is silently ignored, so PrinterNM
				// keeps its previous value, and the setter gives no sign that nothing changed. The
				// match is ordinal and case-sensitive. Assigning null throws
				// NullReferenceException at Contains.
				if (value.Contains("NII Printer"))
				{
					PrinterNM = value;
				}
			}
		}
		#endregion
		#region PrinterNM省略可能プロシージャ
		/// <summary>
		/// [印刷制御 データの印刷]
		/// </summary>
		/// <param name="i_dat">送信データ</param>
		/// <param name="i_size">送信データのバイト数</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>

		public int NiiPrint(
			[MarshalAs(UnmanagedType.LPStr)] string i_dat,
			long i_size,
			out long o_jobid
			)
		{
			// This has the same unchecked long-to-uint narrowing as the named overload, and is
			// sent to the stored PrinterNM.
			return (NiiPrintA(PrinterNM, i_dat, (uint)i_size, out o_jobid));
		}

		/// <summary>
		/// [印刷制御 イメージ印刷]
		/// </summary>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="i_x">印刷開始座標（横位置）</param>
		/// <param name="i_y">印刷開始座標（縦位置）</param>
		/// <param name="i_file">印刷データ；TRUE=BMPファイル、FALSE=メモリ上のビットマップ</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiImagePrint(
			IntPtr i_bmp,
			int i_x,
			int i_y,
			bool i_file,
			out long o_jobid)
		{
			return (NiiImagePrintA(PrinterNM, i_bmp, i_x, i_y, i_file, out o_jobid));
		}

		/// <summary>
		/// [印刷制御 イメージ印刷]
		/// </summary>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="i_x">印刷開始座標（横位置）</param>
		/// <param name="i_y">印刷開始座標（縦位置）</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiBitImagePrint(
			IntPtr i_bmp,
			int i_x,
			int i_y,
			out long o_jobid)
		{
			return (NiiBitImagePrintA(PrinterNM, i_bmp, i_x, i_y, out o_jobid));
		}

		/// <summary>
		/// [状態監視 プリンタの状態取得]
		/// </summary>
		/// <param name="o_file">内部情報ステータス</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiGetStatus(
			out long o_file)
		{
			return (NiiGetStatusA(PrinterNM, out o_file));
		}

		/// <summary>
		/// [トランザクション印刷 開始]
		/// </summary>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiStartDoc(
			out long o_jobid)
		{
			// This starts a transaction on PrinterNM. If PrinterName is changed before NiiEndDoc
			// or NiiCancelDoc, those calls go to a different name than the one this job started
			// on.
			return (NiiStartDocA(PrinterNM, out o_jobid));
		}

		/// <summary>
		/// [トランザクション印刷 終了]
		/// </summary>
		/// <returns>正常値：ZERO</returns>
		public int NiiEndDoc()
		{
			return (NiiEndDocA(PrinterNM));
		}

		/// <summary>
		/// [トランザクション印刷 取消]
		/// </summary>
		/// <returns>正常値：ZERO</returns>
		public int NiiCancelDoc()
		{
			return (NiiCancelDocA(PrinterNM));
		}

		/// <summary>
		/// [サポートAPI 情報取得]
		/// </summary>
		/// <param name="i_id">情報識別ID</param>
		/// <param name="o_dat">返信データ（10バイト）</param>
		/// <param name="o_time">返信データの受信時刻</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiGetInformation(
			byte i_id,
			byte[] o_dat,
			out long o_time)
		{
			return (NiiGetInformationA(PrinterNM, i_id, o_dat, out o_time));
		}

		/// <summary>
		/// [サポートAPI 情報取得
		/// Job終了時の異常情報
		/// 正常値：ZERO]
		/// </summary>
		public int NiiGetJobEndInf()
		{
			long o_time;
			// The buffer size of 8 is what this code reads back. The general NiiGetInformation
			// documents a 10-byte reply, so callers of that overload must size o_dat themselves.
			// No length is passed to the driver.
			byte[] o_dat = new byte[8];
			// This overload reads only bytes 0-3 of the 8-byte reply, as a signed int. Like the
			// other overloads, it returns the native return code instead when the call fails.
			int ret = NiiGetInformationA(PrinterNM, 0x13, o_dat, out o_time);
			return (ret != 0 ? ret : BitConverter.ToInt32(o_dat, 0));
		}

		/// <summary>
		/// [サポートAPI 情報取得
		/// Job終了時の異常情報
		/// 正常値：ZERO]
		/// </summary>
		/// <param name="o_st">異常情報</param>
		public int NiiGetJobEndInf(out long o_st)
		{
			long o_time;
			byte[] o_dat = new byte[8];
			byte[] o_dat2 = new byte[4];
			int ret = NiiGetInformationA(PrinterNM, 0x13, o_dat, out o_time);
			// Information ID 0x13 fills an 8-byte buffer: bytes 0-3 are returned as the result and
			// bytes 4-7 become o_st. Both halves are read with BitConverter, so they use the
			// machine's byte order.
			for (int i = 4; i < 8; i++)
			{
				o_dat2[i - 4] = o_dat[i];
			}
			o_st = BitConverter.ToUInt32(o_dat2, 0);
			// The first four bytes are read as unsigned and cast to int, so a value above
			// int.MaxValue comes back negative. For example, bytes FF FF FF FF on a little-endian
			// machine give -1.
			return (ret != 0 ? ret : (int)BitConverter.ToUInt32(o_dat, 0));
		}

		/// <summary>
		/// [サポートAPI 情報取得
		/// Job終了時の異常情報
		/// 正常値：ZERO]
		/// </summary>
		/// <param name="o_st">異常情報</param>
		/// <param name="o_time">時間</param>
		public int NiiGetJobEndInf(out long o_st, out long o_time)
		{
			byte[] o_dat = new byte[8];
			byte[] o_dat2 = new byte[4];
			// If the native call fails, the method returns its return code, o_dat keeps its
			// zero-filled contents so o_st is 0, and o_time holds whatever the driver wrote.
			int ret = NiiGetInformationA(PrinterNM, 0x13, o_dat, out o_time);
			// Bytes 4-7 are copied into their own 4-byte array, so that ToUInt32 at index 0 reads
			// only the second word. The uint result widens into o_st without a sign, so o_st is
			// never negative.
			for (int i = 4; i < 8; i++)
			{
				o_dat2[i - 4] = o_dat[i];
			}
			o_st = BitConverter.ToUInt32(o_dat2, 0);
			return (ret != 0 ? ret : (int)BitConverter.ToUInt32(o_dat, 0));
		}
		#endregion

		#region プロシージャ追加
		/// <summary>
		/// [印刷制御 データの印刷]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_dat">送信データ</param>
		/// <param name="i_size">送信データのバイト数</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>

		public int NiiDPrint(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			byte[] i_dat,
			long i_size,
			out long o_jobid
			)
		{
			// i_size is narrowed to uint without any check against i_dat.Length. A size larger
			// than the array lets the driver read past its end, and a negative size wraps to a
			// very large value.
			return (NiiDPrintA(i_prt, i_dat, (uint)i_size, out o_jobid));
		}

		/// <summary>
		/// [印刷制御 データの印刷]
		/// </summary>
		/// <param name="i_dat">送信データ</param>
		/// <param name="i_size">送信データのバイト数</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>

		public int NiiDPrint(
			byte[] i_dat,
			long i_size,
			out long o_jobid
			)
		{
			// This has the same unchecked narrowing of i_size, with the data sent to PrinterNM.
			return (NiiDPrintA(PrinterNM, i_dat, (uint)i_size, out o_jobid));
		}

		/// <summary>
		/// [リセット機能 プリンタリセット]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiResetPrinter(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt)
		{
			return (NiiResetPrinterA(i_prt));
		}

		/// <summary>
		/// [リセット機能 プリンタリセット]
		/// </summary>
		/// <returns>正常値：ZERO</returns>
		public int NiiResetPrinter()
		{
			return (NiiResetPrinterA(PrinterNM));
		}

		/// <summary>
		/// [印刷制御 イメージ印刷ex]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="i_x">印刷開始座標（横位置）</param>
		/// <param name="i_y">印刷開始座標（縦位置）</param>
		/// <param name="i_file">印刷データ：0=BMPファイル、1=メモリ上のビットマップ</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiImagePrintEx(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			IntPtr i_bmp,
			int i_x,
			int i_y,
			byte i_file,
			out long o_jobid)
		{
			// Here i_file is a single byte passed through unchanged. The wrapper does not limit it
			// to 0 or 1.
			return (NiiImagePrintExA(i_prt, i_bmp, i_x, i_y, i_file, out o_jobid));
		}

		/// <summary>
		/// [印刷制御 イメージ印刷ex]
		/// </summary>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="i_x">印刷開始座標（横位置）</param>
		/// <param name="i_y">印刷開始座標（縦位置）</param>
		/// <param name="i_file">印刷データ：0=BMPファイル、1=メモリ上のビットマップ</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>

		public int NiiImagePrintEx(
			IntPtr i_bmp,
			int i_x,
			int i_y,
			byte i_file,
			out long o_jobid)
		{
			return (NiiImagePrintExA(PrinterNM, i_bmp, i_x, i_y, i_file, out o_jobid));
		}


		/// <summary>
		/// [印刷制御 バーコード印刷]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_fname">BMPファイル名</param>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="i_x">印刷開始座標（横位置）</param>
		/// <param name="i_y">印刷開始座標（縦位置）</param>
		/// <param name="i_width">バーコードの太さ</param>
		/// <param name="i_height">バーコードの高さ</param>
		/// <param name="i_dat">送信データ</param>
		/// <param name="i_size">送信バイト</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiBarcode(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			[MarshalAs(UnmanagedType.LPStr)] string i_fname,
			IntPtr i_bmp,
			int i_x,
			int i_y,
			int i_width,
			int i_height,
			byte[] i_dat,
			int i_size)
		{
			// i_size is passed through as an int and is not checked against i_dat.Length, so the
			// caller must keep the two consistent.
			return (NiiBarcodeA(i_prt,
								i_fname,
								i_bmp,
								i_x,
								i_y,
								i_width,
								i_height,
								i_dat,
								i_size));
		}
		/// <summary>
		/// [印刷制御 バーコード印刷]
		/// </summary>
		/// <param name="i_fname">BMPファイル名</param>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="i_x">印刷開始座標（横位置）</param>
		/// <param name="i_y">印刷開始座標（縦位置）</param>
		/// <param name="i_width">バーコードの太さ</param>
		/// <param name="i_height">バーコードの高さ</param>
		/// <param name="i_dat">送信データ</param> 
		/// <param name="i_size">送信バイト</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiBarcode(
			[MarshalAs(UnmanagedType.LPStr)] string i_fname,
			IntPtr i_bmp,
			int i_x,
			int i_y,
			int i_width,
			int i_height,
			byte[] i_dat,
			int i_size)
		{
			return (NiiBarcodeA(PrinterNM,
								i_fname,
								i_bmp,
								i_x,
								i_y,
								i_width,
								i_height,
								i_dat,
								i_size));
		}

		/// <summary>
		/// [印刷制御 イメージ印刷WinF
		/// ビットマップファイルを
		/// witdh = 1024
		/// height = 256
		/// 内で処理する]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="i_file">印刷データ：0=BMPファイル、1=メモリ上のビットマップ</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiImagePrintF(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			[MarshalAs(UnmanagedType.LPStr)] string i_bmp,
			byte i_file,
			out long o_jobid)
		{
			// i_bmp is marshalled as an ANSI (LPStr) string, so characters outside the system code
			// page are replaced before they reach the driver.
			return (NiiImagePrintFA(i_prt, i_bmp, i_file, out o_jobid));
		}

		/// <summary>
		/// [印刷制御 イメージ印刷WinF
		/// ビットマップファイルを
		/// witdh = 1024
		/// height = 256
		/// 内で処理する]
		/// </summary>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="i_file">印刷データ：0=BMPファイル、1=メモリ上のビットマップ</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiImagePrintF(
			[MarshalAs(UnmanagedType.LPStr)] string i_bmp,
			byte i_file,
			out long o_jobid)
		{
			return (NiiImagePrintFA(PrinterNM, i_bmp, i_file, out o_jobid));
		}
		/// <summary>
		/// [印刷制御
		/// イメージ印刷BitF
		/// ビットマップファイルを
		/// witdh = 256
		/// height = 256
		/// 内で処理する]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiBitImagePrintF(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			[MarshalAs(UnmanagedType.LPStr)] string i_bmp,
			out long o_jobid)
		{
			return (NiiBitImagePrintFA(i_prt, i_bmp, out o_jobid));
		}

		/// <summary>
		/// [印刷制御
		/// イメージ印刷BitF
		/// ビットマップファイルを
		/// witdh = 256
		/// height = 256
		/// 内で処理する]
		/// </summary>
		/// <param name="i_bmp">ビットマップ情報</param>
		/// <param name="o_jobid">ジョブID</param>
		/// <returns>正常値：ZERO</returns>
		public int NiiBitImagePrintF(
			[MarshalAs(UnmanagedType.LPStr)] string i_bmp,
			out long o_jobid)
		{
			return (NiiBitImagePrintFA(PrinterNM, i_bmp, out o_jobid));
		}


		/// <summary>
		/// [リモートファームダウンロード]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_file">ファームウェアファイル名</param>
		/// <param name="o_flg">指定ファイルの内容</param>
		/// <param name="o_chksum">ファーム情報のチェックサム</param>
		/// <param name="o_jobid">ジョブＩＤ</param>
		/// <returns>正常値：ZERO以外はエラー</returns>
		public int NiiFWDL(
			[MarshalAs(UnmanagedType.LPStr)] string i_prt,
			[MarshalAs(UnmanagedType.LPStr)] string i_file,
			out byte o_flg,
			out short o_chksum,
			out long o_jobid)
		{
			// o_chksum is a signed 16-bit value. A checksum with the top bit set comes back
			// negative, for example 0x8001 as -32767. Pass it to NiiFWCHK unchanged rather than
			// converting it.
			return (NiiFWDLA(i_prt, i_file, out o_flg, out o_chksum, out o_jobid));
		}

		/// <summary>
		/// [リモートファームダウンロード]
		/// </summary>
		/// <param name="i_file">ファームウェアファイル名</param>
		/// <param name="o_flg">指定ファイルの内容</param>
		/// <param name="o_chksum">ファーム情報のチェックサム</param>
		/// <param name="o_jobid">ジョブＩＤ</param>
		/// <returns>正常値：ZERO以外はエラー</returns>
		public int NiiFWDL(
			[MarshalAs(UnmanagedType.LPStr)] string i_file,
			out byte o_flg,
			out short o_chksum,
			out long o_jobid)
		{
			return (NiiFWDLA(PrinterNM, i_file, out o_flg, out o_chksum, out o_jobid));
		}


		/// <summary>
		/// [リモートファームチェック]
		/// </summary>
		/// <param name="i_prt">プリンタ名</param>
		/// <param name="i_chksum">比較するチェックサム</param>
		/// <returns>正常値：ZERO以外はエラー</returns>
		public int NiiFWCHK
		([MarshalAs(UnmanagedType.LPStr)] string i_prt,
			short i_chksum)
		{
			// i_chksum is compared by the driver. This wrapper adds no validation, so a non-zero
			// return must be handled by the caller.
			return (NiiFWCHKA(i_prt, i_chksum));
		}

		/// <summary>
		/// [リモートファームチェック]
		/// </summary>
		/// <param name="i_chksum">比較するチェックサム</param>
		/// <returns>正常値：ZERO以外はエラー</returns>
		public int NiiFWCHK
		(short i_chksum)
		{
			// This checks the firmware on the stored PrinterNM. Use the same printer name that the
			// NiiFWDL overload used.
			return (NiiFWCHKA(PrinterNM, i_chksum));
		}
		#endregion
	}
}
