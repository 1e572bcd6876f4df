/*
 * The save dialog: the shared FileDialog wrapper over the system's save dialog.
 */
using System;

namespace SybeVo.Windows.Forms
{
	public class SaveFileDialog : FileDialog
	{
		internal SaveFileDialog() : base(new System.Windows.Forms.SaveFileDialog())
		{
		}
	}
}
