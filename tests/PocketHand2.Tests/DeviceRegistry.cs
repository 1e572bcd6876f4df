using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
	/// <summary>
	/// Points the device stand-in at a registry file of this test class's own, started from the
	/// factory registry, and gives each test a scratch folder.
	/// </summary>
	public abstract class DeviceRegistry : IDisposable
	{
		protected readonly string Dir = Path.Combine(Path.GetTempPath(), "ph2test-" + Guid.NewGuid().ToString("N"));
		protected string RegistryFile { get { return Path.Combine(Dir, "registry.reg"); } }

		protected DeviceRegistry()
		{
			Directory.CreateDirectory(Dir);
			Environment.SetEnvironmentVariable("COREDLL_REGISTRY", RegistryFile);
			Environment.SetEnvironmentVariable("COREDLL_OEMINFO", null);
		}

		/// <summary>An instance field by name, public or not.</summary>
		protected static object Field(object form, string name)
		{
			return form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
		}

		/// <summary>Invokes a non-public instance method by name.</summary>
		protected static object Call(object form, string name, params object[] args)
		{
			return form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
		}

		protected static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>A value as it is now in the device registry.</summary>
		protected static RegistryValue Live(RegBaseKey root, string key, string name, IValueConvertable converter)
		{
			return new RegistryValue(new RegBranch(root, key, RegTreeAccessor.GetInstance()), name, converter);
		}

		protected static RegistryValue Dword(RegBaseKey root, string key, string name)
		{
			return Live(root, key, name, DwordConverter.GetInstance());
		}

		protected static RegistryValue Text(RegBaseKey root, string key, string name)
		{
			return Live(root, key, name, SybeVo.Win32.EasyReg.StringConverter.GetInstance());
		}

		protected static void Seed(RegistryValue value, object data)
		{
			value.Value = data;
			Assert.True(value.Write());
		}

		/// <summary>
		/// Runs action, answering each message box it shows with answer; returns their texts.
		/// </summary>
		protected static List<string> Answering(DialogResult answer, Action action)
		{
			List<string> shown = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate {
				foreach (Form form in new List<Form>(System.Linq.Enumerable.OfType<Form>(Application.OpenForms))) {
					FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
					if (text != null && form.DialogResult == DialogResult.None) {
						shown.Add((string)text.GetValue(form));
						form.DialogResult = answer;
					}
				}
			};
			timer.Start();
			try { action(); } finally { timer.Dispose(); }
			return shown;
		}

		/// <summary>
		/// Once a dialog is up, sets each of its controls with set and presses its OK.
		/// </summary>
		protected static void Accepting(Action<Control> set)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate {
				foreach (Form dialog in Application.OpenForms) {
					if (!dialog.Modal)
						continue;
					timer.Stop();
					foreach (Control c in dialog.Controls)
						set(c);
					dialog.AcceptButton.PerformClick();
					return;
				}
			};
			timer.Start();
		}

		/// <summary>
		/// Opens the form and closes it again: the registry file must be as it was, and no reset
		/// asked for.
		/// </summary>
		protected void OpeningChangesNothing(Func<Form> open)
		{
			string before = File.ReadAllText(RegistryFile);
			using (Form form = open()) {
				form.Show();
				Assert.False((bool)Field(form, "ResetNoticeFlag"));
			}
			Assert.Equal(before, File.ReadAllText(RegistryFile));
		}

		public void Dispose()
		{
			try { Directory.Delete(Dir, true); } catch { }
		}
	}
}
