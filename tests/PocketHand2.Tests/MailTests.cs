/*
 * Drives the mail form's font page and its command line against the test registry and the
 * stylesheet file. The first test switches the UI culture to ja-JP and applies a face and size. It
 * then checks the stylesheet backup, the rewritten font lines and the two Inbox registry values
 * before restoring, and its finally block puts back the culture and the stylesheet text. The
 * second test saves the face with -save and loads it back with -load.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
	public class MailTests : DeviceRegistry
	{
		const string StyleSheet = "/Windows/read_style.css";

		[Fact]
		public void ApplyRewritesTheFontLinesFromTheBackupAndRestoreDeletesBoth()
		{
			// Kept so the finally block can write the stylesheet back, since Restore deletes it.
			string original = File.ReadAllText(StyleSheet);
			System.Globalization.CultureInfo ui = System.Threading.Thread.CurrentThread.CurrentUICulture;
			// The Japanese edition, on which Apply also writes the registry font.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ja-JP");
			try {
				using (PocketHand2_Mail form = new PocketHand2_Mail(new string[0])) {
					form.Show();
					((TextBox)Field(form, "OutlookMailFont_FontStyle")).Text = "IPAGothic";
					((TextBox)Field(form, "OutlookMailFont_FontSize")).Text = "12";
					// Apply is answered OK, and the backup path is read from the form only after
					// that.
					Answering(DialogResult.OK, () => Call(form, "OutlookMailFont_ApplyButton_Click", null, EventArgs.Empty));
					string backup = (string)Field(form, "Outlook_ReadStyleBackupFilePath");
					Assert.Equal(original, File.ReadAllText(backup));
					string changed = File.ReadAllText(StyleSheet);
					// The three font lines must appear with four-space indents and newline
					// endings, the face in single quotes.
					Assert.Contains("    font: 12pt 'IPAGothic';\n    font-family:  'IPAGothic';\n    font-size: 12pt;\n", changed);
					Assert.Equal("IPAGothic", Text(RegBaseKey.CurrentUser, @"Software\Microsoft\Inbox", "RichEditHostFontFace").Value);
					Assert.Equal("12", Text(RegBaseKey.CurrentUser, @"Software\Microsoft\Inbox", "RichEditHostFontSize").Value);

					Answering(DialogResult.OK, () => Call(form, "OutlookMailFont_RestoreButton_Click", null, EventArgs.Empty));
					Assert.False(File.Exists(backup));
					Assert.False(File.Exists(StyleSheet));
				}
			} finally {
				System.Threading.Thread.CurrentThread.CurrentUICulture = ui;
				File.WriteAllText(StyleSheet, original);
			}
		}

		[Fact]
		public void CommandLineSavesAndLoadsTheRichEditFont()
		{
			string file = Path.Combine(Dir, "mail.reg");
			RegistryValue face = Text(RegBaseKey.CurrentUser, @"Software\Microsoft\Inbox", "RichEditHostFontFace");
			Seed(face, "IPAGothic");

			new PocketHand2_Mail(new[] { "-save", file });
			Assert.Contains("\"RichEditHostFontFace\"=\"IPAGothic\"", File.ReadAllText(file));

			face.Value = "Other";
			face.Write();
			new PocketHand2_Mail(new[] { "-load", file });
			Assert.Equal("IPAGothic", Text(RegBaseKey.CurrentUser, @"Software\Microsoft\Inbox", "RichEditHostFontFace").Value);
		}
	}
}
