/*
 * RegBaseKey picks the registry root a branch lives under, with None as an extra choice.
 * IRegBranch is an entry that is also a dictionary of child entries, and it can clear its
 * sub-branches or its values.
 */
using System.Collections;

namespace SybeVo.Win32.EasyReg
{
	public enum RegBaseKey
	{
		ClassesRoot,
		CurrentConfig,
		CurrentUser,
		LocalMachine,
		PerformanceData,
		Users,
		None
	}
	

	public interface IRegBranch : IRegEntry, IDictionary
	{
		RegBaseKey BaseKey
		{
			get;
			set;
		}

		string FullPath
		{
			get;
		}

		string Key
		{
			get;
			set;
		}

		string Path
		{
			get;
		}

		IRegEntry Add( IRegEntry entry );
		
		void Remove( IRegEntry entry );

		void Remove( string entryName );

		void Copy( IRegBranch entry );

		bool Contains( IRegEntry entry );

		bool DeleteBranches();

		bool DeleteValues();
	}
}
