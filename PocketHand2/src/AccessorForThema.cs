/*
 * Reads theme settings through a registry facade, keeping only entries whose names fit a pattern.
 * ThemaAccessor.Read splits on the branch name: a branch ending in .tsk has its values filtered to
 * those starting with Color_, and any other branch has its subkeys filtered to .tsk names. Entries
 * that fail the pattern are removed from the branch being read. ThemaNumberValueAccessor is a
 * lazily created single instance that keeps only values with all-digit names. It hands every other
 * call straight to the shared RegTreeFacade instance and keeps no state of its own.
 */
#region Using directives

using System;
using System.Text.RegularExpressions;
using System.Collections;
using SybeVo.Win32.EasyReg;

#endregion

namespace PocketHand2 {
	#region Thema.tskアクセサ

	/// <summary>
	/// HKEY_CURRENT_USER\ControlPanel\Thema
	/// </summary>
	public class ThemaAccessor : RegTreeInFacadeAccessor {
		//--------------
		#region public

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ThemaAccessor(IRegFacade facade) : base(facade) {
			Facade = facade;
		}

		/// <summary>
		/// Readのオーバーライド
		/// </summary>
		/// <param name="entry"></param>
		/// <returns></returns>
		public override IRegEntry[] Read(IRegBranch entry) {
			// Names ending in .tsk, in any case as in the filter below, are theme keys whose values
			// are read; any other branch is the parent whose theme subkeys are listed.
			if (Regex.IsMatch(entry.Name, @".+\.tsk$", RegexOptions.IgnoreCase)) {
				return ReadThemaValue(entry);
			}
			else {
				return ReadThemaKey(entry);
			}
		}

		#endregion

		//--------------
		#region private
		
		/// <summary>
		/// Thema のキー（*.tsk)とその配下を読む。
		/// *.tskのサブキーは対象外。
		/// </summary>
		private IRegEntry[] ReadThemaKey(IRegBranch entry) {
			// 読み込み開始.
			IRegEntry[] subKeys = Facade.ReadSubKey(entry);
			ArrayList keyList = new ArrayList();

			// 読み込みキーのフィルタ.
			for (int i=0;i<subKeys.Length;i++) {
				// The match ignores case and needs at least one character before the suffix.
				// "Blue.tsk" and "BLUE.TSK" are attached to entry and checked with Exists. ".tsk"
				// alone or "Backup" are removed from entry, so a branch of that name already in
				// the tree is dropped.
				if (Regex.IsMatch(subKeys[i].Name,@".+\.tsk$",RegexOptions.IgnoreCase)) {
					subKeys[i].Parent = entry;
					subKeys[i].Exists();
				}
				else {
					entry.Remove(subKeys[i]);
				}
			}

			// 親へ返す.
			return (IRegEntry[])keyList.ToArray(typeof(IRegEntry));
		}

		/// <summary>
		/// Thema のキー（*.tsk)の値を読む。
		/// </summary>
		private IRegEntry[] ReadThemaValue(IRegBranch entry) {
			// 読み込み開始.
			IRegEntry[] values = Facade.ReadValue(entry);
			ArrayList valueList = new ArrayList();

			// 読み込み値のフィルタ.
			for (int i=0;i<values.Length;i++) { 
				// Names beginning with Color_, in any case, are kept. "Color_Menu" is switched to
				// ColorToBytesConverter before it is attached and checked. A value such as
				// "Wallpaper" is removed from entry.
				if (Regex.IsMatch(values[i].Name,@"^Color_",RegexOptions.IgnoreCase)) {
					((RegistryValue)values[i]).ValueConverter = ColorToBytesConverter.GetInstance();
					values[i].Parent = entry;
					values[i].Exists();
				}
				else {
					entry.Remove(values[i]);
				}
			}

			// 親へ返す.
			return (IRegEntry[])valueList.ToArray(typeof(IRegEntry));
		}

		/// <summary>
		/// 削除のオーバーライドです。直下にある指定キーの配下を全て削除します。
		/// </summary>
		/// <param name="entry">削除対象のBranch</param>
		/// <returns></returns>
		public override bool DeleteBranches(IRegBranch entry) {
			// Both delete overrides go through the shared RegTreeFacade instance rather than the
			// Facade passed to the constructor.
			IRegFacade facade = RegTreeFacade.GetInstance();
			return facade.DeleteBranches(entry);
		}

