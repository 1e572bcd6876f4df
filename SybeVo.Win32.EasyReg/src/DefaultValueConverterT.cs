/*
 * Converters that move a registry value between the raw form kept in RegistryValue.RegValue and
 * the form handed out by RegistryValue.Value, with one class per kind of data. ConvertToValue
 * turns raw data into the program form and answers null with the configured default from GetEmpty.
 * ConvertToRegValue goes the other way and keeps null as null. Most converters check the exact
 * runtime type and throw ArgumentException on a mismatch, and RegistryValue relies on that throw
 * to reject read data of the wrong kind.
 */
using System;
using System.Drawing;

namespace SybeVo.Win32.EasyReg
{
	/// <summary>
	/// Passes values through unchanged in both directions; only the null-to-default mapping
	/// applies.
	/// </summary>
	public class DefinedObjectConverter : IValueConvertable
	{
		/// <summary>
		/// A null read yields this object as it is, so whatever is passed to the constructor, null
		/// included, is what Value reports for a missing value.
		/// </summary>
		public object DefaultValue = new object();

		public DefinedObjectConverter(){}

		public DefinedObjectConverter( object defaultValue )
		{
			DefaultValue = defaultValue;
		}

		public object ConvertToValue( object source )
		{
			if ( source == null )
			{
				return GetEmpty();
			}
			return source;
		}

		public object ConvertToRegValue( object source )
		{
			if ( source == null )
			{
				return null;
			}
			return source;
		}

		public object GetEmpty()
		{
			return DefaultValue;
		}

		public bool EmptyEquals( object value )
		{
			return value.Equals( GetEmpty() );
		}
	}

	public class DefinedStringConverter : IValueConvertable
	{
		public string DefaultValue = String.Empty;

		public DefinedStringConverter(){}

		public DefinedStringConverter( string defaultValue )
		{
			DefaultValue = defaultValue;
		}
        
		public object ConvertToValue( object source )
		{
			if ( source == null )
			{
				return GetEmpty();
			}

			// The check is on the exact type, so any non-string, such as an int read from a DWORD
			// value, throws.
			if ( typeof(string) != source.GetType() )
			{
				throw new ArgumentException();
			}

			// Both directions strip every line feed and carriage return, so "a\r\nb" becomes "ab"
			// and no line break passes into or out of the registry.
			source = ((string)source).Replace("\n", "");
			source = ((string)source).Replace("\r", "");
			return (string)source;
		}

		public object ConvertToRegValue( object source )
		{
			if ( source == null )
			{
				return null;
			}

			if ( typeof(string) != source.GetType() )
			{
				throw new ArgumentException();
			}

			source = ((string)source).Replace("\n", "");
			source = ((string)source).Replace("\r", "");
			return (string)source;
		}

		public object GetEmpty()
		{
			return DefaultValue;
		}

		public bool EmptyEquals( object value )
		{
			return value.Equals( GetEmpty() );
		}
	}

	public class DefinedMultiStringConverter : IValueConvertable
	{
		public string[] DefaultValue;

		public DefinedMultiStringConverter()
		{
			DefaultValue = new string[0];
		}

		public DefinedMultiStringConverter( string[] defaultValue )
		{
			DefaultValue = new string[0];
			DefaultValue = defaultValue;
		}

		public object ConvertToValue( object source )
		{
			if ( source == null )
			{
				return GetEmpty();
			}

			if ( typeof(string[]) != source.GetType() )
			{
				throw new ArgumentException();
			}

			// Only line feeds are removed and carriage returns stay; the passed array is changed
			// in place and returned as the same instance, so the caller's array is altered too.
			for ( int i=0; i<((string[])source).Length; i++ )
			{
				((string[])source)[i] = ((string[])source)[i].Replace("\n", "");
			}

			return (string[])source;
		}

		public object ConvertToRegValue( object source )
		{
			if ( source == null )
			{
				return null;
			}

			if ( typeof(string[]) != source.GetType() )
			{
				throw new ArgumentException();
			}

			for ( int i=0; i<((string[])source).Length; i++ )
			{
				((string[])source)[i] = ((string[])source)[i].Replace("\n", "");
			}

			return (string[])source;
		}

		public object GetEmpty()
		{
			return DefaultValue;
		}

		public bool EmptyEquals( object value )
		{
			// Empty means a zero-length string[], whatever DefaultValue holds; any other type, or
			// any array with elements, gives false.
			if ( typeof(string[]) == value.GetType() && ((string[])value).Length < 1 )
			{
				return true;
			}

			return false;
		}
	}

	public class DefinedDwordConverter : IValueConvertable
	{
		public int DefaultValue = 0;

		public DefinedDwordConverter(){}

		public DefinedDwordConverter( Int32 defaultValue )
		{
			DefaultValue = defaultValue;
		}

		public object ConvertToValue( object source )
		{
			if ( source == null )
			{
				return GetEmpty();
			}

			// Only short and int are accepted, so a long throws even when it would fit; a short
			// such as 7 comes back as the int 7.
			if ( typeof(short) != source.GetType() && typeof(int) != source.GetType() )
			{
				throw new ArgumentException();
			}

			return Convert.ToInt32( source );
		}

		public object ConvertToRegValue( object source )
		{
			if ( source == null )
			{
				return null;
			}
			
			if ( typeof(short) != source.GetType() && typeof(int) != source.GetType() )
			{
				throw new ArgumentException();
			}

			return Convert.ToInt32( source );
		}

