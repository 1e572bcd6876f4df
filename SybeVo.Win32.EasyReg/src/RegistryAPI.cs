/*
 * Declares the registry functions of coredll.dll for platform invoke, along with the root key
 * handles and access masks passed to them, plus helpers around them. GetRegHandle and
 * MakeRegHandle map a branch's base key to a root handle and open or create the branch's path,
 * returning UIntPtr.Zero instead of failing. The handle they return stays open until the caller
 * passes it to RegCloseKey. The two ValueConvert methods turn a value's object form into the byte
 * layout RegSetValueEx takes, and turn bytes read with RegQueryValueEx back into an object.
 * GetValueKind and GetValueConverter pick the kind or converter for either side.
 */
using System;
using Microsoft.Win32;

namespace SybeVo.Win32.EasyReg {
public class RegistryAPI {
        /// <summary>
        /// Access flags for the samDesired argument. Read is QueryValue|EnumerateSubKeys (0x1|0x8),
        /// Write is SetValue|CreateSubKey (0x2|0x4), and All is the OR of the six single flags.
        /// </summary>
        public enum KeyAccess : uint {
            None            = 0,
            QueryValue      = 0x0001,
            SetValue        = 0x0002,
            CreateSubKey    = 0x0004,
            EnumerateSubKeys= 0x0008,
            Notify          = 0x0010,
            CreateLink      = 0x0020,
            All             = 0x003f,
            Read            = 0x0009,
            Write           = 0x0006
        }
        /// <summary>
        /// Status the registry functions return on success; the helpers treat any other return as
        /// failure.
        /// </summary>
        public const int ERROR_SUCCESS = 0;

        /// <summary>
        /// Root handles passed as hkey; GetRegHandle(RegBaseKey) picks one of them.
        /// </summary>
        public static UIntPtr HKCR = new UIntPtr(0x80000000),
                              HKCU = new UIntPtr(0x80000001),
                              HKLM = new UIntPtr(0x80000002),
                              HKU  = new UIntPtr(0x80000003);

