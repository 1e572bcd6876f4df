/*
 * The storage backend. RegistryValue reaches it through its parent's TreeAccessor and stores the
 * bool results of these calls in Enable, while reading a value returns the raw object.
 */
namespace SybeVo.Win32.EasyReg
{
	public interface IRegTreeAccessible
	{
		IRegEntry[] Read( IRegBranch entry );

		bool Write( IRegBranch entry );

		bool Delete( IRegBranch entry );

		bool Exists( IRegBranch entry );

		bool DeleteBranches( IRegBranch entry );

		bool DeleteValues( IRegBranch entry );

#region RegValue 제어

		object Read( IRegValue entry );

		bool Write( IRegValue entry );

		bool Delete( IRegValue entry );

		bool Exists( IRegValue entry );

#endregion
	}
}
