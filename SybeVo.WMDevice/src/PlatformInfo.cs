using System;
using System.Text;
using System.Globalization;
using System.Runtime.InteropServices;

namespace SybeVo.WMDevice
{
	/// <summary>
	/// What the device says about itself: its model (OEM info), platform type and edition.
	/// </summary>
	public class PlatformInfo
	{
		/// <summary>
		/// The language edition of the OS. Only the Japanese edition is told apart.
		/// </summary>
		public enum OSEdition
		{
			Other,
			Japanese
		}

		private const uint SPI_GETPLATFORMTYPE = 257;
		private const uint SPI_GETOEMINFO = 258;
		private const int BUFFER_SIZE = 256;

		[DllImport("coredll.dll")]
		private static extern bool SystemParametersInfo(uint uiAction, uint uiParam, StringBuilder pvParam, uint fWinIni);

		/// <summary>
		/// The device model string, e.g. "WS011SH". Never null: empty when the device gives none.
		/// </summary>
		public static string GetOEMInfo()
		{
			return GetSystemParameter(SPI_GETOEMINFO);
		}

		/// <summary>
		/// The platform type, e.g. "PocketPC". Empty when the device gives none.
		/// </summary>
		public static string GetPlatform()
		{
			return GetSystemParameter(SPI_GETPLATFORMTYPE);
		}

		/// <summary>
		/// The edition follows the language of the system's user interface; it is the same on
		/// every platform type, so the platform given is not looked at.
		/// </summary>
		public static OSEdition GetPlatformEdition(string platform)
		{
			if( CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ){
				return OSEdition.Japanese;
			}
			return OSEdition.Other;
		}

		private static string GetSystemParameter(uint action)
		{
			StringBuilder value = new StringBuilder(BUFFER_SIZE);

			if( ! SystemParametersInfo(action, BUFFER_SIZE, value, 0) ){
				return string.Empty;
			}
			return value.ToString();
		}
	}
}
