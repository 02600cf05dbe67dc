/*
 * Tests NIIClassLib against a printer that is a plain folder under the temp path, checking the job
 * files named by job id and a status file inside it. Helpers build a minimal BMP, write input
 * files, read job files back and compose the expected image record. xUnit makes a new instance per
 * test, so each test gets its own empty printer with job ids starting at 1, and Dispose deletes
 * the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

namespace NiiPrinterCLib.Tests
{
	/// <summary>
	/// [NIIClassLib のテスト
	/// プリンタは一時フォルダ内のフォルダ]
	/// </summary>
	public class NIIClassLibTests : IDisposable
	{
		private readonly string Folder;
		private readonly string Printer;
		private readonly NIIClassLib Lib = new NIIClassLib();

		public NIIClassLibTests()
		{
			Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Printer = Path.Combine(Folder, "NII Printer A");
			Directory.CreateDirectory(Printer);
		}

		public void Dispose()
		{
			Directory.Delete(Folder, true);
		}

		/// <summary>
		/// [幅・高さを指定した BMP（ヘッダと 4 バイトの画素）]
		/// </summary>
		private static byte[] Bmp(int i_width, int i_height)
		{
			// 58 bytes are the 54-byte BMP header plus four pixel bytes. Only the signature, the
			// file size at offset 2, and the width and height at offsets 18 and 22 are set; the
			// one pixel byte is 0x7F and all else is zero.
			byte[] bmp = new byte[58];
			bmp[0] = (byte)'B';
			bmp[1] = (byte)'M';
			BitConverter.GetBytes(bmp.Length).CopyTo(bmp, 2);
			BitConverter.GetBytes(i_width).CopyTo(bmp, 18);
			BitConverter.GetBytes(i_height).CopyTo(bmp, 22);
			bmp[54] = 0x7F;
			return (bmp);
		}

		private string TempFile(string i_name, byte[] i_dat)
		{
			string path = Path.Combine(Folder, i_name);
			File.WriteAllBytes(path, i_dat);
			return (path);
		}

		private byte[] Job(long i_id)
		{
			return (File.ReadAllBytes(Path.Combine(Printer, i_id + ".prn")));
		}

		private bool JobExists(long i_id)
		{
			return (File.Exists(Path.Combine(Printer, i_id + ".prn")));
		}

		/// <summary>
		/// The status file holds the number as decimal text.
		/// </summary>
		private void SetStatus(long i_status)
		{
			File.WriteAllText(Path.Combine(Printer, "status"), i_status.ToString());
		}

		private static byte[] Image(int i_x, int i_y, byte[] i_bmp)
		{
			// The expected record is an ASCII header line with the position and with the width and
			// height read back from the BMP, then the BMP bytes unchanged; e.g. Bmp(40, 30) at 1,
			// 2 gives "IMAGE 1 2 40 30\n" and 58 bytes.
			return (Encoding.ASCII.GetBytes("IMAGE " + i_x + " " + i_y + " " + BitConverter.ToInt32(i_bmp, 18)
				+ " " + BitConverter.ToInt32(i_bmp, 22) + "\n").Concat(i_bmp).ToArray());
		}

		[Fact]
		public void PrinterName_TakesOnlyNiiPrinterNames()
		{
			long jobid;
			// With no printer name set the call returns -1. Assigning the Other path afterwards
			// does not replace the earlier name, since the job still lands in Printer.
			Assert.Equal(-1, Lib.NiiPrint("A", 1, out jobid));
			Lib.PrinterName = Printer;
			Lib.PrinterName = Path.Combine(Folder, "Other");
			Assert.Equal(0, Lib.NiiPrint("A", 1, out jobid));
			Assert.Equal("A", Encoding.ASCII.GetString(Job(jobid)));
		}

		[Fact]
		public void NiiPrint_WritesTextToJobFile()
		{
			long jobid;
			Assert.Equal(0, Lib.NiiPrint(Printer, "Hello", 5, out jobid));
			Assert.Equal(1, jobid);
			Assert.Equal("Hello", Encoding.ASCII.GetString(Job(1)));
			Lib.PrinterName = Printer;
			// The length limits what is written: 3 takes "Wor" from "World", and the id counts on
			// to 2.
			Assert.Equal(0, Lib.NiiPrint("World", 3, out jobid));
			Assert.Equal(2, jobid);
			Assert.Equal("Wor", Encoding.ASCII.GetString(Job(2)));
		}

		[Fact]
		public void NiiDPrint_WritesBytesUnchanged()
		{
			long jobid;
			byte[] dat = { 0x41, 0x00, 0x1B, 0x42, 0x43 };
			Assert.Equal(0, Lib.NiiDPrint(Printer, dat, 4, out jobid));
			Assert.Equal(dat.Take(4), Job(jobid));
			Lib.PrinterName = Printer;
			Assert.Equal(0, Lib.NiiDPrint(dat, 3, out jobid));
			Assert.Equal(dat.Take(3), Job(jobid));
		}

		[Fact]
		public void Document_IsOneJob_AndCancelRemovesIt()
		{
			long docid, jobid1, jobid2;
			Assert.Equal(0, Lib.NiiStartDoc(Printer, out docid));
			Assert.Equal(0, Lib.NiiPrint(Printer, "AB", 2, out jobid1));
			Assert.Equal(0, Lib.NiiDPrint(Printer, new byte[] { 0x43 }, 1, out jobid2));
			Assert.Equal(0, Lib.NiiEndDoc(Printer));
			// Inside a document every print returns the document's id, and all output goes into
			// that one job file.
			Assert.Equal(new long[] { 1, 1, 1 }, new[] { docid, jobid1, jobid2 });
			Assert.Equal("ABC", Encoding.ASCII.GetString(Job(1)));

			Lib.PrinterName = Printer;
			Assert.Equal(0, Lib.NiiStartDoc(out docid));
			Assert.Equal(0, Lib.NiiCancelDoc(Printer));
			Assert.False(JobExists(docid));
			Assert.Equal(0, Lib.NiiStartDoc(out docid));
			Assert.Equal(0, Lib.NiiCancelDoc());
			Assert.False(JobExists(docid));
			// After the cancel no document is open, so ending one returns -3.
			Assert.Equal(-3, Lib.NiiEndDoc());
		}

		[Fact]
		public void NiiGetStatus_ReadsPrinterStatus()
		{
			long st;
			SetStatus(7);
			Assert.Equal(0, Lib.NiiGetStatus(Printer, out st));
			Assert.Equal(7, st);
			Lib.PrinterName = Printer;
			st = 0;
			Assert.Equal(0, Lib.NiiGetStatus(out st));
			Assert.Equal(7, st);
		}

		[Fact]
		public void JobEndInformation_OfCancelledJob()
		{
			long jobid, st, time;
			byte[] dat = new byte[8];
			// The buffer should hold the job-end result -5 then the status 3, four bytes each in
			// BitConverter's host byte order.
			byte[] expected = BitConverter.GetBytes(-5).Concat(BitConverter.GetBytes(3u)).ToArray();
			SetStatus(3);
			Lib.PrinterName = Printer;
			Lib.NiiStartDoc(out jobid);
			Lib.NiiCancelDoc();

			Assert.Equal(-5, Lib.NiiGetJobEndInf());
			Assert.Equal(-5, Lib.NiiGetJobEndInf(out st));
			Assert.Equal(3, st);
			st = 0;
			Assert.Equal(-5, Lib.NiiGetJobEndInf(out st, out time));
			Assert.Equal(3, st);
			Assert.InRange(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - time, 0, 60);
			Assert.Equal(0, Lib.NiiGetInformation(Printer, 0x13, dat, out time));
			Assert.Equal(expected, dat);
			dat = new byte[8];
			Assert.Equal(0, Lib.NiiGetInformation(0x13, dat, out time));
			Assert.Equal(expected, dat);

			Lib.PrinterName = Path.Combine(Folder, "NII Printer B");
			// A printer folder that was never created or used makes every overload return -1.
			Assert.Equal(-1, Lib.NiiGetJobEndInf());
			Assert.Equal(-1, Lib.NiiGetJobEndInf(out st));
			Assert.Equal(-1, Lib.NiiGetJobEndInf(out st, out time));
		}

		[Fact]
		public void ImagePrints_WriteImageLineAndBitmap()
		{
			long jobid;
			byte[] bmp = Bmp(40, 30);
			// Both image sources sit in unmanaged memory, the path as an ANSI string and a copy of
			// the BMP, and the finally block frees them even when an assertion fails.
			IntPtr path = Marshal.StringToHGlobalAnsi(TempFile("a.bmp", bmp));
			IntPtr mem = Marshal.AllocHGlobal(bmp.Length);
			Marshal.Copy(bmp, 0, mem, bmp.Length);
			try
			{
				Lib.PrinterName = Printer;
				Assert.Equal(0, Lib.NiiImagePrint(Printer, path, 1, 2, true, out jobid));
				Assert.Equal(0, Lib.NiiImagePrint(mem, 3, 4, false, out jobid));
				Assert.Equal(0, Lib.NiiImagePrintEx(Printer, path, 5, 6, 0, out jobid));
				Assert.Equal(0, Lib.NiiImagePrintEx(mem, 7, 8, 1, out jobid));
				Assert.Equal(0, Lib.NiiBitImagePrint(Printer, mem, 9, 10, out jobid));
				Assert.Equal(0, Lib.NiiBitImagePrint(mem, 11, 12, out jobid));
			}
			finally
			{
				Marshal.FreeHGlobal(path);
				Marshal.FreeHGlobal(mem);
			}
			for (int i = 1; i <= 6; i++)
			{
				// The calls use positions 1, 2 through 11, 12, so job i holds x = 2i - 1 and y =
				// 2i; e.g. job 3 is at 5, 6. The flag arguments do not change the output.
				Assert.Equal(Image(2 * i - 1, 2 * i, bmp), Job(i));
			}
		}

		[Fact]
		public void ImageFilePrints_KeepSizeLimits()
		{
			long jobid;
			byte[] bmp = Bmp(256, 256);
			string path = TempFile("a.bmp", bmp);
			Lib.PrinterName = Printer;
			Assert.Equal(0, Lib.NiiImagePrintF(Printer, path, 0, out jobid));
			Assert.Equal(0, Lib.NiiImagePrintF(path, 0, out jobid));
			Assert.Equal(0, Lib.NiiBitImagePrintF(path, out jobid));
			for (int i = 1; i <= 3; i++)
			{
				Assert.Equal(Image(0, 0, bmp), Job(i));
			}

			// 256 by 256 passes. Width 1025 fails the image call and height 257 fails the
			// bit-image call, both with -2, and neither leaves job 4.
			Assert.Equal(-2, Lib.NiiImagePrintF(Printer, TempFile("wide.bmp", Bmp(1025, 1)), 0, out jobid));
			Assert.Equal(-2, Lib.NiiBitImagePrintF(Printer, TempFile("high.bmp", Bmp(1, 257)), out jobid));
			Assert.False(JobExists(4));
		}

		[Fact]
		public void NiiBarcode_WritesRecordWithData()
		{
			byte[] dat = Encoding.ASCII.GetBytes("12345");
			Assert.Equal(0, Lib.NiiBarcode(Printer, "", IntPtr.Zero, 1, 2, 3, 4, dat, 5));
			// The record is one text line, with the four numbers then the data bytes and no
			// trailing newline; length 3 cuts the data to "123".
			Assert.Equal("BARCODE 1 2 3 4 12345", Encoding.ASCII.GetString(Job(1)));
			Lib.PrinterName = Printer;
			Assert.Equal(0, Lib.NiiBarcode("", IntPtr.Zero, 5, 6, 7, 8, dat, 3));
			Assert.Equal("BARCODE 5 6 7 8 123", Encoding.ASCII.GetString(Job(2)));
		}

		[Fact]
		public void NiiResetPrinter_DropsDocumentAndStatus()
		{
			long jobid, st;
			SetStatus(5);
			Assert.Equal(0, Lib.NiiStartDoc(Printer, out jobid));
			Assert.Equal(0, Lib.NiiResetPrinter(Printer));
			Assert.Equal(0, Lib.NiiGetStatus(Printer, out st));
			// Reset puts the status back to 0 and removes the open document's job file, and the
			// later StartDoc succeeds on the same instance.
			Assert.Equal(0, st);
			Assert.False(JobExists(jobid));

			Lib.PrinterName = Printer;
			Assert.Equal(0, Lib.NiiStartDoc(out jobid));
			Assert.Equal(0, Lib.NiiResetPrinter());
			Assert.Equal(0, Lib.NiiStartDoc(out jobid));
		}

		[Fact]
		public void Firmware_DownloadAndCheck()
		{
			byte flg;
			short chksum, chksum2;
			long jobid;
			byte[] firm = new byte[130];
			for (int i = 1; i < firm.Length; i++)
			{
				firm[i] = 0xFF;
			}
			firm[0] = 0x5A;
			string path = TempFile("firm.bin", firm);
			Assert.Equal(0, Lib.NiiFWDL(Printer, path, out flg, out chksum, out jobid));
			Assert.Equal(0x5A, flg);
			// The checksum is the byte sum cut to 16 bits: 0x5A + 129 * 0xFF = 32985, above 32767,
			// so as a short it is -32551.
			Assert.Equal((short)(firm.Sum(b => b) & 0xFFFF), chksum);
			Assert.True(chksum < 0);
			Assert.Equal(firm, Job(jobid));
			Assert.Equal(0, Lib.NiiFWCHK(Printer, chksum));
			// Only the matching checksum passes; one more returns -4.
			Assert.Equal(-4, Lib.NiiFWCHK(Printer, (short)(chksum + 1)));

			Lib.PrinterName = Printer;
			firm[0] = 0x01;
			Assert.Equal(0, Lib.NiiFWDL(TempFile("firm2.bin", firm), out flg, out chksum2, out jobid));
			Assert.Equal(0x01, flg);
			Assert.Equal(0, Lib.NiiFWCHK(chksum2));
		}
	}
}
