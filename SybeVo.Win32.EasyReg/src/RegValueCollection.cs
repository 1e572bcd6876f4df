/*
 * A Hashtable of RegistryValue entries, keyed by name, that remembers three things per key: a
 * system default given by the caller, a snapshot of the value when it was added, and whether the
 * value existed then. Write saves every entry. LoadDefault and LoadSysDefault push the remembered
 * values back into the entries, and WriteDefault builds on them to put the registry back as it was
 * at add time. ValueConverter picks a shared converter instance from a sample value or from a
 * RegistryValueKind.
 */
using System;
using System.Collections;

namespace SybeVo.Win32.EasyReg
{
	public class RegValueCollection : Hashtable, IRegistryValueControllable
	{
		private Hashtable _SysDefault = new Hashtable();
		
		private Hashtable _Default = new Hashtable();

		private Hashtable _Exists = new Hashtable();

        public RegValueCollection() 
		{}

		public new RegistryValue this[ object key ]
		{
			get
			{
				return (RegistryValue)base[ key ];
			}
			set
			{
				base[ key ] = value;
			}
		}

		public void Add( RegistryValue entry, object setupDefault )
		{
			this.Add( entry.Name, entry, setupDefault );
		}

		public void Add( string key, RegistryValue entry, object setupDefault )
		{
			// The base Add runs first, so a duplicate key throws before any side table is touched,
			// and the tables stay in step with the entries.
			base.Add( key, entry );
			_SysDefault.Add( key, setupDefault );
			// Exists queries the registry at this moment and also updates the entry's Enable;
			// WriteDefault later uses the stored result to choose between writing and deleting.
			_Exists.Add( key, entry.Exists() );
			if ( entry.Value == null )
			{
				_Default.Add( key, entry.Value );
			}
			else if ( entry.Value.GetType().Equals( typeof(byte[]) ) )
			{
				// Arrays are copied so that later changes to the entry's array, such as in-place
				// edits by a converter, do not alter the snapshot.
				_Default.Add( key, CopyBytes( (byte[])entry.Value ) );
			}
			else if ( entry.Value.GetType().Equals( typeof(string[]) ) )
			{
				_Default.Add( key, CopyStrings( (string[])entry.Value ) );
			}
			else
			{
				_Default.Add( key, entry.Value );
			}
		}

		public bool Write()
		{
			// Stops at the first failed write; entries already written stay written, and Hashtable
			// order decides which ones those are.
			foreach ( RegistryValue entry in Values )
			{
				if ( !entry.Write() )
				{
					return false;
				}
			}
			return true;
		}
		private byte[] CopyBytes( byte[] sourceBytes )
		{
			byte[] a = new byte[sourceBytes.Length];
			for ( int i=0; i<sourceBytes.Length; i++ )
			{
				a[i] = sourceBytes[i];
			}
			return a;
		}

		private string[] CopyStrings( string[] sourceStrings )
		{
			string[] a = new string[sourceStrings.Length];
			for ( int i=0; i<sourceStrings.Length; i++ )
			{
				a[i] = sourceStrings[i];
			}
			return a;
		}
		
		public void Remove( RegistryValue entry )
		{
			if ( !this.ContainsValue( entry ) )
			{
				return;
			}

			// Keys returns a fresh array, so removing entries while iterating over it is allowed.
			foreach ( string key in this.Keys )
			{
				if ( entry.Equals( this[key] ) )
				{
					this.Remove( key );
					_SysDefault.Remove( key );
					_Default.Remove( key );
					_Exists.Remove( key );
					return;
				}
			}
		}

		public void LoadSysDefault()
		{
			foreach ( string key in Keys )
			{
				// Assigning Value goes through each entry's converter, so a default of the wrong
				// type throws ArgumentException.
				this[key].Value = _SysDefault[key];
			}
		}

		public void LoadDefault()
		{
			foreach ( string key in Keys )
			{
				this[key].Value = _Default[key];
			}
		}

        public override ICollection Keys
		{
			get
			{
                ArrayList keylist = new ArrayList();
				foreach ( string key in base.Keys )
				{
					keylist.Add( key );
				}
				// Sorting gives the load and write-default loops a fixed order by key name.
				keylist.Sort();
				return keylist.ToArray();
			}
		}

		public object SysDefault( string key )
		{
			return _SysDefault[ key ];
		}
		/// <summary>
		/// 초기 저장 형태로 바꾸면서 Write 합니다.
		/// 바꿀 당시 해당 엔트리가 존재했는지 확인합니다.
		/// 이전에 값이 저장되어 있지 않은 경우 Delete 합니다.
		/// </summary>
		public bool WriteDefault()
		{
            LoadDefault();
			
			foreach ( string key in Keys )
			{
				// An entry that was absent when added is deleted rather than written, so restoring
				// also removes values created since then.
				if ( !Exists( key ) )
				{
					if ( !this[key].Delete() )
					{
						return false;
					}
					continue;
				}

				if ( !this[key].Write() )
				{
					return false;
				}
			}
			return true;
		}

		public object Default( string key )
		{
			return _Default[ key ];
		}

		public bool Exists( string key )
		{
			// Unboxing throws for a key that was never added, because the lookup yields null.
			return (bool)_Exists[key];
		}
	}

	public class ValueConverter
	{
		public static IValueConvertable GetConverter( object value )
		{
			// The value must not be null, since its type is read. Short and int both map to the
			// DWORD converter, and any type not listed falls back to the object converter.
			if ( typeof(string) == value.GetType() )
			{
				return StringConverter.GetInstance();
			}
			else if ( typeof(string[]) == value.GetType() )
			{
				return MultiStringConverter.GetInstance();
			}
			else if ( typeof(short) == value.GetType() || 
				typeof(int) == value.GetType() )
			{
				return DwordConverter.GetInstance();
			}
			else if ( typeof(byte[]) == value.GetType() )
			{
				return BytesConverter.GetInstance();
			}
			else
			{
				return ObjectConverter.GetInstance();
			}
		}

		public static IValueConvertable GetConverter( RegistryValueKind kind )
		{
			// String and ExpandString share one converter; kinds with no branch here, such as
			// Unknown, get the object converter.
			if ( RegistryValueKind.String == kind || RegistryValueKind.ExpandString == kind )
			{
				return StringConverter.GetInstance();
			}
			else if ( RegistryValueKind.MultiString == kind )
			{
				return MultiStringConverter.GetInstance();
			}
			else if ( RegistryValueKind.DWord == kind )
			{
				return DwordConverter.GetInstance();
			}
			else if ( RegistryValueKind.Binary == kind )
			{
				return BytesConverter.GetInstance();
			}
			else
			{
				return ObjectConverter.GetInstance();
			}
		}
	}
}
