/*
 * Models a registry key as a Hashtable of child entries keyed by name and linked to a parent
 * branch. The base key, the path and, when none is set locally, the tree accessor all come from
 * the chain of parents. Read, Write, Delete, Exists, DeleteBranches and DeleteValues hand the
 * branch to an IRegTreeAccessible and store the outcome in _enable. Exec chooses one of them from
 * Command, and the overloads that take an entry then walk the children in sorted name order. The
 * Parent setter and Add call each other so that the parent link and the parent's table stay in
 * step.
 */
namespace SybeVo.Win32.EasyReg
{
    using System;
    using System.Collections;
    using System.Text;

    /// <summary>
    /// This class is RegBranch for Win32Registry,
    /// </summary>
    public class RegBranch : Hashtable,IRegBranch
    {
        /// <summary>
        /// レジストリキーを取得設定するインターフェイス
        /// </summary>
        private IRegTreeAccessible _treeAccessor = null;

        /// <summary>
        /// Holds the outcome of the last accessor call, which Enable exposes read-only. It stays
        /// false until one of the operations succeeds.
        /// </summary>
        private bool _enable = false;
        private string _key = "";
        private IRegBranch _parent = null;
        /// <summary>
        /// Only read when the branch has no parent, because the BaseKey getter asks the parent
        /// first.
        /// </summary>
        private RegBaseKey _baseKey = RegBaseKey.None;
        /// <summary>
        /// With the default of Add, Exec writes this key unless Command is changed.
        /// </summary>
        private RegCommandOperation _command = RegCommandOperation.Add;
        /// <summary>
        /// Leaves TreeAccessor null, so every operation returns false until an accessor is set here
        /// or a parent supplies one.
        /// </summary>
        public RegBranch()
        {
        }
        public RegBranch(RegBaseKey baseKey, string key)
        {
            TreeAccessor = RegTreeBuildAccessor.GetInstance();
            BaseKey = baseKey;
            Key = key;
        }
        /// <summary>
        /// 独自にレジストリの読み込みを行う
        /// </summary>
        /// <param name="BaseKey">ベースキー[RegLocalMachine]</param>
        /// <param name="Key">読み込むキー[\]で終わること</param>
        /// <param name="iba"></param>
        public RegBranch(RegBaseKey baseKey, string key, IRegTreeAccessible iba)
        {
            TreeAccessor = iba;
            BaseKey = baseKey;
            Key = key;
        }
        /// <summary>
        /// 親を指定して生成する
        /// </summary>
        /// <param name="parent">親のキー</param>
        /// <param name="key">キー</param>
        public RegBranch(IRegBranch parent, string key)
        {
            // Key must be set before Parent, because the parent's Add stores this branch under its
            // Name, and Name returns Key.
            Key = key;
            Parent = parent;
        }
        /// <summary>
        /// Hashtable Access
        /// </summary>
        public IRegEntry this[object key]
        {
            set
            {
                // Stores straight into the table and, unlike Add, does not set the entry's Parent.
                base[key] = value;
            }
            get
            {
                // Hashtable returns null for a missing name, so this yields null rather than
                // throwing.
                return (IRegEntry)base[key];
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return Key; }
            set { Key = value; }
        }
        /// <summary>
        /// 実行コマンド
        /// </summary>
        public RegCommandOperation Command
        {
            get { return _command; }
            set { _command = value; }
        }
        /// <summary>
        /// 実行されたか
        /// </summary>
        public bool Enable
        {
            get { return _enable; }
        }
        /// <summary>
        /// レジストリキーを取得設定するインターフェイス
        /// </summary>
        public IRegTreeAccessible TreeAccessor
        {
            set
            {
                _treeAccessor = value;
            }
            get
            {
                // An accessor set on this branch wins; otherwise the lookup climbs parent by
                // parent until one has an accessor, or it ends with null at the root.
                if (_treeAccessor == null && Parent != null)
                {
                    return Parent.TreeAccessor;
                }
                else
                {
                    return _treeAccessor;
                }
            }
        }
        public IRegBranch Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                // Clearing only drops the field. Remove calls this after taking the entry out of
                // the table itself.
                if (value == null)
                {
                    _parent = null;
                }
                else
                {
                    // The branch leaves its old parent first. _parent is assigned before Add, so
                    // the new parent's Add sees the link already in place and stores the branch
                    // instead of calling back into this setter.
                    if (Parent != null)
                    {
                        Parent.Remove(this);
                    }
                    _parent = value;
                    Parent.Add(this);
                }
            }
        }
        /// <summary>
        /// キーをModelに読み取る。
        /// </summary>
        /// <returns>読み取ったか</returns>
        public bool Read()
        {
            // Without an accessor anywhere up the chain, the method returns false and leaves
            // _enable unchanged.
            if (TreeAccessor == null)
            {
                return false;
            }
            IRegEntry[] entrys = TreeAccessor.Read(this);
            // An empty result can mean an empty key or a missing one, so Exists decides the
            // outcome and also updates _enable.
            if (entrys.Length < 1)
            {
                this._enable = Exists();
                return Exists();
            }
            else
            {
                // Any returned sub-key or value counts as success.
                this._enable = true;
                return true;
            }
        }
        public bool Read(IRegEntry entry)
        {
            if (Read())
            {
                // Each child reads itself once this key has read. The children's results do not
                // change what this method returns.
                foreach (string key in Keys)
                {
                    this[key].Read(this[key]);
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 自身のキーをWindowsレジストリに書き込む。
        /// </summary>
        /// <returns>書き込んだか</returns>
        public bool Write()
        {
            if (TreeAccessor == null)
            {
                return false;
            }
            // The accessor's result becomes the new Enable value.
            this._enable = TreeAccessor.Write(this);
            return Enable;
        }
        public bool Write(IRegEntry entry)
        {
            if (Write())
            {
                // This key is written first, then each child in sorted order. The loop stops at
                // the first failing child, and children written before it stay written.
                foreach (string key in Keys)
                {
                    if (!this[key].Write(this[key]))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Delete()
        {
            if (TreeAccessor == null)
            {
                return false;
            }
            this._enable = TreeAccessor.Delete(this);
            return Enable;
        }
        /// <summary>
        /// Acts on this key alone. A Command not listed here does nothing and reports success.
        /// </summary>
        public bool Exec()
        {
            switch (Command)
            {
                case RegCommandOperation.Add:
                    return Write();
                case RegCommandOperation.Delete:
                    return Delete();
                case RegCommandOperation.Exists:
                    return Exists();
                case RegCommandOperation.Read:
                    return Read();
                default:
                    return true;
            }
        }
        /// <summary>
        /// Add and Read run this key's Exec first and then each child's Exec in sorted order,
        /// stopping at the first false. Delete and Exists act on this key only.
        /// </summary>
        public bool Exec(IRegEntry entry)
        {
            switch (Command)
            {
                case RegCommandOperation.Add:
                    if (Exec())
                    {
                        foreach (string key in Keys)
                        {
                            if (!this[key].Exec(this[key]))
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case RegCommandOperation.Delete:
                    return Delete();
                case RegCommandOperation.Exists:
                    return Exists();
                case RegCommandOperation.Read:
                    if (Exec())
                    {
                        foreach (string key in Keys)
                        {
                            if (!this[key].Exec(this[key]))
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                default:
                    return true;
            }
        }
        /// <summary>
        /// キーの存在をチェック
        /// </summary>
        /// <returns>キーの存在すか</returns>
        public bool Exists()
        {
            if (TreeAccessor == null)
            {
                return false;
            }
            this._enable = TreeAccessor.Exists(this);
            return Enable;
        }
        public override System.Collections.ICollection Keys
        {
            get
            {
                // Returns a sorted array copy of the names, which gives Exec, Read, Write and
                // Values a stable order. Callers can also remove entries while they loop over it,
                // as Remove(IRegEntry) does. A key that is not a string throws
                // InvalidCastException here.
                ArrayList AL = new ArrayList();
                foreach (string key in base.Keys)
                {
                    AL.Add(key);
                }
                AL.Sort();
                return AL.ToArray();
            }
        }
        public IRegEntry[] Values
        {
            get
            {
                // Children come back in the same sorted order as Keys.
                ArrayList AL = new ArrayList();
                foreach (string key in this.Keys)
                {
                    AL.Add(this[key]);
                }
                return (IRegEntry[])AL.ToArray(typeof(IRegEntry));
            }
        }
        public RegBaseKey BaseKey
        {
            get
            {
                // A child always reports its root's base key and ignores its own _baseKey.
                if (Parent != null)
                {
                    return Parent.BaseKey;
                }
                else
                {
                    return _baseKey;
                }
            }
            set
            {
                _baseKey = value;
            }
        }
        /// <summary>
        /// フルパス
        /// </summary>
        public string FullPath
        {
            get
            {
                StringBuilder SB = new StringBuilder();
                // For example, a LocalMachine root with Key "SOFTWARE" and a child "Foo" gives
                // "[HKEY_LOCAL_MACHINE\SOFTWARE\Foo]". A root with an empty key gives
                // "[HKEY_LOCAL_MACHINE]". A BaseKey of None throws ArgumentException.
                SB.Append("[" + RegBaseKeyFactory.MakeRegKey(BaseKey));
                if (!Path.Equals(string.Empty))
                {
                    SB.Append("\\" + Path);
                }

                return SB.ToString() + "]";
            }
        }
        /// <summary>
        /// キー
        /// </summary>
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        /// <summary>
        /// パス
        /// </summary>
        public string Path
        {
            get
            {
                // At the root the path is just the branch's own key, which may be empty.
                if (Parent == null)
                {
                    if (!Key.Equals(string.Empty))
                    {
                        return Key;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    // The parent's Key is tested, not its Path, so a child of a parent with an
                    // empty key gets no leading backslash. For example, root "" then "SOFTWARE"
                    // then "Foo" gives "SOFTWARE" and then "SOFTWARE\Foo".
                    if (!Parent.Key.Equals(string.Empty))
                    {
                        return Parent.Path + "\\" + Key;
                    }
                    else
                    {
                        return Key;
                    }
                }
            }

        }
        public IRegEntry Add(IRegEntry entry)
        {
            // A same-named entry is removed and detached first. That stops base.Add from throwing
            // on a duplicate key, and the new entry replaces the old one. If the entry is already
            // stored here, it is detached and then linked again through this same path.
            if (ContainsKey(entry.Name))
            {
                Remove(entry.Name);
            }
            // An entry of another branch, or an orphan, is linked through its Parent setter, which
            // leaves the old branch and calls Add again; that second call stores it below.
            if (entry.Parent != this)
            {
                entry.Parent = this;
            }
            else
            {
                base.Add(entry.Name, entry);
            }
            // Returns the entry that was passed in.
            return entry;
        }
        public void Remove(string entryName)
        {
            if (!ContainsKey(entryName))
            {
                return;
            }
            // The child's Parent is cleared before the name is dropped from the table.
            IRegEntry entry = this[entryName];
            entry.Parent = null;
            base.Remove(entryName);

        }
        public void Remove(IRegEntry entry)
        {
            // Finds the entry by Equals against the stored values, then searches the sorted key
            // snapshot for the name that holds it.
            if (!ContainsValue(entry))
            {
                return;
            }
            foreach (string key in Keys)
            {
                if (entry.Equals(this[key]))
                {
                    entry.Parent = null;
                    base.Remove(key);
                    return;
                }
            }
        }
        public void Copy(IRegEntry entry)
        {
            // Acts only when the runtime type is exactly RegBranch, so subclasses and value
            // entries are ignored.
            if (entry.GetType().Equals(typeof(RegBranch)))
            {
                Copy((IRegBranch)entry);
            }
        }
        public void Copy(IRegBranch entry)
        {
            // Copies from this branch into the argument: Command and Key only, not children or
            // base key.
            entry.Command = Command;
            entry.Key = Key;
        }
        /// <summary>
        /// 渡された値のキーが存在するか
        /// </summary>
        /// <param name="entry">比較する子孫を持たないエントリ</param>
        public bool Contains(IRegEntry entry)
        {
            // Matches by name only, so a different object with the same name counts as contained.
            return ContainsKey(entry.Name);
        }
        /// <summary>
        /// 分岐を削除
        /// </summary>
        /// <returns></returns>
        public bool DeleteBranches()
        {
            if (TreeAccessor == null)
            {
                return false;
            }
            // Same pattern as Delete, but the accessor's DeleteBranches is called.
            this._enable = TreeAccessor.DeleteBranches(this);
            return Enable;
        }
        /// <summary>
        /// 値を削除
        /// </summary>
        /// <returns></returns>
        public bool DeleteValues()
        {
            if (TreeAccessor == null)
            {
                return false;
            }
            // Same pattern as Delete, but the accessor's DeleteValues is called.
            this._enable = TreeAccessor.DeleteValues(this);
            return Enable;
        }
    }
}
