/*
 * Acts as a single, lazily created instance that hands branch and value operations to the
 * RegTreeFacade singleton, fetching it afresh in each method. A branch read merges the subkeys and
 * values found in the registry into one array. For any child the branch already holds, it copies
 * that child's content into the freshly read object. A value write turns into a delete when
 * EmptyDelete is set and the value converter reports the value as empty.
 */
namespace SybeVo.Win32.EasyReg
{
	using System;

	/// <summary>
	/// すでに存在してたら、それをもつ
	/// </summary>
	public class RegTreeAccessor : IRegTreeAccessible
	{
		/// <summary>
		/// Created on the first GetInstance call and shared afterwards, and the private constructor
		/// leaves GetInstance as the only way to get one.
		/// </summary>
		static RegTreeAccessor instance;
		
		private RegTreeAccessor()
		{
		}
		
		public static RegTreeAccessor GetInstance()
		{
			if( instance == null )
			{
				instance = new RegTreeAccessor();
			}
			return instance;
		}
		
		// Entryを取得しにいく
		public virtual IRegEntry[] Read( IRegBranch entry )
		{
			IRegFacade regTreeFacade = RegTreeFacade.GetInstance();
			IRegEntry[] brances = regTreeFacade.ReadSubKey( entry );
			IRegEntry[] values = regTreeFacade.ReadValue( entry );
			
			// Subkeys come first and values follow, so 2 subkeys and 3 values give branches at
			// indices 0-1 and values at 2-4.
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
			// 既にあるエントリの内容を取得したデータにコピーする
			for( int i=0; i<regEntries.Length; i++ )
			{
				IRegEntry regEntry = regEntries[i];
				// For a name the branch already has, the freshly read object stays in the array
				// and only takes over the existing child's content, looked up by Name.
				if( entry.Contains( regEntries[i] ) )
				{
					regEntry.Copy( (IRegEntry)entry[ regEntries[i].Name ] );
				}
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
			
			// Both conditions must hold: with EmptyDelete off, an empty value is written as is,
			// and with it on, an empty value removes the registry value instead of storing it.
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
