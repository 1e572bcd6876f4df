using System;
using System.Drawing;

namespace SybeVo.GetFileInfo
{
	/// <summary>
	/// A file's icon, as the shell shows it.
	/// </summary>
	public class SHFileIcon
	{
		private const int LARGE_SIZE = 32;
		private const int SMALL_SIZE = 16;

		/// <summary>
		/// Returns the icon of the file at path, 16x16 when flags hold SMALLICON, else 32x32.
		/// The file must exist. Its icon is always read from the file itself and has no link
		/// overlay here, so attributes, useFileAttributes and linkOverlay change nothing.
		/// </summary>
		public static Image GetFileIcon(string path, SHFileInfo.FILEATT attributes, SHFileInfo.SHGFI flags, bool useFileAttributes, bool linkOverlay)
		{
			int size = ( (flags & SHFileInfo.SHGFI.SMALLICON) != 0 ) ? SMALL_SIZE : LARGE_SIZE;

			using( Icon icon = Icon.ExtractAssociatedIcon(path) )
			using( Bitmap original = icon.ToBitmap() ){
				return new Bitmap(original, size, size);
			}
		}
	}
}
