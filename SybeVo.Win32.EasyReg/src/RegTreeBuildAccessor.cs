/*
 * Works like RegTreeAccessor as a single, lazily created instance that hands registry work to the
 * RegTreeFacade singleton. Its branch read builds a fresh level of the tree instead of reusing
 * children the branch already holds. Each entry read is attached to the queried branch as its
 * parent and then has Exists called on it. Empty values marked EmptyDelete are deleted rather than
 * written.
 */
namespace SybeVo.Win32.EasyReg
{
	public class RegTreeBuildAccessor : IRegTreeAccessible
	{
		/// <summary>
		/// Created on the first GetInstance call and reused afterwards, and the private constructor
		/// blocks any other construction.
		/// </summary>
		static RegTreeBuildAccessor instance;
		
		private RegTreeBuildAccessor()
		{
		}
		
		public static RegTreeBuildAccessor GetInstance()
		{
			if( instance == null )
			{
				instance = new RegTreeBuildAccessor();
			}
			return instance;
		}

		public virtual IRegEntry[] Read( IRegBranch entry )
		{
			IRegFacade regTreeFacade = RegTreeFacade.GetInstance();
			IRegEntry[] brances = regTreeFacade.ReadSubKey( entry );
			IRegEntry[] values = regTreeFacade.ReadValue( entry );
			
			// Subkeys fill the first brances.Length slots and values follow, so 1 subkey and 2
			// values give [branch, value, value].
			IRegEntry[] regEntries = new IRegEntry[ brances.Length + values.Length ];
			
			// 取得したデータを保持する
			for( int i=0; i<brances.Length; i++ )
			{
				regEntries[i] = brances[i];
			}
			for( int i=0; i<values.Length; i++ )
			{
				regEntries[i + brances.Length] = values[i];
			}
			// 取得したデータに親子関係を付ける
			for( int i=0; i<regEntries.Length; i++ )
			{
				// Parent is set before Exists because facade calls on a value, such as
				// Exists(IRegValue), open entry.Parent. The bool that Exists returns is discarded
				// here.
				regEntries[i].Parent = entry;
				regEntries[i].Exists();
			}
			
			return regEntries;
		}

		public virtual bool Write( IRegBranch entry )
		{
			IRegFacade regTreeFacade = RegTreeFacade.GetInstance();
			return regTreeFacade.Write( entry );
		}
		
		public virtual bool Delete( IRegBranch entry )
		{
			IRegFacade regTreeFacade = RegTreeFacade.GetInstance();
			return regTreeFacade.Delete( entry );
		}
		
		public virtual bool DeleteBranches( IRegBranch entry )
		{
			IRegFacade regTreeFacade = RegTreeFacade.GetInstance();
			return regTreeFacade.DeleteBranches( entry );
		}
		
		public virtual bool DeleteValues( IRegBranch entry )
		{
			IRegFacade regTreeFacade = RegTreeFacade.GetInstance();
			return regTreeFacade.DeleteValues( entry );
		}
		
		
		public virtual bool Exists( IRegBranch entry )
		{
			IRegFacade regTreeFacade = RegTreeFacade.GetInstance();
			return regTreeFacade.Exists( entry );
		}

		public virtual object Read( IRegValue entry )
		{
			IRegFacade regTreeFacade = RegTreeFacade.GetInstance();
			return regTreeFacade.Read( entry );
		}
	
		public virtual bool Write( IRegValue entry )
		{
			IRegFacade regTreeFacade = RegTreeFacade.GetInstance();

			// An empty value with EmptyDelete set is removed from the registry, while any other
			// value goes to a normal write.
			if( entry.EmptyDelete && entry.ValueConverter.EmptyEquals( entry.Value ) )
			{
				return regTreeFacade.Delete( entry );
			}
			
			return regTreeFacade.Write( entry );
		}

		public virtual bool Delete( IRegValue entry )
		{
			IRegFacade regTreeFacade = RegTreeFacade.GetInstance();
			return regTreeFacade.Delete( entry );
		}

		public virtual bool Exists( IRegValue entry )
		{
			IRegFacade regTreeFacade = RegTreeFacade.GetInstance();
			return regTreeFacade.Exists( entry );
		}

	}
}
