/*
 * Wraps the native registry calls in RegistryAPI behind IRegFacade, turning branches and values
 * into opened key handles and results back into entry objects. Each operation opens a key with
 * only the access it needs, does its work and closes that handle, mostly in a finally block.
 * Failures come back as false, null or empty arrays instead of exceptions. Deleting something
 * already absent, or writing a branch that already exists, counts as success. Enumerations walk
 * names by index into a 256-character buffer until a call stops returning success.
 */
namespace SybeVo.Win32.EasyReg
{
	using System;
	using System.Collections;
	using System.Text;

	/// <summary>
	/// Registryのアクセスを包み隠す
	/// </summary>
	public class RegTreeFacade : IRegFacade // RegistryAPI
	{
		/// <summary>
		/// Created lazily by GetInstance and shared by both accessors.
		/// </summary>
		static RegTreeFacade instance;
		
		private RegTreeFacade()
		{
		}
		
		public static RegTreeFacade GetInstance()
		{
			if( instance == null )
			{
				instance = new RegTreeFacade();
			}
			return instance;
		}
		
		public bool Write( IRegBranch entry )
		{
			// An existing key is reported as written without being opened again.
			if( Exists( entry ) )
			{
				return true;
			}
			
			UIntPtr baseKeyHandle = UIntPtr.Zero;
			try
			{
				// Opening through MakeRegHandle with CreateSubKey access is what creates the key,
				// and a nonzero handle is taken as success and closed in finally.
				baseKeyHandle = RegistryAPI.MakeRegHandle( entry, RegistryAPI.KeyAccess.CreateSubKey );

				return UIntPtr.Zero != baseKeyHandle;
			}
			catch
			{
				return false;
			}
			finally
			{
				// 開いたものは、常に閉じる
				if( UIntPtr.Zero != baseKeyHandle )
				{
					RegistryAPI.RegCloseKey( baseKeyHandle );
				}
			}
		}

		public bool Write( IRegValue entry )
		{
			if( entry.RegValue == null )
			{
				// ConstEntryなら書き込まない
				return true;
			}
			
			UIntPtr baseKeyHandle = UIntPtr.Zero;
			try
			{
				// 親がいるかで場合わけ
				if( UIntPtr.Zero.Equals( baseKeyHandle = RegistryAPI.MakeRegHandle( entry.Parent, RegistryAPI.KeyAccess.Write ) ) )
				{
					return false;
				}
				
				RegistryValueKind valueKind = RegistryAPI.GetValueKind( entry.RegValue );
				// A kind that can't be determined from RegValue is skipped but still reported as
				// success.
				if( RegistryValueKind.Unknown.Equals( valueKind ) )
				{
					return true;
				}
				
				// The size passed to RegSetValueEx is the length of the converted array, so the
				// converter alone decides how many bytes are stored.
				byte[] bytes = RegistryAPI.ValueConvert( valueKind, entry );
				
				return RegistryAPI.ERROR_SUCCESS == RegistryAPI.RegSetValueEx( baseKeyHandle, entry.Name, UIntPtr.Zero, valueKind, bytes, (uint)bytes.Length );
			}
			catch( Exception e )
			{
				// The exception is printed to the console and turned into false, and finally still
				// closes the handle.
				Console.WriteLine( "error " + e.Message );
				return false;
			}
			finally
			{
				if( ! UIntPtr.Zero.Equals( baseKeyHandle ) )
				{
					RegistryAPI.RegCloseKey( baseKeyHandle );
				}
			}		
		}
		