		public object GetEmpty()
		{
			return DefaultValue;
		}

		public bool EmptyEquals( object value )
		{
			return value.Equals( GetEmpty() );
		}
	}

	/// <summary>
	/// Maps a bool to two raw values chosen by the caller. With TrueValue 1 and FalseValue 0, true
	/// is stored as 1, raw 1 reads as true, and raw 0 or any other value such as 5 reads as false.
	/// With the parameterless constructor both are null, so either bool is stored as null.
	/// </summary>
	public class DefinedBoolConverter : IValueConvertable
	{
		public object TrueValue = null;

		public object FalseValue = null;

		public bool DefaultValue = false;

		public DefinedBoolConverter(){}

		public DefinedBoolConverter( object trueValue, object falseValue )
		{
			TrueValue		= trueValue;
			FalseValue		= falseValue;
		}

		public DefinedBoolConverter( object trueValue, object falseValue, bool defaultValue )
		{
			TrueValue		= trueValue;
			FalseValue		= falseValue;
			DefaultValue	= defaultValue;
		}

		public object ConvertToValue( object source )
		{
			if ( source == null )
			{
				return GetEmpty();
			}

			// Only a match with TrueValue gives true; FalseValue is not consulted when reading.
			if ( source.Equals( TrueValue ) )
			{
				return true;
			}
			
			return false;

		}

		public object ConvertToRegValue( object source )
		{
			if ( source == null )
			{
				return null;
			}

			if ( typeof(bool) != source.GetType() )
			{
				throw new ArgumentException();
			}

			if ( (bool)source )
			{
				return TrueValue;
			}

			return FalseValue;
		}

		public object GetEmpty()
		{
			return DefaultValue;
		}

		public bool EmptyEquals( object value )
		{
			return value.Equals( GetEmpty() );
		}
	}

	public class DefinedBytesConverter : IValueConvertable
	{
		public byte[] DefaultValue;

		public DefinedBytesConverter()
		{
			DefaultValue	= new byte[0];
		}

		public DefinedBytesConverter( byte[] defaultValue )
		{
			DefaultValue	= new byte[0];
			DefaultValue	= defaultValue;
		}

		public object ConvertToValue( object source )
		{
			if ( source == null )
			{
				return GetEmpty();
			}

			if ( typeof(byte[]) != source.GetType() )
			{
				throw new ArgumentException();
			}
			// The array is returned as it is, not copied, in both directions.
			return (byte[])source;
		}

		public object ConvertToRegValue( object source )
		{
			if ( source == null )
			{
				return null;
			}

			if ( typeof(byte[]) != source.GetType() )
			{
				throw new ArgumentException();
			}
			return (byte[])source;
		}

		public object GetEmpty()
		{
			return DefaultValue;
		}

		public bool EmptyEquals( object value )
		{
			// Same zero-length rule as the string-array converter.
			if ( typeof(byte[]) == value.GetType() && ((byte[])value).Length < 1 )
			{
				return true;
			}

			return false;
		}
	}

	/// <summary>
	/// Stores a Color as bytes: red, green and blue go into a four-byte array, and reading rebuilds
	/// an opaque color from the first three bytes.
	/// </summary>
	public class DefinedColorToBytesConverter : IValueConvertable
	{
		public Color DefaultValue = Color.Empty;

		public DefinedColorToBytesConverter(){}

		public DefinedColorToBytesConverter( Color defaultValue )
		{
			DefaultValue = defaultValue;
		}

		public object ConvertToValue( object source )
		{
			if ( source == null )
			{
				return GetEmpty();
			}

			if ( typeof(byte[]) != source.GetType() )
			{
				throw new ArgumentException();
			}
			return BytesToColor((byte[])source);
		}

		public object ConvertToRegValue( object source )
		{
			if ( source == null )
			{
				return null;
			}

			if ( typeof(Color) != source.GetType() )
			{
				throw new ArgumentException();
			}

			// Color.Empty is stored as null, so on reading it takes the null path to DefaultValue
			// rather than going through bytes.
			if ( source.Equals( Color.Empty ) )
			{
				return null;
			}

			// The fourth byte stays zero and alpha is not stored, so Color.FromArgb(10, 20, 30)
			// becomes {10, 20, 30, 0}.
			byte[] target = new byte[4];
			target[0] = ((Color)source).R;
			target[1] = ((Color)source).G;
			target[2] = ((Color)source).B;

			return target;
		}

		public object GetEmpty()
		{
			return DefaultValue;
		}

		public bool EmptyEquals( object value )
		{
			return value.Equals( GetEmpty() );
		}

		private Color BytesToColor( byte[] colorRGBArray )
		{
			// A zero-length array reads back as Color.Empty, not as DefaultValue.
			if ( colorRGBArray.Length < 1 )
			{
				return Color.Empty;
			}

			int[] colorRGB = new Int32[3];

			int index = 0;

			if ( colorRGBArray == null ) return new Color();

			// Bytes past the third are ignored and missing ones stay zero: {255, 128} gives R 255,
			// G 128, B 0, and the three-argument FromArgb sets alpha to 255.
			for ( int i = 0; i < colorRGBArray.Length; i++ )
			{
				if ( index <= 2)
				{
					colorRGB[index] = Convert.ToInt32( colorRGBArray[i] );
					index++;
				}
			}

			return Color.FromArgb( colorRGB[0], colorRGB[1], colorRGB[2] );
		}
	}
}
