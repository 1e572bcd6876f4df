/*
 * Serves as a tree accessor that forwards every branch and value operation to one IRegFacade, held
 * in a virtual property. All members are virtual, so a subclass can change any step. Read merges
 * sub-keys and values and then calls Copy from each read entry into the held entry of the same
 * name, as the file accessor does. Writing a value can turn into a delete when the value is empty
 * and the entry asks for that.
 */
namespace SybeVo.Win32.EasyReg
{
    using System;
    public class RegTreeInFacadeAccessor : IRegTreeAccessible
    {
        private IRegFacade _facade;
        /// <summary>
        /// 操作するレジストリにアクセスするファサード
        /// </summary>
        public virtual IRegFacade Facade
        {
            get { return _facade; }
            set { _facade = value; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="facade">操作するレジストリにアクセスするファサード</param>
        public RegTreeInFacadeAccessor(IRegFacade facade)
        {
            // The assignment goes through the virtual property, so a subclass's setter override
            // already runs inside this constructor.
            this.Facade = facade;
        }
        /// <summary>
        /// レジストリキーからツリー構造体配列を取得する
        /// </summary>
        /// <param name="entry">レジストリキー</param>
        /// <returns>ツリー構造体配列</returns>
        public virtual IRegEntry[] Read(IRegBranch entry)
        {
            IRegEntry[] subKeys = Facade.ReadSubKey(entry);
            IRegEntry[] values = Facade.ReadValue(entry);

            // Sub-keys fill the first slots and values follow, e.g. 3 sub-keys and 1 value put the
            // value at index 3.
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
                // Held entries are matched by name, and the branch's indexer fetches the one to
                // update.
                if (entry.Contains(result[i]))
                {
                    EntryInResult.Copy((IRegEntry)entry[result[i].Name]);
                }
            }
            return result;
        }

        /// <summary>
        /// ツリー構造体配列にあるレジストリキーをWindwsレジストリに設定する
        /// </summary>
        /// <param name="entry">レジストリキー</param>
        /// <returns>成功フラグ</returns>
        public virtual bool Write(IRegBranch entry)
        {
            return Facade.Write(entry);
        }

        /// <summary>
        /// ツリー構造体配列にあるレジストリキーをWindwsレジストリから削除する
        /// </summary>
        /// <param name="entry">レジストリキー</param>
        /// <returns>成功フラグ</returns>
        public virtual bool Delete(IRegBranch entry)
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
            // Unlike the file-based accessors, branch and value clearing go to this same Facade.
            return Facade.DeleteBranches(entry);
        }
        /// <summary>
        /// 値を削除
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public virtual bool DeleteValues(IRegBranch entry)
        {
            return Facade.DeleteValues(entry);
        }

        /// <summary>
		/// レジストリキーが存在するかを調べる
		/// </summary>
		/// <param name="entry">レジストリキー</param>
		/// <returns>成功フラグ</returns>
        public virtual bool Exists(IRegBranch entry)
        {
            return Facade.Exists(entry);
        }
        /// <summary>
        /// 値を取得
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public virtual object Read(IRegValue entry)
        {
            return Facade.Read(entry);
        }
        /// <summary>
        /// 値を設定
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public virtual bool Write(IRegValue entry)
        {
            // EmptyDelete is checked first, so the converter is only asked when deletion of empty
            // values is enabled. If both hold, the value is removed from the registry and the
            // delete's result is returned.
            if (entry.EmptyDelete && entry.ValueConverter.EmptyEquals(entry.Value))
            {
                return Facade.Delete(entry);
            }
            else
            {
                // Otherwise the value is written as it is, including an empty value when
                // EmptyDelete is off.
                return Facade.Write(entry);
            }
        }
        /// <summary>
        /// 値を削除
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public virtual bool Delete(IRegValue entry)
        {
            // Deleting a value goes straight to the facade, whatever EmptyDelete is.
            return Facade.Delete(entry);
        }
        /// <summary>
        /// 値が存在するかを調べる
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public virtual bool Exists(IRegValue entry)
        {
            return Facade.Exists(entry);
        }
    }
}