		/// <summary>
		/// このエントリの下の階層のエントリを取得する
		/// </summary>
		/// <param name="entry">元</param>
		/// <returns>指定したエントリの直接下の階層のエントリ配列</returns>
		public IRegEntry[] ReadSubKey( IRegBranch entry )
		{
			// A missing key yields an empty array rather than null, so callers such as the
			// accessors' Read can use Length directly.
			if( ! Exists( entry ) )
			{
				return new RegBranch[]{};
			}
			
			ArrayList branches = new ArrayList();
			
			UIntPtr baseKeyHandle = RegistryAPI.GetRegHandle( entry, RegistryAPI.KeyAccess.EnumerateSubKeys );
			if( UIntPtr.Zero.Equals( baseKeyHandle ) )
			{
				return new RegBranch[]{};
			}
			
			StringBuilder sb = new StringBuilder( 256 );
			int index = 0;
			// length is both input and output: it passes the buffer capacity in, and the call
			// replaces it with the length of the name it wrote. It is therefore reset to the
			// capacity after each hit, or a longer next name would not fit.
			int length = sb.Capacity;
			
			try
			{
				// index picks which subkey the call copies into sb, and the loop ends at the first
				// call that does not return success, which includes stepping past the last subkey.
				while( RegistryAPI.ERROR_SUCCESS.Equals( RegistryAPI.RegEnumKeyEx( baseKeyHandle, index, sb, ref length
				                                          ,UIntPtr.Zero,UIntPtr.Zero,UIntPtr.Zero,UIntPtr.Zero ) ) )
				{
					if( ! "".Equals( sb.ToString() ) )
					{
						// Only Key is set on the new branch, and parent links are left to the
						// caller, as RegTreeBuildAccessor does.
						RegBranch regBranch = new RegBranch();
						regBranch.Key = sb.ToString();
						branches.Add( regBranch );
						length = sb.Capacity;
						index++;
					}
				}
			}
			catch
			{
				return new RegBranch[]{};
			}
			finally
			{
				if( ! UIntPtr.Zero.Equals( baseKeyHandle ) )
				{
					RegistryAPI.RegCloseKey( baseKeyHandle );
				}
			}
			// The exception path and the normal path both close the handle, but only the normal
			// path returns the collected branches.
			return (RegBranch[])branches.ToArray( typeof( RegBranch ) );
		}

		/// <summary>
		/// このエントリの下の値を取得する
		/// </summary>
		/// <param name="entry">元</param>
		/// <returns>指定したエントリの直下の値配列</returns>
		public IRegEntry[] ReadValue( IRegBranch entry )
		{
			if( ! Exists( entry ) )
			{
				return new RegistryValue[]{};
			}
			
			ArrayList values = new ArrayList();
			
			// Enumerating values needs only query access on the branch itself.
			UIntPtr baseKeyHandle = RegistryAPI.GetRegHandle( entry, RegistryAPI.KeyAccess.QueryValue );
			if( UIntPtr.Zero.Equals( baseKeyHandle ) )
			{
				return new RegistryValue[]{};
			}
			
			StringBuilder sb = new StringBuilder( 256 );
			int index = 0;
			int length = sb.Capacity;
			try
			{
				while( RegistryAPI.ERROR_SUCCESS.Equals( RegistryAPI.RegEnumValue( baseKeyHandle, index, sb, ref length
				                                         ,UIntPtr.Zero,UIntPtr.Zero,UIntPtr.Zero,UIntPtr.Zero ) ) )
				{
					// Only the name and converter are gathered, and the value's data is not read
					// here but later through Read(IRegValue).
					RegistryValueKind valueKind = RegistryAPI.GetValueKind( baseKeyHandle, sb.ToString() );
					IValueConvertable valueConverter = RegistryAPI.GetValueConverter( valueKind );
					
					RegistryValue registryValue = new RegistryValue();
					registryValue.Name = sb.ToString();
					registryValue.ValueConverter = valueConverter;
					values.Add( registryValue );
					
					length = sb.Capacity;
					index++;
				}
			}
			catch
			{
				return new RegistryValue[]{};
			}
			finally
			{
				if( ! UIntPtr.Zero.Equals( baseKeyHandle ) )
				{
					RegistryAPI.RegCloseKey( baseKeyHandle );
				}
			}
			// An exception part way through discards every name found so far and returns an empty
			// array.
			return (IRegEntry[])values.ToArray( typeof( IRegEntry ) );
		}
	
