/*
 * Reads hardware key subkeys, reusing a branch already in the tree when one has the same name, and
 * reads each subkey's Name and Flags values. Only subkeys with both are kept, and each kept one
 * also gets an unnamed value read as a string.
 */
#region Using directives

using System;
using SybeVo.Win32.EasyReg;

#endregion

namespace PocketHand2 {
	/// <summary>
	/// For \\HardKeys
	/// </summary>
	public class HardKeyAccessor : RegTreeInFacadeAccessor {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HardKeyAccessor(IRegFacade facade) : base(facade) {
			Facade = facade;
		}

		/// <summary>
		/// 読み込み
		/// </summary>
		/// <param name="entry"></param>
		/// <returns></returns>
		public override IRegEntry[] Read(IRegBranch entry) {
			IRegEntry[] subKeys = Facade.ReadSubKey(entry);
			for (int i=0; i<subKeys.Length; i++) {
				bool name = false;
				bool flags = false;
				IRegBranch subKey = (IRegBranch)subKeys[i];
				if (entry.Contains(subKey)) {
					subKey.Copy((IRegBranch)entry[subKey.Name]);
					subKey = (IRegBranch)entry[subKey.Name];
				}
				else {
					subKey.Parent = entry;
					subKey.Exists();
				}
				IRegEntry[] values = Facade.ReadValue(subKey);
				foreach (IRegValue value in values) {
					if (value.Name.Equals("Name")) {
						if (subKey.Contains(value)) {
							value.Copy((IRegValue)subKey[value.Name]);
							((IRegValue)subKey["Name"]).Read();
						}
						else {
							value.Parent = (IRegBranch)subKeys[i];
							value.Read();
						}
						name = true;
					}
					if (value.Name.Equals("Flags")) {
						if (subKey.Contains(value)) {
							value.Copy((IRegValue)subKey[value.Name]);
							((IRegValue)subKey["Flags"]).Read();
						}
						else {
							value.Parent = (IRegBranch)subKeys[i];
							value.Read();
						}
						flags = true;
					}
				}

				// Both values are required. A key with Name but no Flags is removed from entry
				// even though its Name value was already read, and the returned array still
				// includes it.
				if (!name || !flags) {
					entry.Remove(subKeys[i]);
				}
				else {
					new RegistryValue(subKey,"",StringConverter.GetInstance());
				}
			}
			return subKeys;
		}
	}
}
