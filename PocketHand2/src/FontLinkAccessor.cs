/*
 * Reads every value of a font link branch without filtering. A value whose name is already under
 * entry copies that entry's state, any other is attached to entry and read, and all values read
 * are returned.
 */
#region Using directives

using System;
using SybeVo.Win32.EasyReg;

#endregion

namespace PocketHand2 {
	/// <summary>
	/// FontLink 
	/// </summary>
	public class FontLinkAccessor : RegTreeInFacadeAccessor {
		/// <summary>
		/// コンクトラクタ
		/// </summary>
		public FontLinkAccessor(IRegFacade facade) : base(facade) {
			Facade = facade;
		}

		/// <summary>
		/// 読み込み
		/// </summary>
		/// <returns></returns>
		public override IRegEntry[] Read(IRegBranch entry) {
			// 読み込み開始.
			IRegFacade facade = Facade;
			IRegEntry[] values = facade.ReadValue(entry);
			for (int i=0;i<values.Length;i++) {
				IRegEntry value = values[i];
				if (entry.Contains(values[i])) {
					value.Copy((IRegEntry)entry[values[i].Name]);
				}
				else {
					value.Parent = entry;
					value.Read();
				}
			}
			// 親へ返す.
			return values;
		}
	}
}
