/*
 * Treats a branch as holding one value. Read always returns a single-element array: the first
 * value found, or a new string value named Value when the branch has none. Write clears every
 * value of the parent before writing, so after a successful write only the written value remains.
 */
#region Using directives

using System;
using SybeVo.Win32.EasyReg;

#endregion

namespace PocketHand2 {
	/// <summary>
	/// PostPlatformは値リストのみを持つので専用のアクセサにする。
	/// </summary>
	public class PostPlatformAccessor : RegTreeInFacadeAccessor {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PostPlatformAccessor(IRegFacade facade) : base(facade) {
			Facade = facade;
		}

		/// <summary>
		/// Read
		/// </summary>
		/// <param name="entry"></param>
		/// <returns></returns>
		public override IRegEntry[] Read(IRegBranch entry) {
			// 値を読み込んで返す
			IRegEntry[] values = Facade.ReadValue(entry);
			if (values.Length > 0) {
				IRegEntry value = values[0];
				// The first key of entry is the name of the value already held. When entry has
				// one, the first value read copies its state instead of being attached again.
				string valueName = string.Empty;
				foreach (string key in entry.Keys) {
					valueName = key;
					break;
				}
				if (!valueName.Equals(string.Empty)) {
					value.Copy((IRegEntry)((IRegBranch)entry)[valueName]);
				}
				else {
					string name = value.Name;
					// The value is named Value while its parent is set, then gets its registry
					// name back before it is read.
					value.Name = "Value"; 
					value.Parent = entry;
					value.Name = name;
					value.Read();
				}
				return new IRegEntry[]{value};
			}
			else {
				IRegEntry value = new RegistryValue(entry,"Value",StringConverter.GetInstance());
				return new IRegEntry[]{value};
			}
		}

		/// <summary>
		/// 配下のキーを削除
		/// </summary>
		/// <returns></returns>
		public override bool DeleteBranches(IRegBranch entry) {
			return Facade.DeleteBranches(entry);
		}

		/// <summary>
		/// 配下の値を削除
		/// </summary>
		/// <returns></returns>
		public override bool DeleteValues(IRegBranch entry) {
			return Facade.DeleteValues(entry);
		}

		/// <summary>
		/// 書き込み
		/// </summary>
		/// <param name="entry"></param>
		/// <returns></returns>
		public override bool Write(IRegValue entry) {
			// 値を削除して書き込み
			if (!entry.Parent.DeleteValues()) {
				return false;
			}
			if (entry.Name.Equals(string.Empty)) {
				return true; // 空で値が無いときは削除
			}
			return Facade.Write(entry);
		}

	}
}
