/*
 * Creates the folder picker, whose constructor is internal; the factory has no instances.
 */
using System;

namespace SybeVo.Windows.Forms
{
	public class FolderBrowserDialogFactory
	{
		private FolderBrowserDialogFactory()
		{
		}

		public static FolderBrowserDialog MakeFolderBrowserDialog()
		{
			return new FolderBrowserDialog();
		}
	}
}
