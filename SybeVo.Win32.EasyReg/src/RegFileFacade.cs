/*
 * Keeps registry branches and values in memory as a sorted, string-keyed table and converts them
 * to and from .reg file text. A branch entry is keyed by its bracketed path. A value entry is
 * keyed by that path, a space and the value name, with "@" for the default value. The child
 * lookups and deletions find entries by matching these key shapes with regular expressions. Read
 * parses the header, joined continuation lines, bracketed key lines and name=value lines into the
 * table. To write a file, call Open with a StreamWriter, then Write entries, then Close, which
 * writes ToString's text and closes the writer.
 */
namespace SybeVo.Win32.EasyReg {
public class RegFileFacade : System.Collections.Hashtable, IRegFacade {
        /// <summary>
        /// Set only by Open(StreamWriter); Close writes to it when it is not null.
        /// </summary>
        private System.IO.StreamWriter sw;

        /// <summary>
        /// Table entry holding a value name ("@" for default values and for branch entries), its
        /// data, and whether the .reg text adds or deletes it.
        /// </summary>
        private class InternalValue {
            private string _name = "";
            public object Value;
            public RegCommandOperation Command = RegCommandOperation.Add;

            public InternalValue(string name, object value, RegCommandOperation command) {
                Name  = name;
                Value = value;
                Command = command;
            }

            public string Name {
                get {
                    return _name;
                }
                set {
                    // Null or empty names become "@", the .reg spelling of a default value, so
                    // later name tests only need to check for "@".
                    if (value == null || value.Equals(string.Empty)) {
                        _name = "@";
                    } else {
                        _name = value;
                    }
                }
            }
        }

        /// <summary>
        /// Only the major number matters: HeaderToString writes the version 5 header for major 5
        /// and REGEDIT4 otherwise. Read replaces it from the file header, and a null set is
        /// ignored.
        /// </summary>
        private System.Version _version = new System.Version(4, 0);
        public  System.Version Version {
            get {
                return _version;
            }
            set {
                if (value == null) return;
                _version = value;
            }
        }

        /// <summary>
        /// Replaces an existing entry instead of throwing as Hashtable.Add does on a duplicate key,
        /// so storing the same key again keeps the latest entry.
        /// </summary>
        public override void Add(object key, object value) {
            if (ContainsKey(key)) Remove(key);
            base.Add(key, value);
        }


        public RegFileFacade() : base() {
        }

        /// <summary>
        /// Only keeps the writer; nothing is written until Close.
        /// </summary>
        public RegFileFacade(System.IO.StreamWriter stream) {
            Open(stream);
        }

        public RegFileFacade(System.IO.StreamReader stream) {
            Open(stream);
        }


        public void Open(System.IO.StreamWriter stream) {
            sw = stream;
        }
        /// <summary>
        /// The stream is closed even when Read throws, for instance on a missing header.
        /// </summary>
        public void Open(System.IO.StreamReader stream) {
            try {
                Read(stream);
            } finally {
                stream.Close();
            }
        }

        /// <summary>
        /// Writes the text built by ToString and closes the writer; without a writer from Open it
        /// does nothing.
        /// </summary>
        public void Close() {
            if (sw != null) {
                sw.Write(ToString());
                sw.Close();
            }
        }



