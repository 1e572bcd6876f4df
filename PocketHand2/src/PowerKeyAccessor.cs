/*
 * Reads shortcut subkeys, reusing a branch already in the tree when one has the same name, and
 * reads all of each subkey's values. A subkey without Close is removed from entry. A kept one has
 * ClassName and DialogClassName created if absent; then Close is read as a bool and the other two
 * as strings.
 */
#region Using directives

using System;
using SybeVo.Win32.EasyReg;

#endregion

namespace PocketHand2 {
	/// <summary>
	/// For \\PowerKeys
	///  \\PowerKeys/ShortcutName
	///             /ShortcutName/Close
	///                         /ClassName
	///                         /DialogClassName
	/// </summary>
	public class PowerKeyAccessor : RegTreeInFacadeAccessor {
		/// <summary>
		/// コンクトラクタ
		/// </summary>
		public PowerKeyAccessor(IRegFacade facade) : base(facade) {
			Facade = facade;
		}

		/// <summary>
		/// 読み込み
		/// </summary>
		/// <param name="entry"></param>
		/// <returns></returns>
		public override IRegEntry[] Read(IRegBranch entry) {
			// キー取得
			IRegEntry[] keys = Facade.ReadSubKey(entry);
			// ループ
			for (int i=0; i<keys.Length; i++) {
				IRegBranch key = (IRegBranch)keys[i];
				if (entry.Contains(key)) {
					key.Copy((IRegBranch)entry[key.Name]);
					key = (IRegBranch)entry[key.Name];
				}
				else {
					key.Parent = entry;
					key.Exists();
				}
				// 値リスト取得
				IRegEntry[] values = Facade.ReadValue(key);
				foreach (IRegValue value in values) {
					// Values already under the key copy from that entry and re-read it; new ones
					// are attached and read.
					if (key.Contains(value)) {
						value.Copy((IRegValue)key[value.Name]);
						((IRegEntry)key[value.Name]).Read();
					}
					else {
						value.Parent = key;
						value.Read();
					}
				}

				// 後始末
				if (!key.Contains("Close")) {
					entry.Remove(keys[i]); // (Close)が無いキーは削除
				}
				else {
					// Creating any missing entries first lets the three lookups below find
					// ClassName and DialogClassName by name. Each is re-read after its converter
					// is set.
					if (!key.Contains("ClassName")) {
						new RegistryValue(key,"ClassName");
					}
					if (!key.Contains("DialogClassName")) {
						new RegistryValue(key,"DialogClassName");
					}

					((RegistryValue)key["Close"]).ValueConverter = BoolConverter.GetInstance();
					((RegistryValue)key["Close"]).Read();

					((RegistryValue)key["ClassName"]).ValueConverter = StringConverter.GetInstance();
					((RegistryValue)key["ClassName"]).Read();

					((RegistryValue)key["DialogClassName"]).ValueConverter = StringConverter.GetInstance();
					((RegistryValue)key["DialogClassName"]).Read();
				}
			}

			// 親へ返す
			return keys;
		}
	}
}
