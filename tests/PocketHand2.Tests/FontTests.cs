/*
 * Exercises the font form's three panels and its command line against the test registry. The glyph
 * cache and ClearType options, the font links and the system fonts are each set through the form's
 * own controls. PickFont queues the answer the font picker will need before the browse icon opens
 * it. The last tests save the links to a .reg file, delete some, load them back, and check that a
 * link read in while the form is open shows up in its list and is removed again by the start-up
 * state.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
	public class FontTests : DeviceRegistry
	{
		const string SystemLink = @"Software\Microsoft\FontLink\SystemLink";

		/// <summary>
		/// Once the font picker is up, chooses the face in its list and presses OK.
		/// </summary>
		static void PickFont(string face)
		{
			// Accepting registers the action ahead of the click that opens the dialog;
			// FindStringExact gives -1 for a face not in the list, which leaves nothing selected.
			Accepting(c => { if (c is ListBox) ((ListBox)c).SelectedIndex = ((ListBox)c).FindStringExact(face); });
		}

		[Fact]
		public void FontPanelWritesTheCacheInBytesAndClearTypeInverted()
		{
			using (PocketHand2_Font form = new PocketHand2_Font(new string[0])) {
				form.Show();
				Click((RadioButton)Field(form, "GLYPHCACHE_4M"));
				// The 4M choice is stored in bytes: 4 × 1024 × 1024 = 4194304.
				Assert.Equal(4194304, Dword(RegBaseKey.LocalMachine, @"System\GDI\GLYPHCACHE", "Limit").Value);
				Assert.True((bool)Field(form, "ResetNoticeFlag"));
				Click((CheckBox)Field(form, "NoClearType"));
				Click((CheckBox)Field(form, "OffOnRotation"));
				// After one click on each box, both DWORDs read 0.
				Assert.Equal(0, Dword(RegBaseKey.LocalMachine, @"Software\Microsoft\Shell", "NoClearType").Value);
				Assert.Equal(0, Dword(RegBaseKey.LocalMachine, @"System\GDI\ClearTypeSettings", "OffOnRotation").Value);
			}
		}

		[Fact]
		public void FontLinkPanelWritesPathAndFaceFromThePickerToOneOrAllLinks()
		{
			using (PocketHand2_Font form = new PocketHand2_Font(new string[0])) {
				form.Show();
				ComboBox links = (ComboBox)Field(form, "FontLink_Selector");
				links.SelectedIndex = links.Items.IndexOf("Tahoma");
				((TextBox)Field(form, "FontLink_LinkTo_Path")).Text = "/Windows/ipag.ttf";
				// Typing the path alone rewrites the selected link as "path,face", with a face
				// kept after the comma.
				Assert.Equal("/Windows/ipag.ttf,IPAGothic", Text(RegBaseKey.LocalMachine, SystemLink, "Tahoma").Value);

				PickFont("IPAPGothic");
				Click((PictureBox)Field(form, "FontLink_BrowseButton"));
				// The picked face also changed the path, so the picker writes both halves of the
				// link.
				Assert.Equal("/Windows/ipagp.ttf,IPAPGothic", Text(RegBaseKey.LocalMachine, SystemLink, "Tahoma").Value);

				Click((Button)Field(form, "FontLink_SetAllFont"));
				// SetAllFont copies the selected link's value to the other links, and Courier New
				// is one of them.
				Assert.Equal("/Windows/ipagp.ttf,IPAPGothic", Text(RegBaseKey.LocalMachine, SystemLink, "Courier New").Value);
			}
		}

		[Fact]
		public void SystemFontPanelWritesTheChosenMenuFontAndTheButtonWeight()
		{
			using (PocketHand2_Font form = new PocketHand2_Font(new string[0])) {
				form.Show();
				((ComboBox)Field(form, "SysFont_Selector")).SelectedIndex = 2;
				PickFont("IPAGothic");
				Click((PictureBox)Field(form, "SysFont_BrowseButton"));
				((NumericUpDown)Field(form, "SysFont_Height")).Value = 12;
				Click((CheckBox)Field(form, "SysFont_Italic"));
				((NumericUpDown)Field(form, "SysFont_Button_Width")).Value = 600;

				Assert.Equal("IPAGothic", Text(RegBaseKey.LocalMachine, @"System\GWE\Menu\PopFnt", "Nm").Value);
				Assert.Equal(12, Dword(RegBaseKey.LocalMachine, @"System\GWE\Menu\PopFnt", "Ht").Value);
				Assert.Equal(1, Dword(RegBaseKey.LocalMachine, @"System\GWE\Menu\PopFnt", "It").Value);
				// The button weight box writes System\GWE\Button, not the selected font's key.
				Assert.Equal(600, Dword(RegBaseKey.LocalMachine, @"System\GWE\Button", "FontWeight").Value);
			}
		}

		[Fact]
		public void AStoredHeightOf32768IsPutBackOnOpening()
		{
			Seed(Dword(RegBaseKey.LocalMachine, @"System\GDI\SYSFNT", "Ht"), 32768);
			using (PocketHand2_Font form = new PocketHand2_Font(new string[0])) {
				// Answering returns the messages shown while Show runs; an empty list means the
				// stored height was replaced with 900 without any prompt.
				Assert.Empty(Answering(DialogResult.OK, form.Show));
				Assert.Equal(900, Dword(RegBaseKey.LocalMachine, @"System\GDI\SYSFNT", "Ht").Value);
			}
		}

		[Fact]
		public void CommandLineSavesAndLoadsTheFontLinks()
		{
			string file = Path.Combine(Dir, "font links.reg");
			// A name holding "=" is seeded so the load below shows the name is not cut at its own
			// "=".
			Seed(Text(RegBaseKey.LocalMachine, SystemLink, "Name=Eq"), "v");
			new PocketHand2_Font(new[] { "-save", "\"" + file + "\"" });
			Assert.Contains("[HKEY_LOCAL_MACHINE\\" + SystemLink + "]", File.ReadAllText(file));

			// Links missing from the registry come back from the file, a name holding "=" whole.
			Assert.True(Text(RegBaseKey.LocalMachine, SystemLink, "Courier New").Delete());
			Assert.True(Text(RegBaseKey.LocalMachine, SystemLink, "Name=Eq").Delete());
			new PocketHand2_Font(new[] { "-load", file });
			Assert.Equal(@"\Windows\ipag.ttf,IPAGothic", Text(RegBaseKey.LocalMachine, SystemLink, "Courier New").Value);
			Assert.Equal("v", Text(RegBaseKey.LocalMachine, SystemLink, "Name=Eq").Value);
		}

		[Fact]
		public void LoadingAFileWithANewLinkShowsItInTheOpenWindowAndTheStartUpStateDeletesIt()
		{
			string file = Path.Combine(Dir, "new link.reg");
			File.WriteAllText(file, "REGEDIT4\n\n[HKEY_LOCAL_MACHINE\\" + SystemLink + "]\n\"Arial\"=\"/Windows/ipagp.ttf,IPAPGothic\"\n");
			using (PocketHand2_Font form = new PocketHand2_Font(new string[0])) {
				form.Show();
				// As the File menu's load does once the file is chosen.
				Assert.True((bool)Call(form, "RegFileRead", file));
				Call(form, "RegReLoad");
				Call(form, "FormBind");

				Assert.Equal("/Windows/ipagp.ttf,IPAPGothic", Text(RegBaseKey.LocalMachine, SystemLink, "Arial").Value);
				Assert.True(((ComboBox)Field(form, "FontLink_Selector")).Items.Contains("Arial"));

				// Yes answers the single prompt; Arial had no value at start, so the start-up
				// state deletes it.
				Assert.Single(Answering(DialogResult.Yes, delegate { ((MenuItem)Field(form, "MenuLoadDefault")).PerformClick(); }));
				Assert.False(Text(RegBaseKey.LocalMachine, SystemLink, "Arial").Enable);
			}
		}
	}
}
