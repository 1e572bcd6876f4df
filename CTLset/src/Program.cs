using System;
using System.Runtime.InteropServices;

namespace CTLset {
    /// <summary>
    /// Runs once with no output; the arguments are ignored.
    /// </summary>
    class Program {
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern int RegCreateKeyEx(UIntPtr hkey, string lpSubKey,
            uint Reserved, System.Text.StringBuilder lpClass,
            uint dwOptions, uint samDesired,
            IntPtr lpSecurityAttributes,
            ref UIntPtr phkResult, ref uint lpdwDisposition);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern int RegOpenKeyEx(UIntPtr hkey, string lpSubKey,
            uint ulOptions, uint samDesired, ref UIntPtr phkResult);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern int RegSetValueEx(UIntPtr hkey, string lpValueName,
            uint Reserved, uint dwType, byte[] lpData, uint cbData);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern int RegCloseKey(UIntPtr hkey);

        static void Main(string[] args) {
            // Predefined root handle value for HKEY_LOCAL_MACHINE, passed as a UIntPtr.
            const uint HKEY_LOCAL_MACHINE = 0x80000002;
            const int SUCCESS = 0;

            // Create the registry key
            UIntPtr hKeyOut = UIntPtr.Zero;
            uint dwDisp = 0;
            try {

                // The create step only makes sure the key exists; its handle is closed right away
                // and the key is reopened below. The result and disposition are not checked, so a
                // failure here only shows up when the open fails.
                int result = RegCreateKeyEx(
                    new UIntPtr(HKEY_LOCAL_MACHINE),
                    "System\\GDI\\ClearTypeSettings",
                    0, // Reserved, must be 0
                    null, // Class of this key, can be null
                    0, // Backup or restore operation, must be 0
                    0, // Desired access
                    IntPtr.Zero, // Security descriptor
                    ref hKeyOut, // Pass by reference
                    ref dwDisp // Pass by reference, will store whether a new key is crated or the key is existing now.
                    );
            }
            finally {
                // Close the key
                if (hKeyOut != UIntPtr.Zero) RegCloseKey(hKeyOut);
            }

            // Open the registry key
            hKeyOut = UIntPtr.Zero;
            try {

                int result = RegOpenKeyEx(
                    new UIntPtr(HKEY_LOCAL_MACHINE),
                    "System\\GDI\\ClearTypeSettings",
                    0, // Must be zero
                    0, // Desired access
                    ref hKeyOut); // Pass by reference
                // If the key could not be opened, nothing is written and the program exits
                // quietly; no error is reported.
                if (result != SUCCESS) return;


                // Set a value in the registry key
                const int iValue = 0;
                // BitConverter uses the platform byte order, so on a little-endian device the 4
                // bytes match the layout REG_DWORD expects; the int gives exactly 4 bytes.
                byte[] pDataBuffer = BitConverter.GetBytes(iValue);

                RegSetValueEx(hKeyOut, // Handle to a registry key
                    "OffOnRotation", // Value name
                    0, // Must be zero
                    4, // value type is REG_DWORD
                    pDataBuffer, // Buffer containing the data
                    (uint)pDataBuffer.Length); // Buffer size in bytes, not length of the array !
            }

            finally {
                // Runs even on the early return, so an opened handle is always released.
                if (hKeyOut != UIntPtr.Zero) RegCloseKey(hKeyOut);
            }
        }
    }
}
