using System;
using System.IO;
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

		private string Job(long i_id)
		{
			return (Path.Combine(Printer, i_id + ".prn"));
		}

		[Fact]
		public void NiiPrint_WritesTextToJobFile()
		{
			long jobid;
			Assert.Equal(0, Lib.NiiPrint(Printer, "Hello", 5, out jobid));
			Assert.Equal(1, jobid);
			Assert.Equal("Hello", File.ReadAllText(Job(1)));
		}
	}
}