		/// <summary>
		/// レジストリから取得する
		/// </summary>
		/// <param name="entry">値のエントリ</param>
		public object Read( IRegValue entry )
		{
			if( ! Exists( entry ) )
			{
				return null;
			}
			
			// The parent branch's key is opened, since a value is read through the key that holds
			// it.
			UIntPtr baseKeyHandle = RegistryAPI.GetRegHandle( entry.Parent, RegistryAPI.KeyAccess.QueryValue );
			if( UIntPtr.Zero.Equals( baseKeyHandle ) )
			{
				return null;
			}
			
			RegistryValueKind valueKind= RegistryValueKind.Unknown;
			byte[] buffer = null;
			uint length = 0;
			
			// 長さを求める
			RegistryAPI.RegQueryValueEx(
				baseKeyHandle, entry.Name, UIntPtr.Zero, ref valueKind, null, ref length );
			// The first call passes a null buffer only to learn the data size, so a 4-byte DWORD
			// gives length 4 and a 4-byte buffer. The second call then fills the buffer and
			// valueKind.
			buffer = new byte[ length ];
			// 値を読む
			RegistryAPI.RegQueryValueEx(
				baseKeyHandle, entry.Name, UIntPtr.Zero, ref valueKind, buffer, ref length );

			// The handle is closed before conversion, since ValueConvert needs only the copied
			// bytes and the kind.
			if( ! UIntPtr.Zero.Equals( baseKeyHandle ) )
			{
				RegistryAPI.RegCloseKey( baseKeyHandle );
			}
			
			
			return RegistryAPI.ValueConvert( valueKind, buffer );
		}
		

		public bool Exists( IRegBranch entry )
		{
			// A key exists when it can be opened with query access, and the probe handle is closed
			// right away.
			UIntPtr registryHandle = RegistryAPI.GetRegHandle( entry, RegistryAPI.KeyAccess.QueryValue );
			if( ! UIntPtr.Zero.Equals( registryHandle ) )
			{
				RegistryAPI.RegCloseKey( registryHandle );
				return true;
			}
			return false;
		}

		public bool Exists( IRegValue entry )
		{
			UIntPtr registryHandle = RegistryAPI.GetRegHandle( entry.Parent, RegistryAPI.KeyAccess.QueryValue );
			if( UIntPtr.Zero.Equals( registryHandle ) )
			{
				return false;
			}
			try
			{
				// A value exists when its kind is anything but Unknown, and any exception from the
				// lookup counts as absent.
				return ! RegistryValueKind.Unknown.Equals( RegistryAPI.GetValueKind( registryHandle, entry.Name ) );
			}
			catch
			{
				return false;
			}
			finally
			{
				if( ! UIntPtr.Zero.Equals( registryHandle ) )
				{
					RegistryAPI.RegCloseKey( registryHandle );
				}
			}
		}
		
		
		
		
		
		public bool Delete( IRegBranch entry )
		{
			// A key that is already missing counts as deleted.
			if( ! Exists( entry ) )
			{
				return true;
			}
			
			try
			{
				// The key is deleted by its Path under the root handle of its BaseKey, not through
				// a handle to the key itself.
				return RegistryAPI.ERROR_SUCCESS == RegistryAPI.RegDeleteKey( RegistryAPI.GetRegHandle( entry.BaseKey ), entry.Path );
			}
			catch
			{
				return false;
			}
		}

		public bool Delete( IRegValue entry )
		{
			// A value that is already missing counts as deleted.
			if( ! Exists( entry ) )
			{
				return true;
			}
			
			// Deleting needs set-value access on the parent key that holds the value.
			UIntPtr registryHandle = RegistryAPI.GetRegHandle( entry.Parent, RegistryAPI.KeyAccess.SetValue );
			if( UIntPtr.Zero.Equals( registryHandle ) )
			{
				return false;
			}
			try
			{
				return RegistryAPI.ERROR_SUCCESS == RegistryAPI.RegDeleteValue( registryHandle, entry.Name );
			}
			catch
			{
				return false;
			}
			finally
			{
				if( ! UIntPtr.Zero.Equals( registryHandle ) )
				{
					RegistryAPI.RegCloseKey( registryHandle );
				}
			}
		}

