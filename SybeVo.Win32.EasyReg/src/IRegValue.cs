/*
 * A registry entry holding data, with a program form and a raw form linked by its converter.
 */
namespace SybeVo.Win32.EasyReg
{
	public interface IRegValue : IRegEntry
	{
		object Value
		{
			get;
			set;
		}

		object RegValue
		{
			get;
			set;
		}

		IValueConvertable ValueConverter
		{
			get;
			set;
		}

		bool EmptyDelete
		{
			get;
			set;
		}

		void Copy(IRegValue entry);
	}
}
