using System;

namespace SybeVo.GetFileInfo
{
	/// <summary>
	/// The shell's SHGetFileInfo values that SHFileIcon takes.
	/// </summary>
	public class SHFileInfo
	{
		[Flags]
		public enum SHGFI : uint
		{
			LARGEICON	= 0x000,
			SMALLICON	= 0x001,
			ICON		= 0x100
		}

		public enum FILEATT : uint
		{
			NORMAL		= 0x80
		}
	}
}
