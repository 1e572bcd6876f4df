/*
 * Every registry entry, branch or value, carries a Command that Exec dispatches on, together with
 * its parent branch. RegistryValue's Exec maps Add to Write, maps Delete, Exists and Read to the
 * methods of the same names, and treats None as success.
 */
namespace SybeVo.Win32.EasyReg
{
	public enum RegCommandOperation
	{
		None,
		Add,
		Delete,
		Exists,
		Read
	}
	
	public interface IRegEntry
	{
		RegCommandOperation Command
		{
			get;
			set;
		}

		IRegBranch Parent
		{
			get;
			set;
		}

		bool Enable	{ get; }

		string Name
		{
			get;
			set;
		}

		bool Write();

		bool Write( IRegEntry entry );

		bool Read();

		bool Read( IRegEntry entry );

		bool Delete();

		bool Exists();

		bool Exec();

		bool Exec( IRegEntry entry );

		IRegTreeAccessible TreeAccessor
		{
			get;
			set;
		}

		void Copy( IRegEntry entry );
	}
}
