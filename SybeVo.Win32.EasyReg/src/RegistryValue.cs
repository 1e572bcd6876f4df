/*
 * Represents one named registry value under a parent branch. It keeps a single raw object and uses
 * its converter to give out and accept the program form through Value, while RegValue sets the raw
 * form directly after checking it. Read, Write, Exists and Delete all go through the parent's
 * TreeAccessor and store their result in Enable. Exec runs whichever of these Command selects.
 */
using System;

namespace SybeVo.Win32.EasyReg
{
	public class RegistryValue : IRegValue
	{
		private IValueConvertable _valueConverter;

		private object _value = null;

		private string _name = String.Empty;

		private bool _enable = false;

		private IRegBranch _parent	= null;

		public RegCommandOperation _command = RegCommandOperation.Add;

		private bool emptyDelete = false;

		public RegistryValue() 
		{
			this.ValueConverter = ObjectConverter.GetInstance();
			_enable = false;
		}

		public RegistryValue(IRegBranch parent, string name)
		{
			this.ValueConverter = ObjectConverter.GetInstance();
			_enable = false;
			// Name is set before Parent so that the branch receiving this entry in Add already
			// sees the name. Parent must not be null here, because Read then reads
			// Parent.TreeAccessor.
			Name = name;
			Parent = parent;
			Read();
		}

		public RegistryValue(IRegBranch parent, string name, IValueConvertable ivc)
		{
			this.ValueConverter = ivc;
			_enable = false;
			Name = name;
			Parent = parent;
			Read();
		}

		public RegistryValue(IRegBranch parent, string name, IValueConvertable ivc, bool emptyDelete)
		{
			this.ValueConverter = ivc;
			_enable = false;
			Name = name;
			Parent = parent;
			EmptyDelete = emptyDelete;
			Read();
		}

		public RegCommandOperation Command
		{
			get
			{
				return _command;
			}
			set
			{
				_command = value;
			}
		}

		public IRegBranch Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				if ( value == null )
				{
					_parent = null;
					return;
				}

				// Moving to a new branch first removes the entry from the old one; assigning null
				// only clears the reference.
				if ( Parent != null )
				{
					Parent.Remove( this );
				}
				_parent = value;
				Parent.Add( this );
			}
		}

		public bool Enable
		{
			get
			{
				return _enable;
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				// Line breaks are stripped, so "a\nb" is stored as "ab".
				value = value.Replace("\n", "");
				value = value.Replace("\r", "");
				_name = value;
			}
		}

		public IRegTreeAccessible TreeAccessor
		{
			get
			{
				return Parent.TreeAccessor;
			}
			// The setter ignores its value; the accessor always comes from the parent.
			set
			{
			}
		}

		public bool Exec()
		{
			switch ( Command )
			{
				case RegCommandOperation.Add:
					return Write();

				case RegCommandOperation.Delete:
					return Delete();

				case RegCommandOperation.Exists:
					return Exists();
                
				case RegCommandOperation.Read:
					return Read();

				default:
					return true;
			}
		}

		public bool Exec( IRegEntry entry )
		{
			return Exec();
		}

		public bool Read()
		{
			// Value is reset to the converter's empty form first, so a failed read leaves the
			// default rather than the old data.
			Value = this.ValueConverter.GetEmpty();

			if ( Parent.TreeAccessor == null )
			{
				return false;
			}

            object readObj = Parent.TreeAccessor.Read( this );
			// A null read does not by itself count as absence; Exists decides Enable.
			if ( readObj == null )
			{
				_enable = Exists();
				return Enable;
			}

			try
			{
				// Assigning RegValue throws when the converter rejects the data, for example an
				// int read for a string converter, and that marks the value as not enabled.
				RegValue = readObj;
			}
			catch 
			{
				_enable = false;
				return Enable;
			}
			_enable = true;
			return Enable;            
		}

		public bool Read( IRegEntry entry )
		{
			return Read();
		}

		public bool Write()
		{
			if ( Parent.TreeAccessor == null )
			{
				return false;
			}

			// Enable holds the accessor's result from the most recent operation, whichever
			// operation that was.
			_enable = Parent.TreeAccessor.Write( this );
			return Enable;
		}

		public bool Write( IRegEntry entry )
		{
			return Write();
		}

		public bool Exists()
		{
			if ( Parent.TreeAccessor == null )
			{
				return false;
			}

			_enable = Parent.TreeAccessor.Exists( this );
			return Enable;
		}

		public bool Delete()
		{
			if ( Parent.TreeAccessor == null )
			{
				return false;
			}

			_enable = Parent.TreeAccessor.Delete( this );
			return Enable;
		}

		public bool EmptyDelete
		{
			get{ return emptyDelete; }
			set{ emptyDelete = value; }
		}

		public object Value
		{
			get
			{
                if ( _value == null )
				{
					return this.ValueConverter.GetEmpty();
				}

				// The raw form is converted on every get; with a bool converter whose TrueValue is
				// 1, a stored 1 reads as true.
				return this.ValueConverter.ConvertToValue( _value );
			}
			set
			{
				_value = this.ValueConverter.ConvertToRegValue( value );
			}
		}

		public object RegValue
		{
			get
			{
				return _value;
			}
			set
			{
				try
				{
					// ConvertToValue is called only to validate and its result is discarded; any
					// exception becomes a plain ArgumentException.
					this.ValueConverter.ConvertToValue( value );
					_value = value;
				}
				catch
				{
					throw new ArgumentException();
				}
			}
		}

		public IValueConvertable ValueConverter
		{
			set
			{
				_valueConverter = value;
			}
			get
			{
				return _valueConverter;
			}
		}

		public void Copy( IRegEntry entry )
		{
			// Only an exact RegistryValue is copied; other entry types, subclasses included, are
			// ignored.
			if(entry.GetType().Equals(typeof(RegistryValue)))
			{
				this.Copy((IRegValue)entry);
			}
		}

		public void Copy( IRegValue entry )
		{
			// Data flows from this instance into the argument, not the other way.
			entry.Command	= this.Command;
			entry.Name		= this.Name;
			entry.RegValue	= this.RegValue;
		}
	}
}
