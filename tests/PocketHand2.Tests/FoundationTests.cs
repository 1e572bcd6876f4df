/*
 * Checks the registry layer and the CTLSet tool on their own, without a form. A tree of RegBranch
 * and RegistryValue objects is written with Exec, read back through fresh objects and then
 * deleted. Strings and lists stored without their trailing nulls are read. An ObjectConverter
 * value that is given the empty result of a missing entry is deleted on Write, and adding a value
 * to another branch moves it there.
 */
using System;
using System.IO;
using System.Reflection;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
	public class FoundationTests : DeviceRegistry
	{
		[Fact]
		public void CTLSetTurnsOffClearTypeOnRotationOff()
		{
			Type program = Type.GetType("CTLset.Program, CTLSet", true);
			// Main is private and static, so it is invoked through reflection, here with no
			// arguments.
			program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });

			RegistryValue value = Dword(RegBaseKey.LocalMachine, @"System\GDI\ClearTypeSettings", "OffOnRotation");
			Assert.True(value.Enable);
			Assert.Equal(0, value.Value);
		}

		[Fact]
		public void LiveTreeRoundTripsEachConverterAndDeletes()
		{
			RegBranch root = new RegBranch(RegBaseKey.CurrentUser, @"Software\SybeVo.net\Test", RegTreeAccessor.GetInstance());
			RegBranch sub = new RegBranch(root, "Sub");
			// Each RegistryValue joins the branch passed to it, and Exec on the root then writes
			// the whole tree, Sub included, returning true.
			new RegistryValue(root, "Dword", DwordConverter.GetInstance()).Value = 1234;
			new RegistryValue(root, "Text", SybeVo.Win32.EasyReg.StringConverter.GetInstance()).Value = "あいう";
			new RegistryValue(sub, "Multi", MultiStringConverter.GetInstance()).Value = new string[] { "a", "b c" };
			new RegistryValue(sub, "Bytes", BytesConverter.GetInstance()).Value = new byte[] { 1, 2, 255 };
			new RegistryValue(sub, "Flag", BoolConverter.GetInstance()).Value = true;
			Assert.True(root.Exec(root));

			// Fresh branch and value objects read from the registry again, so the asserts test the
			// stored data, including non-ASCII text, a list item with a space and a byte of 255.
			RegBranch again = new RegBranch(RegBaseKey.CurrentUser, @"Software\SybeVo.net\Test", RegTreeAccessor.GetInstance());
			RegBranch againSub = new RegBranch(again, "Sub");
			Assert.Equal(1234, new RegistryValue(again, "Dword", DwordConverter.GetInstance()).Value);
			Assert.Equal("あいう", new RegistryValue(again, "Text", SybeVo.Win32.EasyReg.StringConverter.GetInstance()).Value);
			Assert.Equal(new string[] { "a", "b c" }, new RegistryValue(againSub, "Multi", MultiStringConverter.GetInstance()).Value);
			Assert.Equal(new byte[] { 1, 2, 255 }, new RegistryValue(againSub, "Bytes", BytesConverter.GetInstance()).Value);
			Assert.Equal(true, new RegistryValue(againSub, "Flag", BoolConverter.GetInstance()).Value);
			// A value never written reports Enable as false.
			Assert.False(new RegistryValue(again, "Missing", DwordConverter.GetInstance()).Enable);

			// Deleting the branch also removes its Sub key, as the last assert checks.
			Assert.True(again.Delete());
			Assert.False(again.Exists());
			Assert.False(new RegBranch(RegBaseKey.CurrentUser, @"Software\SybeVo.net\Test\Sub", RegTreeAccessor.GetInstance()).Exists());
		}

		[Fact]
		public void StringsAndListsStoredWithoutTheirNullsAreRead()
		{
			const string Test = @"Software\SybeVo.net\Test";
			// Writing RegistryFile directly sets up the values the reads see; hex(1) is string
			// data, once without a terminating null and once with no bytes at all.
			File.WriteAllText(RegistryFile, "REGEDIT4\n\n[HKEY_CURRENT_USER\\Software\\SybeVo.net\\Test]\n\"Bare\"=hex(1):41,00\n\"Empty\"=hex(1):\n");
			Assert.Equal("A", Text(RegBaseKey.CurrentUser, Test, "Bare").Value);
			Assert.Equal("", Text(RegBaseKey.CurrentUser, Test, "Empty").Value);
			// An empty list is stored and reads back as an empty array.
			Seed(Live(RegBaseKey.CurrentUser, Test, "List", MultiStringConverter.GetInstance()), new string[0]);
			Assert.Empty((string[])Live(RegBaseKey.CurrentUser, Test, "List", MultiStringConverter.GetInstance()).Value);
		}

		[Fact]
		public void AnEmptyObjectValueIsDeletedAndAValueAddedElsewhereMoves()
		{
			RegBranch root = new RegBranch(RegBaseKey.CurrentUser, @"Software\SybeVo.net\Test", RegTreeAccessor.GetInstance());
			Seed(Dword(RegBaseKey.CurrentUser, @"Software\SybeVo.net\Test", "Gone"), 1);
			// With the extra true argument, Write on this value deletes Gone once it holds the
			// value read from a missing entry, rather than storing anything.
			RegistryValue gone = new RegistryValue(root, "Gone", ObjectConverter.GetInstance(), true);
			gone.Value = new RegistryValue(root, "Missing", ObjectConverter.GetInstance()).Value;
			Assert.True(gone.Write());
			Assert.False(Dword(RegBaseKey.CurrentUser, @"Software\SybeVo.net\Test", "Gone").Enable);

			RegBranch other = new RegBranch(RegBaseKey.CurrentUser, @"Software\SybeVo.net\Other", RegTreeAccessor.GetInstance());
			// Adding the value to another branch takes it out of root and sets its Parent to the
			// new branch.
			other.Add(gone);
			Assert.Same(other, gone.Parent);
			Assert.False(root.ContainsKey("Gone"));
		}
	}
}
