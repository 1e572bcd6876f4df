using System;
using System.Runtime.InteropServices;

namespace SybeVo.WMDevice
{
	/// <summary>
	/// The device's hardware: soft reset and memory.
	/// </summary>
	public class HWCtrl
	{
		/// <summary>
		/// The Win32 MEMORYSTATUS, filled by GlobalMemoryStatus. Sizes are in bytes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct MEMORYSTATUS
		{
			internal uint dwLength;
			internal uint dwMemoryLoad;
			internal uint dwTotalPhys;
			internal uint dwAvailPhys;
			internal uint dwTotalPageFile;
			internal uint dwAvailPageFile;
			internal uint dwTotalVirtual;
			internal uint dwAvailVirtual;

			/// <summary>Free physical memory in bytes.</summary>
			public uint AvailPhys {
				get { return dwAvailPhys; }
			}
		}

		private const uint IOCTL_HAL_REBOOT = 0x0101003C;

		[DllImport("coredll.dll")]
		private static extern bool KernelIoControl(uint dwIoControlCode, IntPtr lpInBuf, uint nInBufSize, IntPtr lpOutBuf, uint nOutBufSize, ref uint lpBytesReturned);

		[DllImport("coredll.dll")]
		private static extern void GlobalMemoryStatus(ref MEMORYSTATUS lpBuffer);

		/// <summary>
		/// Restarts the device. Returns false when the device refused.
		/// </summary>
		public static bool SoftwareReset()
		{
			uint bytesReturned = 0;
			return KernelIoControl(IOCTL_HAL_REBOOT, IntPtr.Zero, 0, IntPtr.Zero, 0, ref bytesReturned);
		}

		public static MEMORYSTATUS GetMemory()
		{
			MEMORYSTATUS status = new MEMORYSTATUS();
			status.dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUS));
			GlobalMemoryStatus(ref status);
			return status;
		}
	}
}
