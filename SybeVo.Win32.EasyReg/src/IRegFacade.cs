/*
 * Groups the write, read, existence and delete calls for branches and values, plus reading a
 * branch's sub-keys and its values separately as entry arrays.
 */
namespace SybeVo.Win32.EasyReg
{
	/// <summary>
	/// IRegTreeAccessible의 Facade 입니다.
	/// </summary>
	public interface IRegFacade
	{
		bool Write( IRegBranch entry );

		bool Write( IRegValue entry );

		IRegEntry[] ReadSubKey( IRegBranch entry );

		IRegEntry[] ReadValue( IRegBranch entry );

		object Read( IRegValue entry );

		bool Exists( IRegBranch entry );

		bool Exists( IRegValue entry );

		bool Delete( IRegBranch entry );

		bool Delete( IRegValue entry );

		bool DeleteBranches( IRegBranch entry );

		bool DeleteValues( IRegBranch entry );
	}
}
