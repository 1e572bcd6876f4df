/*
 * The open dialog: the shared FileDialog wrapper over the system's open dialog.
 */
using System;

namespace SybeVo.Windows.Forms
{
	public class OpenFileDialog : FileDialog
	{
		internal OpenFileDialog() : base(new System.Windows.Forms.OpenFileDialog())
		{
		}
	}
}
