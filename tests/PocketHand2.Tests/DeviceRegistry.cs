using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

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

		public void Dispose()
		{
			try { Directory.Delete(Dir, true); } catch { }
		}
	}
}
