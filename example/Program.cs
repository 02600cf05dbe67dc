/*
 * Prints one string on the printer named by the first argument as a single document, then reads
 * back status and job-end information, writing every return code to the console.
 */
using System;
using System.Text;

namespace NiiPrinterCLib.Example
{
	/// <summary>
	/// [サンプル 文書の印刷]
	/// 引数：プリンタ名、印刷する文字列
	/// </summary>
	internal static class Program
	{
		private static int Main(string[] args)
		{
			NIIClassLib lib = new NIIClassLib();
			long jobid;
			long status;
			long st;

			lib.PrinterName = args[0];
			Console.WriteLine("NiiStartDoc: " + lib.NiiStartDoc(out jobid) + ", job " + jobid);
			// The length passed is the UTF-8 byte count of the text, not its character count.
			Console.WriteLine("NiiPrint: " + lib.NiiPrint(args[1], Encoding.UTF8.GetByteCount(args[1]), out jobid) + ", job " + jobid);
			Console.WriteLine("NiiEndDoc: " + lib.NiiEndDoc());
			Console.WriteLine("NiiGetStatus: " + lib.NiiGetStatus(out status) + ", status " + status);
			Console.WriteLine("NiiGetJobEndInf: " + lib.NiiGetJobEndInf(out st) + ", status " + st);
			return (0);
		}
	}
}
