/*
 * Holds one window's handle, class name and title text.
 */
using System;

namespace SybeVo.Diagnostics
{
	public class WindowClass
	{
		public IntPtr Handle;
		public string ClassName;
		public string WindowText;

		public WindowClass()
		{
		}
	}
}