		public bool DeleteBranches( IRegBranch entry )
		{
			// The branch itself is kept, and only its direct subkeys are targeted.
			UIntPtr registryHandle = RegistryAPI.GetRegHandle( entry, RegistryAPI.KeyAccess.EnumerateSubKeys );
			if( UIntPtr.Zero.Equals( registryHandle ) )
			{
				return false;
			}
			
			StringBuilder sb = new StringBuilder( 256 );
			int index = 0;
			int length = sb.Capacity;
			// enum
			ArrayList names = new ArrayList();
			// All names are collected and the handle closed before any deletion, since deleting
			// during an index-based enumeration would shift the indices and skip subkeys.
			try
			{
				while( RegistryAPI.ERROR_SUCCESS.Equals( RegistryAPI.RegEnumKeyEx( registryHandle, index, sb, ref length
				                                          ,UIntPtr.Zero,UIntPtr.Zero,UIntPtr.Zero,UIntPtr.Zero ) ) )
				{
					if( ! "".Equals( sb.ToString() ) )
					{
						names.Add( sb.ToString() );
						length = sb.Capacity;
						index++;
					}
				}
			}
			catch
			{
				return false;
			}
			finally
			{
				if( ! UIntPtr.Zero.Equals( registryHandle ) )
				{
					RegistryAPI.RegCloseKey( registryHandle );
				}
			}
			// del
			foreach( string name in names )
			{
				// Each subkey path is Path, a backslash and the name, so "Software\App" and "Sub"
				// give "Software\App\Sub". RegDeleteKey results are ignored, so true is returned
				// once enumeration has succeeded.
				RegistryAPI.RegDeleteKey( RegistryAPI.GetRegHandle( entry.BaseKey ), entry.Path + @"\" + name );
			}
			
			return true;
		}

		public bool DeleteValues( IRegBranch entry )
		{
			// Enumeration uses query access, while deletion below reopens the key with set-value
			// access.
			UIntPtr registryHandle = RegistryAPI.GetRegHandle( entry, RegistryAPI.KeyAccess.QueryValue );
			if( UIntPtr.Zero.Equals( registryHandle ) )
			{
				return false;
			}
			
			StringBuilder sb = new StringBuilder( 256 );
			int index = 0;
			int length = sb.Capacity;
			// enum
			ArrayList names = new ArrayList();
			try
			{
				while( RegistryAPI.ERROR_SUCCESS.Equals( RegistryAPI.RegEnumValue( registryHandle, index, sb, ref length
				                                         ,UIntPtr.Zero,UIntPtr.Zero,UIntPtr.Zero,UIntPtr.Zero ) ) )
				{
					// Every returned name is kept, including an empty one, unlike the subkey
					// loops.
					names.Add( sb.ToString() );
					length = sb.Capacity;
					index++;
				}
			}
			catch
			{
				return false;
			}
			finally
			{
				if( ! UIntPtr.Zero.Equals( registryHandle ) )
				{
					RegistryAPI.RegCloseKey( registryHandle );
				}
			}
			// del
			
			registryHandle = RegistryAPI.GetRegHandle( entry, RegistryAPI.KeyAccess.SetValue );
			// If the reopen fails, false is returned after the names were collected, and every
			// value stays in place.
			if( UIntPtr.Zero == registryHandle )
			{
				return false;
			}
			
			try
			{
				foreach( string name in names )
				{
					// Return codes of RegDeleteValue are not checked, so only an exception turns
					// the result into false.
					RegistryAPI.RegDeleteValue( registryHandle, name );
				}
			}
			catch
			{
				return false;
			}
			finally
			{
				if( ! UIntPtr.Zero.Equals( registryHandle ) )
				{
					RegistryAPI.RegCloseKey( registryHandle );
				}
			}
			
			return true;
		}
	}
}
