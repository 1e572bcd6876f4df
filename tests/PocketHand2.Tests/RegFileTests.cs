/*
 * Each value test writes one value V under CurrentUser Software\Test into x.reg and reads it back
 * into a fresh branch, comparing what returns. The deletion test parses a handwritten file and
 * checks its exact text after a branch delete.
 */
using System.IO;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
	/// <summary>
	/// The .reg round trip that every module's save and load rests on: a tree written through
	/// the file accessor and read back into a fresh tree, as RegFileWrite and RegFileRead do,
	/// and the file facade's own rules.
	/// </summary>
	public class RegFileTests : DeviceRegistry
	{
		[Fact]
		public void BinaryValueEndingALineComesBack()
		{
			byte[] data = new byte[25];
			// The bytes run 0, 7, …, 168: i * 7 stays below 256 for every i up to 24, so the cast
			// never wraps.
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

		[Fact]
		public void PathsAreWrittenWithEscapedBackslashesAndReadBackWhole()
		{
			Assert.Equal(@"\Windows\peghelp.exe", RoundTrip(SybeVo.Win32.EasyReg.StringConverter.GetInstance(), @"\Windows\peghelp.exe"));
			// x.reg is the file RoundTrip just wrote, and each backslash appears doubled in it.
			Assert.Contains(@"""V""=""\\Windows\\peghelp.exe""", File.ReadAllText(Path.Combine(Dir, "x.reg")));
		}

		[Fact]
		public void DeletionMarkersAreWrittenBackAndDeletedBranchesTakeTheirDescendants()
		{
			string file = Path.Combine(Dir, "y.reg");
			File.WriteAllText(file, "REGEDIT4\n\n[-HKEY_CURRENT_USER\\Software\\Gone]\n\n[HKEY_CURRENT_USER\\Software\\Test]\n\"Old\"=-\n\"V\"=\"v\"\n\n"
				+ "[HKEY_CURRENT_USER\\Software\\Test\\A]\n\"W\"=\"w\"\n\n[HKEY_CURRENT_USER\\Software\\Test\\A\\B]\n");
			RegFileFacade facade = new RegFileFacade(new StreamReader(file));
			Assert.Contains("[-HKEY_CURRENT_USER\\Software\\Gone]\n", facade.ToString());
			Assert.Contains("\"Old\"=-\n", facade.ToString());

			// Deleting Software\Test drops the sections below it, A and A\B, but keeps Test's own
			// section with its values and the Gone marker.
			Assert.True(facade.DeleteBranches(new RegBranch(RegBaseKey.CurrentUser, @"Software\Test", RegTreeAccessor.GetInstance())));
			Assert.Equal("REGEDIT4\n\n[-HKEY_CURRENT_USER\\Software\\Gone]\n\n[HKEY_CURRENT_USER\\Software\\Test]\n\"Old\"=-\n\"V\"=\"v\"\n", facade.ToString());
		}

		object RoundTrip(IValueConvertable converter, object value)
		{
			string file = Path.Combine(Dir, "x.reg");
			RegFileFacade writer = new RegFileFacade(new StreamWriter(file));
			RegBranch saved = new RegBranch(RegBaseKey.CurrentUser, @"Software\Test", new RegFileTreeAccessor(writer));
			// The value must be set before Exec, which writes the branch through the file
			// accessor.
			new RegistryValue(saved, "V", converter).Value = value;
			Assert.True(saved.Exec(saved));
			// Closed before the file is reopened for reading, so the writer's buffered text
			// reaches the file.
			writer.Close();

			RegBranch loaded = new RegBranch(RegBaseKey.CurrentUser, @"Software\Test", new RegFileTreeAccessor(new RegFileFacade(new StreamReader(file))));
			// The value is attached to the fresh branch before Read, which then fills it from the
			// file.
			RegistryValue read = new RegistryValue(loaded, "V", converter);
			Assert.True(loaded.Read(loaded));
			return read.Value;
		}
	}
}