        /// <summary>
        /// Each function returns a status code; SetLastError lets Marshal.GetLastWin32Error be read
        /// after a call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError=true)]
        public static extern int RegCreateKeyEx(UIntPtr hkey, string lpSubKey, uint Reserved, System.Text.StringBuilder lpClass, uint dwOptions, KeyAccess samDesired, UIntPtr lpSecurityAttributes, ref UIntPtr phkResult, ref uint lpdwDisposition);
        [System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError=true)]
        public static extern int RegOpenKeyEx(UIntPtr hkey, string lpSubKey, uint ulOptions, KeyAccess samDesired, ref UIntPtr phkResult);
        [System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError=true)]
        public static extern int RegDeleteKey(UIntPtr hkey, string pszSubKey);
        [System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError=true)]
        public static extern int RegCloseKey(UIntPtr hkey);
        /// <summary>
        /// lpcName gives the size of lpName on input and receives the name length.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError=true)]
        public static extern int RegEnumKeyEx(UIntPtr hkey, int dwIndex, System.Text.StringBuilder lpName, ref int lpcName, UIntPtr lpReserved, UIntPtr lpClass, UIntPtr lpcClass, UIntPtr lpftLastwriteTime);    
        [System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError=true)]
        public static extern int RegEnumValue(UIntPtr hkey, int dwIndex, System.Text.StringBuilder lpValueName, ref int lpcValueName, UIntPtr lpReserved, UIntPtr lpType, UIntPtr lpData, UIntPtr lpcbData);    
        /// <summary>
        /// With lpData null and lpcbData zero, only the type and needed size are returned;
        /// GetValueKind calls it that way.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError=true)]
        public static extern int RegQueryValueEx( UIntPtr hkey, string lpValueName, UIntPtr lpReserved, ref RegistryValueKind lpType, byte[] lpData, ref uint lpcbData );
        [System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError=true)]
        public static extern int RegSetValueEx(UIntPtr hkey, string lpValueName, UIntPtr lpReserved, RegistryValueKind lpType, byte[] lpData, uint lpcbData);
        [System.Runtime.InteropServices.DllImport("coredll.dll", SetLastError=true)]
        public static extern int RegDeleteValue(UIntPtr hkey, string pszValueName);



        /// <summary>
        /// None throws ArgumentException, and any value not listed falls back to HKLM.
        /// </summary>
        public static UIntPtr GetRegHandle(RegBaseKey regbasekey) {
            switch (regbasekey) {
            case RegBaseKey.None         : throw new System.ArgumentException("RegBaseKey not found.");
            case RegBaseKey.ClassesRoot  : return RegistryAPI.HKCR;
            case RegBaseKey.CurrentUser  : return RegistryAPI.HKCU;
            case RegBaseKey.LocalMachine : return RegistryAPI.HKLM;
            case RegBaseKey.Users        : return RegistryAPI.HKU;
            default                      : return RegistryAPI.HKLM;
            }
        }

        /// <summary>
        /// Opens the existing key at entry.Path under the base root. A failing status, or an
        /// exception from the call such as a missing library, gives UIntPtr.Zero. Callers must test
        /// for it and close a nonzero handle.
        /// </summary>
        public static UIntPtr GetRegHandle(IRegBranch entry, KeyAccess access) {
            UIntPtr    regBase = GetRegHandle(entry.BaseKey);
            UIntPtr    handle  = UIntPtr.Zero;
            int        retVal;

            try {
                retVal = RegistryAPI.RegOpenKeyEx(regBase, entry.Path, 0, access, ref handle);
                if (RegistryAPI.ERROR_SUCCESS.Equals(retVal)) {
                    return handle;
                } else {
                    return UIntPtr.Zero;
                }
            } catch {
                return UIntPtr.Zero;
            }
        }

        /// <summary>
        /// Like GetRegHandle, but RegCreateKeyEx creates the key when it does not exist; the
        /// disposition saying which happened is not used.
        /// </summary>
        public static UIntPtr MakeRegHandle(IRegBranch entry, KeyAccess access) {
            UIntPtr    regBase = GetRegHandle(entry.BaseKey);
            UIntPtr    handle  = UIntPtr.Zero;
            int        retVal;
            uint       disposition = 0;

            try {
                retVal = RegistryAPI.RegCreateKeyEx(regBase, entry.Path, 0, null, 0, access, UIntPtr.Zero, ref handle, ref disposition);
                if (RegistryAPI.ERROR_SUCCESS.Equals(retVal)) {
                    return handle;
                } else {
                    return UIntPtr.Zero;
                }
            } catch {
                return UIntPtr.Zero;
            }
        }
        
        /// <summary>
        /// Returns Unknown when the value is missing or the call fails.
        /// </summary>
        public static RegistryValueKind GetValueKind(UIntPtr hkey, string valueName) {
            RegistryValueKind regType = RegistryValueKind.Unknown;
            uint dataSize = 0;

            try {
                return (RegistryAPI.RegQueryValueEx(hkey, valueName, UIntPtr.Zero, ref regType, null, ref dataSize) == RegistryAPI.ERROR_SUCCESS)
                       ? regType
                       : RegistryValueKind.Unknown;
            } catch {
                return RegistryValueKind.Unknown;
            }
        }


        /// <summary>
        /// Picks the kind from the runtime type name. Both short and int map to DWord; any other
        /// type, including uint and long, gives Unknown.
        /// </summary>
        public static RegistryValueKind GetValueKind(object value) {
            switch (value.GetType().ToString()) {
                case "System.String"  :
                    return RegistryValueKind.String;
                case "System.String[]":
                    return RegistryValueKind.MultiString;
                case "System.Byte[]"  :
                    return RegistryValueKind.Binary;
                case "System.Int16"   :
                    return RegistryValueKind.DWord;
                case "System.Int32"   :
                    return RegistryValueKind.DWord;
            }
            return RegistryValueKind.Unknown;
        }

        /// <summary>
        /// String data gets a terminating null, so "ab" becomes 61 00 62 00 00 00. A string list
        /// ends each item with a null and adds one more, so {"a","b"} becomes "a\0b\0\0" in UTF-16.
        /// DWord data is four bytes in machine byte order.
        /// </summary>
        public static byte[] ValueConvert(RegistryValueKind type, IRegValue entry) {
            switch (type) {
            case RegistryValueKind.String:
                return System.Text.Encoding.Unicode.GetBytes((string)entry.RegValue + '\0');
            case RegistryValueKind.MultiString:
                System.Text.StringBuilder s = new System.Text.StringBuilder();
                foreach (string v in (string[])entry.RegValue) {
                    s.Append(v + '\0');
                }
				s.Append('\0');
            return System.Text.Encoding.Unicode.GetBytes(s.ToString());
            case RegistryValueKind.Binary:
                return (byte[])entry.RegValue;
            case RegistryValueKind.DWord:
                if (entry.Value is uint) {
                    return System.BitConverter.GetBytes((uint)entry.RegValue);
                } else {
                    return System.BitConverter.GetBytes(System.Convert.ToInt32(entry.RegValue));
                }
            default:
                throw new System.ArgumentException("value is not a supported type");
            }
        }

        /// <summary>
        /// Reverses the other ValueConvert: DWord reads the first four bytes, and String and
        /// ExpandString stop at the first null. Kinds not listed give null.
        /// </summary>
        public static Object ValueConvert(RegistryValueKind type, byte[] value) {
            switch (type) {
            case RegistryValueKind.Binary     : return value;
            case RegistryValueKind.DWord      : return System.BitConverter.ToInt32(value, 0);
            case RegistryValueKind.String     :
            case RegistryValueKind.ExpandString    :
                string text = System.Text.Encoding.Unicode.GetString(value, 0, value.Length);
                // The text is cut at the first null; data without one is the text itself.
                return text.IndexOf('\0') < 0 ? text : text.Substring(0, text.IndexOf('\0'));
            case RegistryValueKind.MultiString:
                string list = System.Text.Encoding.Unicode.GetString(value, 0, value.Length);
                // The list ends at the first double null. Data that lacks it, such as an empty list
                // written as a single null, gets it here.
                list += "\0\0";
                // For "a\0b\0\0" the cut leaves "a\0b", which splits into a and b; an empty result
                // becomes an empty array rather than one empty string.
                list = list.Substring(0, list.IndexOf("\0\0"));
                return list.Length == 0 ? new string[0] : list.Split(new char[] { '\0' });
            default: break;
            }
            return null;
        }

        /// <summary>
        /// ExpandString shares the plain string converter, and every kind not listed gets
        /// ObjectConverter.
        /// </summary>
        public static IValueConvertable GetValueConverter(RegistryValueKind type) {
            if (type.Equals(RegistryValueKind.String)
            ||  type.Equals(RegistryValueKind.ExpandString)) {
                return StringConverter.GetInstance();
            } else if (type.Equals(RegistryValueKind.MultiString)) {
                return MultiStringConverter.GetInstance();
            } else if (type.Equals(RegistryValueKind.DWord)) {
                return DwordConverter.GetInstance();
            } else if (type.Equals(RegistryValueKind.Binary)) {
                return BytesConverter.GetInstance();
            }
            return ObjectConverter.GetInstance();
        }

}
}