        //Registory entry value operation
        public bool Write(IRegBranch entry) {
            // A branch is stored as an empty default-named entry under its bracketed path.
            // ToString recognises it by the key shape and writes only the header line. Returns
            // false if Add throws, such as for a null key.
            if (ContainsKey(MakeArrayKey(entry))) Remove(MakeArrayKey(entry));
            try {
                Add(MakeArrayKey(entry), new InternalValue("", "", RegCommandOperation.Add));
            } catch {
                return false;
            }

            return true;
        }
        /// <summary>
        /// The key is the parent branch key, a space and the value name, so the entry sorts after
        /// its branch header.
        /// </summary>
        public bool Write(IRegValue entry) {
            if (ContainsKey(MakeArrayKey(entry)))Remove(MakeArrayKey(entry));
            try {
                Add(MakeArrayKey(entry),new InternalValue(entry.Name, entry.RegValue, RegCommandOperation.Add));
            } catch {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds one RegBranch per immediate child key, with only Name set to the child's last
        /// path segment.
        /// </summary>
        public IRegEntry[] ReadSubKey(IRegBranch entry) {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            string[] list_key = GetChildBranch(MakeArrayKey(entry));
            foreach (string child in list_key) {
                RegBranch rb = new RegBranch();
                rb.Name = child;

                list.Add(rb);
            }
            return (IRegEntry[])list.ToArray(typeof(IRegEntry));
        }
        /// <summary>
        /// "@" is turned back into an empty name, and a converter is chosen from the stored value's
        /// runtime type.
        /// </summary>
        public IRegEntry[] ReadValue(IRegBranch entry) {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            RegistryValue rv;

            InternalValue[] list_key = GetChildValue(MakeArrayKey(entry));
            foreach (InternalValue child in list_key) {
                rv = new RegistryValue();

                if (child.Name.Equals("@")) {
                    rv.Name = "";
                } else {
                    rv.Name = child.Name;
                }
                rv.ValueConverter = ValueConverter.GetConverter(child.Value);
                rv.RegValue       = child.Value;

                list.Add(rv);
            }

            return (IRegEntry[])list.ToArray(typeof(IRegEntry));
        }
        /// <summary>
        /// Returns null when no entry has this key, because reading Value from the missing entry
        /// throws inside the try.
        /// </summary>
        public object Read(IRegValue entry) {
            try {
                return ((InternalValue)this[MakeArrayKey(entry)]).Value;
            } catch {
                return null;
            }
        }

        public bool Exists(IRegBranch entry) {
            if (ContainsKey(MakeArrayKey(entry))) return true;
            return false;
        }
        public bool Exists(IRegValue entry) {
            if (ContainsKey(MakeArrayKey(entry))) return true;
            return false;
        }
        /// <summary>
        /// Removes the branch's own values and then its header entry; entries of sub-branches stay,
        /// and DeleteBranches removes those. Returns true in every case.
        /// </summary>
        public bool Delete(IRegBranch entry) {
            InternalValue[] list = GetChildValue(MakeArrayKey(entry));
            foreach (InternalValue iv in list) {
                Remove(MakeArrayKey(entry.FullPath, iv.Name));
            }

            if (Exists(entry))Remove(MakeArrayKey(entry));

            return true;
        }
        /// <summary>
        /// Returns true whether or not the value existed.
        /// </summary>
        public bool Delete(IRegValue entry) {
            if (Exists(entry)) {
                Remove(MakeArrayKey(entry));
                return true;
            }
            return true;
        }

        /// <summary>
        /// Removes every entry below the branch at any depth, but keeps the branch's own header and
        /// values.
        /// </summary>
        public bool DeleteBranches(IRegBranch entry) {
            string[] list = GetChildBranchPath(MakeArrayKey(entry));
            try {
                foreach (string s in list) {
                    Remove(s);
                }
            } catch {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Removes only the values directly under this branch, not those of its sub-branches.
        /// </summary>
        public bool DeleteValues(IRegBranch entry) {
            string[] list = GetChildValuePath(MakeArrayKey(entry));
            try {
                foreach (string s in list) {
                    Remove(s);
                }
            } catch {
                return false;
            }
            return true;
        }



        // private

        private string[] GetChildBranch(string key) {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            // Drops the closing "]" so the pattern can add one path segment and the bracket back.
            // For "[HKEY_CURRENT_USER\Software]" it matches "[HKEY_CURRENT_USER\Software\Foo]" and
            // yields Foo. It does not match "[HKEY_CURRENT_USER\Software\Foo\Bar]", because the
            // segment may not hold a backslash, and it does not match value keys, which do not end
            // in "]".
            string key_tmp = key.Substring(0, key.Length - 1);

            foreach (string test in this.Keys) {
                System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(
                    test,
                    System.Text.RegularExpressions.Regex.Escape(key_tmp) + @"\\([^\\]+)]$"
                );
                if (m.Success) {
                    list.Add(m.Groups[1].ToString());
                }
            }

            return (string[])list.ToArray(typeof(string));
        }
        private string[] GetChildBranchPath(string key) {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            // The closing "]" is dropped so that keys continuing the path with a backslash match,
            // while the branch's own key and values, which continue with "]", do not.
            string key_tmp = key.Substring(0, key.Length - 1);

            // Every key below this one, at any depth, and the values of each of them.
            foreach (string test in this.Keys) {
                System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(
                    test,
                    System.Text.RegularExpressions.Regex.Escape(key_tmp) + @"\\.+$"
                );
                if (m.Success) {
                    list.Add(m.Groups[0].ToString());
                }
            }

            return (string[])list.ToArray(typeof(string));
        }
        /// <summary>
        /// Value keys are the branch key, whitespace and a name. So "[HKEY_CURRENT_USER\Software]
        /// Bar" matches the key "[HKEY_CURRENT_USER\Software]", while the sub-branch key
        /// "[HKEY_CURRENT_USER\Software\Foo]" does not.
        /// </summary>
        private InternalValue[] GetChildValue(string key) {
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            foreach (string test in this.Keys) {
                System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(
                    test,
                    System.Text.RegularExpressions.Regex.Escape(key) + @"\s+(.+)"
                );
                if (m.Success) {
                    list.Add(this[test]);
                }
            }

            return (InternalValue[])list.ToArray(typeof(InternalValue));
        }
        /// <summary>
        /// Same match as GetChildValue, but returns the table keys instead of the entries, for
        /// removal.
        /// </summary>
        private string[] GetChildValuePath(string key) {
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            foreach (string test in this.Keys) {
                System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(
                    test,
                    System.Text.RegularExpressions.Regex.Escape(key) + @"\s+(.+)"
                );
                if (m.Success) {
                    list.Add(test);
                }
            }

            return (string[])list.ToArray(typeof(string));
        }

        /// <summary>
        /// Keys is sorted and a value key starts with its branch key, so each header is written
        /// before the values that begin with it. An entry whose text throws is left out by the
        /// empty catch.
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(this.HeaderToString() + "\n");
            foreach (string key in this.Keys) {
                try {
                    // Header entries are written as the key line alone, with a blank line before
                    // it, and a key deletion keeps its "-". All other entries are written as
                    // name=value lines.
                    if (IsKeyString(key) != RegCommandOperation.None) {
                        sb.Append("\n");
                        sb.Append((((InternalValue)this[key]).Command == RegCommandOperation.Delete ? key.Insert(1, "-") : key) + "\n");
                    } else {
                        sb.Append(ToString((InternalValue)this[key]));
                    }
                } catch {
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Returns an empty string, which leaves the entry out, for a null value, an empty array,
        /// or a type other than string, string[], int, short and byte[]. Example: name Path with
        /// C:\x gives the line "Path"="C:\\x".
        /// </summary>
        private string ToString(InternalValue value) {
            string name = "";
            string val = "";
            if (value.Name.Equals("@")) {
                name = value.Name;
            } else {
                name = '"' + value.Name + '"';
            }

            if (value.Value == null) return string.Empty;
            // Deletions are written as name=- regardless of data type. The null check above comes
            // first, so a deletion only appears when its data is not null.
            if (value.Command == RegCommandOperation.Delete) return name + "=-\n";
            if (value.Value.GetType().Equals(typeof(string))) {
                val = ValueToString((string)value.Value);
            } else if (value.Value.GetType().Equals(typeof(string[]))) {
                val = ValueToString((string[])value.Value);
            } else if (value.Value.GetType().Equals(typeof(int)) || value.Value.GetType().Equals(typeof(short))) {
                val = ValueToString(System.Convert.ToInt32(value.Value));
            } else if (value.Value.GetType().Equals(typeof(byte[]))) {
                val = ValueToString((byte[])value.Value);
            }
            if (val.Equals(string.Empty)) return string.Empty;
            return string.Format("{0}={1}\n", name, val);
        }

        private string ValueToString(string value) {
            if (value == null || value.Equals(string.Empty)) {
                return "\"\"";
            }

            // Backslashes are doubled before quotes are escaped, so the added backslashes are not
            // doubled again: C:\a"b becomes "C:\\a\"b". GetValueValue undoes both.
            value = value.Replace("\\", "\\\\").Replace("\"", "\\\"");
            return "\"" + value + "\"";
        }
        /// <summary>
        /// Written as multi_sz: followed by comma-separated quoted items, so {"a","b"} gives
        /// multi_sz:"a","b", with only quotes escaped. CSVtoStrings reads this form back. An empty
        /// array gives an empty string, so the entry is skipped.
        /// </summary>
        private string ValueToString(string[] value) {
            if (value == null || value.Length < 1) {
                return string.Empty;
            }

            string retString = "";
            System.Text.StringBuilder listBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < value.Length; i++) {
                string escaped = value[i].Replace("\"", "\\\"");
                listBuilder.Append("\"" + escaped + "\",");
            }
            if (value.Length > 0) listBuilder.Remove(listBuilder.Length - 1, 1);
            retString="multi_sz:" + listBuilder.ToString();

            return retString;
        }
        /// <summary>
        /// Eight uppercase hex digits of the two's complement bits: 255 gives dword:000000FF and -1
        /// gives dword:FFFFFFFF.
        /// </summary>
        private string ValueToString(int value) {
            string retString="";
            retString = string.Format("dword:{0:X8}", value);
            return retString;
        }
        private string ValueToString(byte[] value) {
            if (value == null || value.Length < 1) {
                return string.Empty;
            }
            // A break follows every 24th byte index from 24 on, but never the last byte. The first
            // line holds 25 bytes and later lines hold 24; for 30 bytes, one break comes after 24.
            const int bytePerLine = 25;

            string retString = "";
            System.Text.StringBuilder listBuilder = new System.Text.StringBuilder();
            // Begins with hex: and a line continuation, so the bytes always start on an indented
            // second line, which ReadLine joins again. Bytes 0x01 and 0xAB give hex:\ followed by
            // the line "  01,AB".
            listBuilder.Append("hex:\\\n  ");
            for (int i = 0; i < value.Length; i++) {
                listBuilder.Append(string.Format("{0:X2},", value[i]));
                if (i != 0 && i % (bytePerLine - 1) == 0 && i < value.Length - 1) listBuilder.Append("\\\n  ");
            }
            // Removes the trailing comma; no line break follows the last byte.
            if (value.Length > 0) listBuilder.Remove(listBuilder.Length - 1, 1);
            retString = listBuilder.ToString();

            return retString;
        }

        // Property
        public override System.Collections.ICollection Keys {
            get {
                // ソート
                System.Collections.ArrayList keyList = new System.Collections.ArrayList();

                foreach (string key in base.Keys) {
                    keyList.Add(key);
                }
                // Sorted with the default string comparer; the returned array is a copy, so it
                // does not change when the table does.
                keyList.Sort();

                return keyList.ToArray();
            }
        }



        /// <summary>
        /// Recognises a bracketed line whose path starts with HKEY and whose line ends with "]". A
        /// single "-" after "[" means Delete, no dash gives Add, and a non-matching string gives
        /// None. Read uses it on file lines, and ToString uses it on table keys to tell headers
        /// from values.
        /// </summary>
        private RegCommandOperation IsKeyString(string key) {
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(key, @"\[(-*)HKEY.+\]$");
            if (m.Success) {
                if (m.Groups[1].ToString().Equals("-")) {
                    return RegCommandOperation.Delete;
                } else {
                    return RegCommandOperation.Add;
                }
            } else {
                return RegCommandOperation.None;
            }
        }
        /// <summary>
        /// Accepts only lines whose name is "@" or quoted. name=- gives Delete. A value part with
        /// no "-" anywhere gives Add, and a value containing a dash passes only when it holds a
        /// quoted part, as in "A"="x-y". Other lines, such as comments, give None and Read ignores
        /// them.
        /// </summary>
        private RegCommandOperation IsValueString(string value) {
            const string keyString   = "^(@|\".+\")";
            const string blankString = @"\s*";
            if (System.Text.RegularExpressions.Regex.IsMatch(value, keyString + blankString + @"=" + "-$")) {
                return RegCommandOperation.Delete;
            } else if (System.Text.RegularExpressions.Regex.IsMatch(value, keyString + blankString + @"=" + "[^-]+$")) {
                return RegCommandOperation.Add;
            } else if (System.Text.RegularExpressions.Regex.IsMatch(value, keyString + blankString + @"=" + blankString + "[^-]*\".+\"")) {
                return RegCommandOperation.Add;
            }
            return RegCommandOperation.None;
        }

        /// <summary>
        /// Strips the dashes so "[-HKEY_CURRENT_USER\Software\Foo]" and its add form share one
        /// table key. The operation is kept in the entry's Command instead, and ToString puts the
        /// "-" back.
        /// </summary>
        private string DeleteOperationString(string key) {
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(key, @"\[(-*)(HKEY.+)\]");
            if (m.Success) {
                return "[" + m.Groups[2].ToString() + "]";
            } else {
                return key;
            }
        }

        private string MakeArrayKey(IRegBranch entry) {
            return entry.FullPath;
        }

        /// <summary>
        /// For parent key "[HKEY_CURRENT_USER\Software\Foo]" and name Bar this gives
        /// "[HKEY_CURRENT_USER\Software\Foo] Bar"; an empty name gives
        /// "[HKEY_CURRENT_USER\Software\Foo] @".
        /// </summary>
        private string MakeArrayKey(IRegValue entry) {
            string name = entry.Name;
            if (name == null || name.Equals(string.Empty)) name = "@";
            return MakeArrayKey(entry.Parent) + " " + name;
        }
        /// <summary>
        /// Takes a whole name=value line and keeps only its name:
        /// "[HKEY_CURRENT_USER\Software\Foo]" with the line "Bar"="1" gives
        /// "[HKEY_CURRENT_USER\Software\Foo] Bar".
        /// </summary>
        private string MakeArrayKey(string regKey, string valueString) {
            return regKey + " " + GetValueName(ref valueString);
        }
        /// <summary>
        /// Tests the whole line against each form in turn and returns the first match, so a quoted
        /// value is always String. Both DWord patterns require exactly eight digits. hex(7) is
        /// Multi_SZ and multi_sz: is the form ValueToString writes; other hex(n) kinds fall to
        /// Unknown.
        /// </summary>
        private RegValueType WhichValueType(string key) {
            const string keyString   = "^(@|\".+\")";
            const string blankString = @"\s*";
            if (System.Text.RegularExpressions.Regex.IsMatch(key, keyString + blankString + @"=" + blankString + @""".*""" + blankString + "$")) {
                return RegValueType.String;
            } else if (System.Text.RegularExpressions.Regex.IsMatch(key, keyString + blankString + @"=" + blankString + @"dword:" + blankString + @"\d{8}" + blankString + "$")) {
                return RegValueType.DWord;
            } else if (System.Text.RegularExpressions.Regex.IsMatch(key, keyString + blankString + @"=" + blankString + @"dword:" + blankString + @"[0-9a-fA-F]{8}" + blankString + "$")) {
                return RegValueType.DWord;
            } else if (System.Text.RegularExpressions.Regex.IsMatch(key, keyString + blankString + @"=" + blankString + @"hex\(7\):" + blankString + @"(?:" + blankString + @",*" + blankString + @"[0-9a-fA-F]{2})+" + blankString + "$")) {
                return RegValueType.Multi_SZ;
            } else if (System.Text.RegularExpressions.Regex.IsMatch(key, keyString + blankString + @"=" + blankString + @"multi_sz:" + blankString + @"(?:" + blankString + @",*" + blankString + @"""*.+""*)+" + blankString + "$")) {
				return RegValueType.Multi_SZ_Old;
            } else if (System.Text.RegularExpressions.Regex.IsMatch(key, keyString + blankString + @"=" + blankString + @"hex:" + blankString + @"(?:" + blankString + @",*" + blankString + @"[0-9a-fA-F]{2})+" + blankString + "$")) {
                return RegValueType.Binary;
            } else {
                return RegValueType.Unknown;
            }
        }


        /// <summary>
        /// A quoted name ends at its closing quote, so it may hold "="; the value follows the first
        /// "=" after the name and may hold more.
        /// </summary>
        private string[] SplitNameValue(string value) {
            // nameEnd is the second quote in the line. For "a=b"="c" it is 4, the first "=" from
            // there is at 5, and the parts are the quoted a=b and the quoted c. An unquoted name
            // such as @ is searched from 0.
            int nameEnd = value.TrimStart().StartsWith("\"") ? value.IndexOf('"', value.IndexOf('"') + 1) : 0;
            int equals = value.IndexOf('=', nameEnd);
            return new string[] { value.Substring(0, equals), value.Substring(equals + 1) };
        }

        /// <summary>
        /// A name starting with @ is returned as "@"; every quote is removed from other names, so
        /// the quoted a=b gives a=b.
        /// </summary>
        private string GetValueName(ref string value) {
            string[] temp = SplitNameValue(value);
            temp[0] = temp[0].Trim();
            if (System.Text.RegularExpressions.Regex.IsMatch(temp[0], @"^@")) {
                return "@";
            } else {
                return System.Text.RegularExpressions.Regex.Replace(temp[0], @"""", "");
            }
        }
        /// <summary>
        /// The type is chosen from the whole line by WhichValueType, and the text after "=" becomes
        /// a string, string[], int or byte[]. Unknown forms, such as hex(2), are returned as text
        /// with quotes removed.
        /// </summary>
        private object GetValueValue(ref string value) {
            // A value line without "=" would fail here. IsValueString only passes lines that
            // contain one.
            string[] tmp = SplitNameValue(value);
            tmp[0] = tmp[0].Trim();
            tmp[1] = tmp[1].Trim();

            if (WhichValueType(value).Equals(RegValueType.String)) {
                // Removes the enclosing quotes and unescapes the \\ and \" that ValueToString wrote.
                return System.Text.RegularExpressions.Regex.Replace(tmp[1].Substring(1, tmp[1].Length - 2), @"\\([\\""])", "$1");
            } else if (WhichValueType(value).Equals(RegValueType.Multi_SZ)) {
                // hex(7) data holds UTF-16 code units, which BytesToStrings turns into the list.
                tmp[1] = System.Text.RegularExpressions.Regex.Replace(tmp[1], @"\s*hex\(7\)\s*:\s*", "");
                return BytesToStrings(tmp[1]);
			} else if (WhichValueType(value).Equals(RegValueType.Multi_SZ_Old)) {
				tmp[1] = System.Text.RegularExpressions.Regex.Replace(tmp[1], @"\s*multi_sz\s*:\s*", "");
				return CSVtoStrings(tmp[1]);
			} else if (WhichValueType(value).Equals(RegValueType.DWord)) {
                string s="";
                s = System.Text.RegularExpressions.Regex.Replace(tmp[1], @"""", "");
                s = System.Text.RegularExpressions.Regex.Replace(s, @"\s*dword\s*:\s*", "");
                s = System.Text.RegularExpressions.Regex.Replace(s, @"\s", "");
                // Base-16 parsing of the eight digits keeps the bit pattern: FFFFFFFF becomes -1,
                // which ValueToString writes back unchanged.
                return System.Convert.ToInt32(System.Text.RegularExpressions.Regex.Replace(s, @"""", ""), 16);
            } else if (WhichValueType(value).Equals(RegValueType.Binary)) {
                tmp[1] = System.Text.RegularExpressions.Regex.Replace(tmp[1], @"\s*hex\s*:\s*", "");
                // ReadLine has already joined continuation lines, so "hex:01,02,\" followed by
                // "03" arrives as 01,02,03 and gives three bytes.
                string[] list = tmp[1].Split(new char[] { ',' });
                byte[]   data = new byte[list.Length];

                for (int i = 0; i < list.Length; i++) {
                    list[i] = System.Text.RegularExpressions.Regex.Replace(list[i], @"\s", "");
                    data[i] = byte.Parse(list[i], System.Globalization.NumberStyles.AllowHexSpecifier);
                }
                return data;
            }
            return System.Text.RegularExpressions.Regex.Replace(tmp[1], @"""", "");
        }
        private string[] CSVtoStrings(string input) {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            System.Text.RegularExpressions.Regex valueCheck = new System.Text.RegularExpressions.Regex("^\"(?<value>.*)\"$");

            // Appends a comma at the end so the last item is followed by a comma like the others
            // and the pattern below can match it.
            input = System.Text.RegularExpressions.Regex.Replace(input, @"(?:\r\n|[\r\n])?$", ",");

            // Each match is one item up to its comma. A quoted item may hold commas and escaped
            // quotes, and an unquoted item stops at the first comma. So multi_sz:"a","b" yields a
            // and b.
            System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(
                input,
                @"\s*(""[^""]*(?:\""[^\""]*)*?""|[^,]*?),"
            );


            for (int i = 0; i < matches.Count; i++) {
                list.Add(matches[i].Result("$1"));
                System.Text.RegularExpressions.Match checkStringValue = valueCheck.Match((string)list[i]);
                if (checkStringValue.Success) {
                    list[i] = checkStringValue.Result("${value}");
                }
				// Restores the quotes that ValueToString(string[]) escaped.
				list[i] = ((string)list[i]).Replace(@"\""", @"""");
            }

            return (string[])list.ToArray(typeof(string));
        }

        private string[] BytesToStrings(string input) {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            // Bytes are taken in pairs as UTF-16 little-endian code units, and a 00,00 pair ends
            // an item. So 61,00,00,00,62,00,00,00,00,00 gives "a\nb\n\n", the trailing newlines
            // are trimmed, and splitting yields a and b.
            string[] bytes2strings  = input.Split(new char[] { ',' });

            for (int i = 0; i < bytes2strings.Length; i += 2) {
                if (bytes2strings[i].Equals("00") && bytes2strings[i + 1].Equals("00")) {
                    stringBuilder.Append("\n");
                } else {
                    // A pair that fails to convert is dropped by the empty catch.
                    try {
                        stringBuilder.Append(
                            System.Text.Encoding.Unicode.GetString(
                                new byte[] { System.Convert.ToByte(bytes2strings[i], 16), System.Convert.ToByte(bytes2strings[i + 1], 16) },
                                0,
                                2
                            )
                        );
                    } catch {
                    }
                }
            }

            return stringBuilder.ToString().TrimEnd(new char[] { '\n' }).Split(new char[] { '\n' });
        }


        private void ReadHeader(System.IO.StreamReader sr) {
            // Rewinds the underlying stream so the first line read is the file's first line. That
            // line must equal one of the two header strings exactly, or ArgumentException is
            // thrown and Read stops.
            sr.BaseStream.Position = 0;
            string header = sr.ReadLine();

            if (header.Equals("REGEDIT4"))                     Version = new System.Version(4, 0);
            else if (header.Equals("Windows Registry Editor Version 5.00")) Version = new System.Version(5, 0);
            else throw new System.ArgumentException("Invalid Registory File : header not found");

        }

        /// <summary>
        /// Returns one logical line. Each physical line is trimmed, and one ending in a backslash
        /// has its trailing backslashes removed and is joined with the next. At end of stream it
        /// returns null, also when a continued line is still being collected.
        /// </summary>
        private string ReadLine(System.IO.StreamReader sr) {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string tempString = string.Empty;

            do {
                tempString = sr.ReadLine();
                if (tempString == null) return null;
                tempString = tempString.Trim();
                if (tempString.EndsWith(@"\")) {
                    tempString = tempString.TrimEnd(new char[] { '\\' });
                    sb.Append(tempString);
                } else {
                    break;
                }
            } while (true);
            sb.Append(tempString);

            return sb.ToString();

        }

        /// <summary>
        /// After the header, walks logical lines, turning header lines into branch entries and
        /// name=value lines into value entries; blank lines and lines of neither form are skipped.
        /// Entries go through Add, so a repeated key keeps the last one read. Parse errors
        /// propagate as exceptions; otherwise the reader is closed and true returned.
        /// </summary>
        public bool Read(System.IO.StreamReader sr) {
            string currentLine  = "";
            InternalValue      iv;
            string             currentKey="";

            ReadHeader(sr);
            do {
                currentLine = ReadLine(sr);
                if (currentLine == null) break;
                if (!currentLine.Equals(string.Empty)) {
                    if (IsKeyString(currentLine) != RegCommandOperation.None) {
                        // Every following value line is keyed under this header until the next
                        // one. Values that appear before any header are keyed under an empty
                        // key.
                        currentKey = DeleteOperationString(currentLine);
                        // The header entry records whether the line was an add or a delete.
                        iv = new InternalValue("", "", IsKeyString(currentLine));
                        Add(currentKey, iv);
                    } else if (IsValueString(currentLine) != RegCommandOperation.None) {
                        string  name  = GetValueName(ref currentLine);
                        object  value = GetValueValue(ref currentLine);
                        // Keyed by the current header's key and the value name.
                        string  key = MakeArrayKey(currentKey, currentLine);
                        // Command is Delete for name=- lines and Add otherwise.
                        iv = new InternalValue(name, value, IsValueString(currentLine));
                        Add(key, iv);
                    }
                }
            } while (true);
            sr.Close();
            return true;
        }

        private string HeaderToString() {
            int version = this.Version.Major;
            if (version == 5) return "Windows Registry Editor Version 5.00";
            return "REGEDIT4";
        }

}
}
