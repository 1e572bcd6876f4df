using System.IO;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
	/// <summary>
	/// The .reg round trip that every module's save and load rests on: a tree written through
	/// the file accessor and read back into a fresh tree, as RegFileWrite and RegFileRead do.
	/// </summary>
	public class RegFileTests : DeviceRegistry
	{
		[Fact]
		public void BinaryValueEndingALineComesBack()
		{
			byte[] data = new byte[25];
			for (int i = 0; i < data.Length; i++) data[i] = (byte)(i * 7);
			Assert.Equal(data, RoundTrip(BytesConverter.GetInstance(), data));
		}

		[Theory]
		[InlineData("http://h/?a=b&c=d")]
		[InlineData("say \"hi\"")]
		public void StringsComeBackWhole(string text)
		{
			Assert.Equal(text, RoundTrip(SybeVo.Win32.EasyReg.StringConverter.GetInstance(), text));
		}

		object RoundTrip(IValueConvertable converter, object value)
		{
			string file = Path.Combine(Dir, "x.reg");
			RegFileFacade writer = new RegFileFacade(new StreamWriter(file));
			RegBranch saved = new RegBranch(RegBaseKey.CurrentUser, @"Software\Test", new RegFileTreeAccessor(writer));
			new RegistryValue(saved, "V", converter).Value = value;
			Assert.True(saved.Exec(saved));
			writer.Close();

			RegBranch loaded = new RegBranch(RegBaseKey.CurrentUser, @"Software\Test", new RegFileTreeAccessor(new RegFileFacade(new StreamReader(file))));
			RegistryValue read = new RegistryValue(loaded, "V", converter);
			Assert.True(loaded.Read(loaded));
			return read.Value;
		}
	}
}