		/// <summary>
		/// 削除のオーバーライドです。削除指定キーにぶら下がっている値を全て削除します。
		/// </summary>
		/// <param name="entry">削除対象のBranch</param>
		/// <returns></returns>
		public override bool DeleteValues(IRegBranch entry) {
			IRegFacade facade = RegTreeFacade.GetInstance();
			return facade.DeleteValues(entry);
		}

		#endregion
	}

	#endregion

	#region ThemaNumberKeyアクセサ

	/// <summary>
	/// HKEY_CURRENT_USER\ControlPanel\Thema\MyThema\TString\Strings  のサブキー
	/// </summary>
	public class ThemaNumberValueAccessor : IRegTreeAccessible {
		//--------------
		#region private
		private static ThemaNumberValueAccessor instance;

		/// <summary>
		/// シングルトン
		/// </summary>
		/// <returns></returns>
		private ThemaNumberValueAccessor() {}

		/// <summary>
		/// シングルトン
		/// </summary>
		/// <returns></returns>
		public static ThemaNumberValueAccessor GetInstance() {
			if (instance == null) {
				instance = new ThemaNumberValueAccessor();
			}
			return instance;
		}

		#endregion

		#region IRegTreeAccessible

		/// <summary>
		/// 読み込み
		/// </summary>
		/// <param name="entry"></param>
		/// <returns></returns>
		public virtual IRegEntry[] Read(IRegBranch entry) {
			// Only all-digit names survive. "3" or "12" are kept: each either copies state from
			// the entry of the same name already under entry or is attached and checked. "Title"
			// or "3a" are removed from entry. The returned array still holds every value read,
			// removed ones included.
			IRegFacade facade = RegTreeFacade.GetInstance();
			IRegEntry[] values = facade.ReadValue(entry);
			for (int i=0;i<values.Length;i++) {
				IRegEntry value = values[i];
				if (!Regex.IsMatch(value.Name,@"^\d+$",RegexOptions.IgnoreCase)) {
					entry.Remove(value);
				}
				else if (entry.Contains(value)) {
					value.Copy((IRegEntry)entry[value.Name]);
				}
				else {
					value.Parent = entry;
					value.Exists();
				}
			}
			return values;
		}

		/// <summary>
		/// 書き込み
		/// </summary>
		/// <param name="entry"></param>
		/// <returns></returns>
		public virtual bool Write(IRegBranch entry) {
			// This and the other write, delete and exists members fetch the shared facade on each
			// call and return its result unchanged.
			IRegFacade facade = RegTreeFacade.GetInstance();
			return facade.Write(entry);
		}

		/// <summary>
		/// 消去
		/// </summary>
		/// <param name="entry"></param>
		/// <returns></returns>
		public virtual bool Delete(IRegBranch entry) {
			IRegFacade facade = RegTreeFacade.GetInstance();
			return facade.Delete(entry);
		}

		public virtual bool DeleteBranches(IRegBranch entry) {
			IRegFacade facade = RegTreeFacade.GetInstance();
			return facade.DeleteBranches(entry);
		}
		
		public virtual bool DeleteValues(IRegBranch entry) {
			IRegFacade facade = RegTreeFacade.GetInstance();
			return facade.DeleteValues(entry);
		}

		public virtual bool Exists(IRegBranch entry) {
			IRegFacade facade = RegTreeFacade.GetInstance();
			return facade.Exists(entry);
		}

		#endregion

		#region IRegTreeAccessible

		public virtual object Read(IRegValue entry) {
			IRegFacade facade = RegTreeFacade.GetInstance();
			return facade.Read(entry);
		}

		public virtual bool Write(IRegValue entry) {
			IRegFacade facade = RegTreeFacade.GetInstance();
			return facade.Write(entry);
		}

		public virtual bool Delete(IRegValue entry) {
			IRegFacade facade = RegTreeFacade.GetInstance();
			return facade.Delete(entry);
		}

		public virtual bool Exists(IRegValue entry) {
			IRegFacade facade = RegTreeFacade.GetInstance();
			return facade.Exists(entry);
		}

		#endregion
	}

	#endregion
}
