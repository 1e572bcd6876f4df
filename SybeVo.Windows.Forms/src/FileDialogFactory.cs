/*
 * Creates the open and save dialogs, whose constructors are internal; the factory itself cannot be
 * instantiated.
 */
using System;

namespace SybeVo.Windows.Forms
{
	public class FileDialogFactory
	{
		private FileDialogFactory()
		{
		}

		public static OpenFileDialog MakeOpenFileDialog()
		{
			return new OpenFileDialog();
		}

		public static SaveFileDialog MakeSaveFileDialog()
		{
			return new SaveFileDialog();
		}
	}
}
