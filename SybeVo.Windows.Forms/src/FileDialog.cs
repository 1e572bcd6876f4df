using System;
using System.Windows.Forms;

namespace SybeVo.Windows.Forms
{
	/// <summary>
	/// What the open and save dialogs share, over the system's file dialog.
	/// </summary>
	public abstract class FileDialog : IDisposable
	{
		private System.Windows.Forms.FileDialog dialog;

		protected FileDialog(System.Windows.Forms.FileDialog dialog)
		{
			this.dialog = dialog;
		}

		public string InitialDirectory {
			get { return dialog.InitialDirectory; }
			set { dialog.InitialDirectory = value; }
		}

		/// <summary>
		/// The file's full path once the dialog closed with OK, in the device's form (\Windows\x.exe);
		/// before, the name it starts with.
		/// </summary>
		public string FileName {
			get { return dialog.FileName.Replace('/', '\\'); }
			set { dialog.FileName = value; }
		}

		/// <summary>Pairs of "description|pattern", joined with '|'.</summary>
		public string Filter {
			get { return dialog.Filter; }
			set { dialog.Filter = value; }
		}

		/// <summary>
		/// The device dialog's choice to show icons in its list. The system's dialog always
		/// shows them.
		/// </summary>
		public bool IconVisible { get; set; }

		/// <summary>
		/// The device dialog's choice to read each file's own icon rather than its type's.
		/// The system's dialog decides this itself.
		/// </summary>
		public bool ReadFileIcon { get; set; }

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
