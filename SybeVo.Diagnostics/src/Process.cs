/*
 * Starts programs on the device through CreateProcess or ShellExecuteEx, and lists top-level
 * windows, all by direct calls into coredll. The CreateProcess path fills a ProcessInfo, can block
 * until the child exits, then closes both returned handles so only the ids stay usable. The
 * ShellExecuteEx path copies the path into an unmanaged UTF-16 buffer that must live until the
 * call returns. EnumerateWindows walks the sibling chain of the active window and packs each
 * parentless window into a WindowClass.
 */
using System;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;

namespace SybeVo.Diagnostics
{
	public class Process
	{
		/// <summary>
		/// Field order mirrors the native structure, since the struct is passed by reference and
		/// read field by field.
		/// </summary>
		public struct SHELLEXECUTEINFO
		{
			public uint cbSize; 
			public uint fMask; 
			public IntPtr hwnd; 
			public IntPtr lpVerb;
			public IntPtr lpFile;
			public IntPtr lpParameters; 
			public IntPtr lpDirectory; 
			public int nShow;
			public IntPtr hInstApp;
			public IntPtr lpIDList; 
			public IntPtr lpClass;
			public IntPtr hkeyClass;
			public uint dwHotKey; 
			public IntPtr hIcon; 
			public IntPtr  hProcess; 
		}

		/// <summary>
		/// Sequential layout lets the native call fill the two handles and two ids in this order.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class ProcessInfo
		{
			public IntPtr hProcess=IntPtr.Zero;
			public IntPtr hThread=IntPtr.Zero;
			public int ProcessId=0;
			public int ThreadId=0;
		}

		#region DllImport
		[DllImport("CoreDll.DLL", EntryPoint = "CreateProcess", SetLastError = true)]
		private extern static bool CreateProcess(String imageName, String cmdLine, IntPtr lpProcessAttributes, IntPtr lpThreadAttributes, int boolInheritHandles, int dwCreationFlags, IntPtr lpEnvironment, IntPtr lpszCurrentDir, byte[] si, ProcessInfo pi);

		[DllImport("CoreDll.dll", EntryPoint = "GetLastError")]
		private static extern int GetLastError();

		[DllImport("CoreDll.dll", EntryPoint = "WaitForSingleObject")]
		private static extern int WaitForSingleObject(IntPtr Handle, int Wait);

		[DllImport("CoreDll.dll", EntryPoint = "CloseHandle")]
		private static extern bool CloseHandle(IntPtr Handle);

		// DLLIMPORTS
		// Memory		
		[DllImport("Coredll.dll")]
		private extern static IntPtr LocalAlloc(int flags,  int size);
		// Memory
		[DllImport("Coredll.dll")]
		private extern static IntPtr LocalFree(IntPtr ptr);

		[DllImport("Coredll.dll", SetLastError=true)]
		private extern static bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

		[DllImport("coredll.dll", EntryPoint = "GetWindowTextW")]
		private static extern IntPtr GetWindowText(
			IntPtr hwnd,
			StringBuilder lpString,
			int nMaxCount );

		[DllImport("coredll.dll")]
		private static extern bool IsWindowVisible( 
			IntPtr hwnd );

		[DllImport("coredll.dll")]
		private static extern IntPtr GetParent( 
			IntPtr hwnd );

		[DllImport("coredll.dll", EntryPoint = "GetClassNameW")]
		private static extern IntPtr GetClassName(  
			IntPtr hwnd,
			StringBuilder sb,
			int nMaxCount );

		[DllImport("coredll.dll")]
		private static extern IntPtr GetActiveWindow();

		private enum GetWindow_Cmd : int
		{
			GW_HWNDFIRST        = 0,
			GW_HWNDLAST         = 1,
			GW_HWNDNEXT         = 2,
			GW_HWNDPREV         = 3,
			GW_OWNER            = 4,
			GW_CHILD            = 5,
			GW_ENABLEDPOPUP     = 6
		}
		[DllImport("coredll.dll")]
		private static extern IntPtr GetWindow( 
			IntPtr hwnd,
			int uCmd );
		#endregion

