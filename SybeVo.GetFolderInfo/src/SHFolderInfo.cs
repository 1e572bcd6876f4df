using System;
using System.Text;
using System.Runtime.InteropServices;

namespace SybeVo.GetFolderInfo
{
	/// <summary>
	/// The device's special folders, asked of the shell by their CSIDL.
	/// </summary>
	public class SHFolderInfo
	{
		/// <summary>
		/// The CSIDL values. MyDocuments and Windows are the same folders as CSIDL_PERSONAL and
		/// CSIDL_WINDOWS, under the names some callers use.
		/// </summary>
		public enum SpecialFolderType : int
		{
			CSIDL_PERSONAL	= 0x05,
			MyDocuments		= 0x05,
			Startup			= 0x07,
			CSIDL_WINDOWS	= 0x24,
			Windows			= 0x24
		}

		private const int MAX_PATH = 260;

		[DllImport("coredll.dll")]
		private static extern bool SHGetSpecialFolderPath(IntPtr hwnd, StringBuilder path, int csidl, bool create);

		/// <summary>
		/// Returns the folder's full path, or an empty string when the device has no such folder.
		/// The folder is not created.
		/// </summary>
		public static string GetSpecialFolderPath(SpecialFolderType type)
		{
			StringBuilder path = new StringBuilder(MAX_PATH);

			if( ! SHGetSpecialFolderPath(IntPtr.Zero, path, (int)type, false) ){
				return string.Empty;
			}
			return path.ToString();
		}
	}
}
