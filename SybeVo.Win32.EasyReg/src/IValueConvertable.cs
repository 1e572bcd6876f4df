/*
 * The two-way conversion contract used by RegistryValue, plus an empty default.
 */
namespace SybeVo.Win32.EasyReg
{
	public interface IValueConvertable
	{
		object ConvertToValue( object source );

		object ConvertToRegValue( object source );

		object GetEmpty();

		bool EmptyEquals( object value );
	}
}
