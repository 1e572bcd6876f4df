#region Using directives

using System;
using SybeVo.Win32.EasyReg;

#endregion

namespace PocketHand2 {
	/// <summary>
	/// SIPBranch オブジェクト
	/// </summary>
	internal class SIPBranch : RegBranch {
		/// <summary>
		/// IRegValue型で値を返す
		/// </summary>
		public IRegValue SIPName {
			get {
				// The unnamed value of the key holds the panel name.
				return (IRegValue)this[""];
			}
		}
		/// <summary>
		/// IRegValue型で値を返す
		/// </summary>
		public IRegValue SIPEnable {
			get {
				// Reads the unnamed value of the IsSIPInputMethod child; that child must already
				// exist or the cast fails.
				return (IRegValue)((IRegBranch)this["IsSIPInputMethod"])[""];
			}
			set {
				((IRegBranch)this["IsSIPInputMethod"])[""] = value;
			}
		}
	}

	/// <summary>
	/// For \\SIP Panel
	///  \\SIP Panel\ {CLSID}
	///               \ IsSIPInputMethod
	/// </summary>
	internal class SIPPanelAccessor : RegTreeInFacadeAccessor {
		/// <summary>
		/// Child accessor used for each new panel key, so the IsSIPInputMethod child is read by its
		/// own rules.
		/// </summary>
		private IsSIPInputMethodAccessor _childAccessor;
		
		/// <summary>
		/// Facade プロパティ
		/// </summary>
		public new IRegFacade Facade {
			get {
				return base.Facade;
			}
			set {
				base.Facade = value;
				// The child accessor must follow the facade, or the two would read through
				// different facades.
				_childAccessor.Facade = value;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SIPPanelAccessor(IRegFacade facade) : base(facade) {
			base.Facade = facade;
			// The child is created here because the Facade setter above dereferences it.
			_childAccessor = new IsSIPInputMethodAccessor(facade);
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
				// Each subkey is moved into a SIPBranch so SIPName and SIPEnable can be used on
				// it.
				SIPBranch sip = new SIPBranch();
				key.Copy(sip);
				// 在るか
				if (entry.Contains(sip)) {
					sip.Copy((IRegBranch)entry[sip.Name]);
					sip = (SIPBranch)entry[sip.Name];
				}
				else {
					// Parent and child accessor are set before the unnamed value is added and Read
					// runs, so Read goes through IsSIPInputMethodAccessor.
					sip.Parent = entry;
					sip.TreeAccessor = _childAccessor;
					new RegistryValue(sip,"",StringConverter.GetInstance());
					sip.Read();
				}
				// チェック
				if (sip.Count < 2) {
					entry.Remove(sip);
				}
			}

			// 親へ返す
			return keys;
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
	}

	/// <summary>
	/// For \\SIP Panel\{CLSID}
	///               \ IsSIPInputMethod
	/// </summary>
	internal class IsSIPInputMethodAccessor : RegTreeInFacadeAccessor {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public IsSIPInputMethodAccessor(IRegFacade facade) : base(facade) {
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
				// Only IsSIPInputMethod gets attached; other subkeys are returned but not added to
				// entry.
				IRegBranch key = (IRegBranch)keys[i];
				if (key.Name.Equals("IsSIPInputMethod")) {
					if (entry.Contains(key)) {
						key.Copy((IRegBranch)entry[key.Name]);
						key = (IRegBranch)entry[key.Name];
					}
					else {
						key.Parent = entry;
						// The unnamed string value is created before Exists so it is in place
						// whether or not the key holds one.
						new RegistryValue(key,"",StringConverter.GetInstance());
						key.Exists();
					}
				}
			}

			// 親へ返す
			return keys;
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
	}
}
