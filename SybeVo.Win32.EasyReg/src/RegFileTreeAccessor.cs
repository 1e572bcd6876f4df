/*
 * Serves as a tree accessor that sends branch and value operations to the RegFileFacade given at
 * construction. DeleteBranches and DeleteValues are the exceptions: they use the facade from
 * RegTreeFacade.GetInstance(). Read gathers a branch's sub-keys and values into one array. For
 * each name the branch already holds, Read calls Copy on the read entry with the held one. The
 * read entries are returned without being attached to the branch.
 */
namespace SybeVo.Win32.EasyReg
{
    using System;
    public class RegFileTreeAccessor : IRegTreeAccessible
    {
        RegFileFacade Facade;
        public RegFileTreeAccessor(RegFileFacade facade)
        {
            this.Facade = facade;
        }
        public IRegEntry[] Read(IRegBranch entry)
        {
            IRegEntry[] subKeys = Facade.ReadSubKey(entry);
            IRegEntry[] values = Facade.ReadValue(entry);
            // Sub-keys fill the first slots and values follow. For example, 2 sub-keys and 3
            // values make 5 slots, with the values at indices 2 to 4.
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
                IRegEntry EntryInResult = result[i];
                // The match is by name. For a RegBranch, Copy pushes the read entry's Command and
                // Key into the entry the branch already holds.
                if (entry.Contains(EntryInResult))
                {
                    EntryInResult.Copy((IRegEntry)entry[result[i].Name]);
                }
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
            // This uses the RegTreeFacade instance, not the file facade held in Facade.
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
            // Like DeleteBranches, this goes to the RegTreeFacade instance rather than the file
            // facade.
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
