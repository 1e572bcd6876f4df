using SybeVo.Win32.EasyReg;

namespace DeleteHistory {
    /// <summary>
    /// Runs once with no output: deletes the Start menu's launch history, the values under
    /// HKCU\Software\Microsoft\Shell\TaskSwitch. The arguments are ignored.
    /// </summary>
    class Program {
        static void Main(string[] args) {
            RegBranch curTask = new RegBranch(RegBaseKey.CurrentUser, @"Software\Microsoft\Shell\TaskSwitch", RegTreeBuildAccessor.GetInstance());
            curTask.DeleteValues();
        }
    }
}
