/*
 * Turns a RegBaseKey value into the name of a Windows registry root hive. RegBranch uses it to
 * build the bracketed FullPath of a key.
 */
namespace SybeVo.Win32.EasyReg
{
    using System;

    public class RegBaseKeyFactory
    {
        public static string MakeRegKey(RegBaseKey regbasekey)
        {
            switch (regbasekey)
            {
                // None throws, while any value not listed here falls back to the local machine
                // hive.
                case RegBaseKey.None: throw new ArgumentException("RegBaseKey not found.");
                case RegBaseKey.ClassesRoot: return "HKEY_CLASSES_ROOT";
                case RegBaseKey.CurrentUser: return "HKEY_CURRENT_USER";
                case RegBaseKey.LocalMachine: return "HKEY_LOCAL_MACHINE";
                case RegBaseKey.Users: return "HKEY_USERS";
                default: return "HKEY_LOCAL_MACHINE";
            }
        }
    }

}