		private const int SW_SHOW=5;
		private const uint SEE_MASK_INVOKEIDLIST=12; 
		private const int GW_HWNDFIRST = 0;
		private const int GW_HWNDNEXT = 2;

		
        /// <summary>
        /// start a process app
        /// </summary>
        /// <param name="ExeName">The path and name of exe file</param>
        /// <param name="CmdLine">Command line</param>
        /// <param name="pi">Process Infomation</param>
        /// <returns>True if the function succeeds, False if the function fails.</returns>
        public static bool CreateProcess(String ExeName,String CmdLine, ProcessInfo pi, bool wait)
        {
			// Minus one makes the wait unbounded.
			int infinite=-1;
            if ( pi==null )
            {
				// A replacement made here is local, so a caller passing null never sees the ids.
				pi=new ProcessInfo();
            }
            // allocate buffer for startup info
            byte[] siBytes = new byte[128];

			// No handle inheritance, no creation flags, default environment and directory; the
			// 128-byte buffer stands in for the startup info.
			bool ret=CreateProcess(ExeName, CmdLine, IntPtr.Zero, IntPtr.Zero, 0, 0, IntPtr.Zero, IntPtr.Zero, siBytes, pi);
			if (wait)
			{
				WaitForSingleObject(pi.hProcess, infinite);
			}
			// Nothing here uses the handles after the wait, so they are closed; pi keeps the ids.
			if (ret)
			{
				CloseHandle(pi.hThread);
				CloseHandle(pi.hProcess);
			}
			return ret;
        }

		public static bool Start(string filepath)
		{
			// Two bytes per UTF-16 char plus two for the terminator, e.g. "abc" gives 8 bytes.
			int buffLength = filepath.Length * 2 + 2;
			IntPtr ptrbuff = LocalAlloc(64, buffLength);
			// Only the string's bytes are copied, leaving the last two bytes of the buffer for the
			// terminator.
			System.Runtime.InteropServices.Marshal.Copy(System.Text.Encoding.Unicode.GetBytes(filepath), 0, ptrbuff, buffLength-2);
			SHELLEXECUTEINFO shInfo=new SHELLEXECUTEINFO();
			// Fifteen four-byte fields give 60 on a 32-bit platform.
			shInfo.cbSize = System.Convert.ToUInt32(60);
			shInfo.dwHotKey = System.Convert.ToUInt32(0); 
			shInfo.fMask = System.Convert.ToUInt32(0); 
			shInfo.hIcon = System.IntPtr.Zero; 
			shInfo.hInstApp = System.IntPtr.Zero; 
			shInfo.hProcess = System.IntPtr.Zero; 
			shInfo.lpClass = System.IntPtr.Zero; 
			shInfo.lpDirectory = System.IntPtr.Zero; 
			shInfo.lpIDList = System.IntPtr.Zero; 
			shInfo.lpParameters = System.IntPtr.Zero; 
			shInfo.lpVerb = System.IntPtr.Zero; 
			shInfo.nShow = SW_SHOW; 
			shInfo.lpFile=ptrbuff;

			bool ret=ShellExecuteEx(ref shInfo);
			// The buffer is freed only after ShellExecuteEx has returned, because lpFile points
			// into it.
			LocalFree(ptrbuff);
			return ret;
		}

		/// <summary>
		/// Returns at once without waiting for the started program.
		/// </summary>
		public static bool Start(string progPath, string param)
		{
			ProcessInfo pi=new ProcessInfo();
			return CreateProcess(progPath, param, pi, false);
		}

		public static bool Start(string progPath, string param, bool wait)
		{
			ProcessInfo pi=new ProcessInfo();
			return CreateProcess(progPath, param, pi, wait);
		}


		public static WindowClass[] EnumerateWindows(bool isVisible)
		{
			int nChars = 256;
			ArrayList buffer = new ArrayList();
			IntPtr hwnd = IntPtr.Zero;
			WindowClass wnd=null;
			StringBuilder sb=null;
			try{	
				// The active window only serves as an entry into the sibling chain; GW_HWNDFIRST
				// moves to its start.
				hwnd = GetActiveWindow();
				hwnd = GetWindow( hwnd, GW_HWNDFIRST );
				for ( ; hwnd!=IntPtr.Zero; hwnd=GetWindow( hwnd, GW_HWNDNEXT ) )
				{
					IntPtr parent=GetParent(hwnd);
					// Windows with a parent are skipped, so only top-level windows are listed.
					if (parent==IntPtr.Zero)
					{
						// When isVisible is false, hidden windows are listed too.
						if( isVisible==false || (isVisible==true && IsWindowVisible( hwnd )==true) )
						{
							wnd=new WindowClass();
							wnd.Handle=hwnd;
							sb = new StringBuilder( nChars );
							// Names longer than the 256-char capacity come back truncated.
							GetClassName( hwnd, sb, sb.Capacity );
							wnd.ClassName=sb.ToString();

							sb = new StringBuilder( nChars );
							GetWindowText( hwnd, sb, sb.Capacity );
							wnd.WindowText=sb.ToString();

							buffer.Add(wnd);
						}// if
					}// if
				}// for
			}// try
			catch
			{
			}
			// Any exception during the walk ends it, and the windows gathered so far are still
			// returned.
			return (WindowClass[])buffer.ToArray(typeof(WindowClass));
		}// end
	}
}
