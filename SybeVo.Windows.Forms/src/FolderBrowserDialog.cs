using System;
using System.Windows.Forms;

namespace SybeVo.Windows.Forms
{
	/// <summary>
	/// The folder picker, over the system's folder browser.
	/// </summary>
	public class FolderBrowserDialog : IDisposable
	{
		private System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();

		internal FolderBrowserDialog()
		{
		}

		/// <summary>
		/// The folder the dialog starts at and, after OK, the one chosen, in the device's form
		/// (\Windows). It can still be read after Dispose.
		/// </summary>
		public string SelectedPath {
			get { return dialog.SelectedPath.Replace('/', '\\'); }
			set { dialog.SelectedPath = value; }
		}

		/// <summary>
		/// The device dialog's choice to show icons in its tree. The system's dialog always
		/// shows them.
		/// </summary>
		public bool IconVisible { get; set; }

		public DialogResult ShowDialog()
		{
			return dialog.ShowDialog();
		}

		public void Dispose()
		{
			dialog.Dispose();
		}
	}
}
