/*
 * Builds the branch of hardware entries that carry priority or buffer size settings. Read lists
 * each subkey and reuses the branch already in the tree when one has the same name. It then reads
 * the subkey's values and picks out Priority, Priority256, ThreadPriority and BufferSize. A subkey
 * without any of the four is removed from entry, and the full subkey array is returned either way.
 */
#region Using directives

using System;
using SybeVo.Win32.EasyReg;

#endregion

namespace PocketHand2 {
	/// <summary>
	/// For \\BuiltInHardware
	/// </summary>
	public class BuiltInHardwareAccessor : RegTreeInFacadeAccessor {
		/// <summary>
		/// Priority の先頭名
		/// </summary>
		public string BuiltInHardwareAccessorPriority_Prefix = "BuiltInHardware_Priority_";

		/// <summary>
		/// BufferSize の先頭名
		/// </summary>
		public string BuiltInHardwareAccessorBufferSize_Prefix = "BuiltInHardware_BufferSize_";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BuiltInHardwareAccessor(IRegFacade facade) : base(facade) {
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
				bool priority = false;
				bool priority256 = false;
				bool threadPriority = false;
				bool bufferSize = false;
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
					if (value.Name.Equals("Priority")) {
						if (subKey.Contains(value)) {
							value.Copy((IRegValue)subKey[value.Name]);
							((IRegValue)subKey["Priority"]).Read();
						}
						else {
							value.Parent = (IRegBranch)subKeys[i];
							value.Read();
						}
						priority = true;
					}
					// Priority256 and ThreadPriority share the Priority slot. If the branch has no
					// Priority entry, the value is renamed Priority just while it is added, so it
					// is added under that name; it then gets its own name back and is read. If
					// Priority already exists, the value copies from that entry instead.
					if (value.Name.Equals("Priority256")) {
						if (subKey.Contains("Priority")) {
							value.Copy((IRegValue)subKey["Priority"]);
							((IRegValue)subKey["Priority"]).Read();
						}
						else {
							value.Name = "Priority";
							subKey.Add(value);
							value.Name = "Priority256";
							value.Read();
						}
						priority256 = true;
					}
					if (value.Name.Equals("ThreadPriority")) {
						if (subKey.Contains("Priority")) {
							value.Copy((IRegValue)subKey["Priority"]);
							((IRegValue)subKey["Priority"]).Read();
						}
						else {
							value.Name = "Priority";
							subKey.Add(value);
							value.Name = "ThreadPriority";
							value.Read();
						}
						threadPriority = true;
					}
					if (value.Name.Equals("BufferSize")) {
						if (subKey.Contains(value)) {
							value.Copy((IRegValue)subKey[value.Name]);
							((IRegValue)subKey["BufferSize"]).Read();
						}
						else {
							value.Parent = (IRegBranch)subKeys[i];
							value.Read();
						}
						bufferSize = true;
					}
				}

				// Any one of the four flags keeps the subkey; for example, a key holding only
				// BufferSize stays.
				if (!priority && !priority256 && !threadPriority && !bufferSize) {
					entry.Remove(subKeys[i]);
				}
			}
			return subKeys;
		}
	}
}
