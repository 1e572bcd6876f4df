/*
 * Sends branch and value operations to a RegFileFacade, as the file tree accessor does, but its
 * Read builds the model. Each sub-key and value read from a branch is attached to that branch
 * through its Parent and then checked with Exists. When RegBranch.Read runs with this accessor,
 * the branch therefore fills with its children. DeleteBranches and DeleteValues use the
 * RegTreeFacade instance instead of the file facade.
 */
namespace SybeVo.Win32.EasyReg
{
    public class RegFileTreeBuildAccessor : IRegTreeAccessible
    {
        private RegFileFacade Facade;
        public RegFileTreeBuildAccessor(RegFileFacade facade)
        {
            this.Facade = facade;
        }
        public IRegEntry[] Read(IRegBranch entry)
        {
            IRegEntry[] subKeys = Facade.ReadSubKey(entry);
            IRegEntry[] values = Facade.ReadValue(entry);

            // Sub-keys come first and values follow in one array, e.g. 1 sub-key and 2 values give
            // values at indices 1 and 2.
            IRegEntry[] result = new IRegEntry[subKeys.Length + values.Length];
            for (int i = 0; i < subKeys.Length; i++)
            {
                result[i] = subKeys[i];
            }
            for (int i = 0; i < values.Length; i++)
            {
                result[i + subKeys.Length] = values[i];
            }
            for (int i = 0; i < result.Length; i++)
            {
                // For a RegBranch child, the Parent setter calls the branch's Add, which replaces
                // any entry with the same name. Exists then refreshes the child's own state, and
                // its result is not used here.
                result[i].Parent = entry;
                result[i].Exists();
            }
            return result;
        }
        public bool Write(IRegBranch entry)
        {
            return Facade.Write(entry);
        }

        public bool Delete(IRegBranch entry)
        {
            return Facade.Delete(entry);
        }
        /// <summary>
        /// 分岐を削除
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public virtual bool DeleteBranches(IRegBranch entry)
        {
            // This goes to the RegTreeFacade instance, not the file facade passed to the
            // constructor.
            IRegFacade facade = RegTreeFacade.GetInstance();
            return facade.DeleteBranches(entry);
        }
        /// <summary>
        /// 値を削除
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public virtual bool DeleteValues(IRegBranch entry)
        {
            IRegFacade facade = RegTreeFacade.GetInstance();
            return facade.DeleteValues(entry);
        }

        public bool Exists(IRegBranch entry)
        {
            return Facade.Exists(entry);
        }

        public object Read(IRegValue entry)
        {
            return Facade.Read(entry);
        }

        public bool Write(IRegValue entry)
        {
            return Facade.Write(entry);
        }

        public bool Delete(IRegValue entry)
        {
            return Facade.Delete(entry);
        }

        public bool Exists(IRegValue entry)
        {
            return Facade.Exists(entry);
        }
    }
}
