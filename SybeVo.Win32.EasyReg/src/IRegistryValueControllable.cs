/*
 * A keyed set of RegistryValue entries that can be written together and reset to recorded defaults
 * or defaults given by the caller, as RegValueCollection does.
 */
using System.Collections;

namespace SybeVo.Win32.EasyReg
{
	public interface IRegistryValueControllable
	{
		ICollection Keys
		{
			get;
		}

		bool Write();

		void Add( RegistryValue entry, object setupDefault );

		void Remove( RegistryValue entry );

		void LoadDefault();

		void LoadSysDefault();

		object SysDefault( string key );

		object Default( string key );

		bool Exists( string key );
	}
}
