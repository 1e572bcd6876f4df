/*
 * Reads storage subkeys, reusing a branch already in the tree when one has the same name, and
 * reads each subkey's Folder value. A Folder value already in the tree copies from it and re-reads
 * it; a new one is attached and read.
 */
#region Using directives

using System;
using SybeVo.Win32.EasyReg;

#endregion

namespace PocketHand2 {
	/// <summary>
	/// For \\StorageName
	/// </summary>
	public class StorageNameAccessor : RegTreeInFacadeAccessor {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public StorageNameAccessor(IRegFacade facade) : base(facade) {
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
				bool folder = false;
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
					if (value.Name.Equals("Folder")) {
						if (subKey.Contains(value)) {
							value.Copy((IRegValue)subKey[value.Name]);
							((IRegValue)subKey["Folder"]).Read();
						}
						else {
							value.Parent = subKey;
							value.Read();
						}
						folder = true;
					}
				}

				// A subkey without a Folder value is removed from entry, though the returned array
				// still includes it.
				if (!folder) {
					entry.Remove(subKeys[i]);
				}
			}
			return subKeys;
		}
	}
}
