using System;
using System.IO;

namespace PocketHand2.Tests
{
	/// <summary>
	/// Points the device stand-in at a registry file of this test class's own, started from the
	/// factory registry, and gives each test a scratch folder.
	/// </summary>
	public abstract class DeviceRegistry : IDisposable
	{
		protected readonly string Dir = Path.Combine(Path.GetTempPath(), "ph2test-" + Guid.NewGuid().ToString("N"));
		protected string RegistryFile { get { return Path.Combine(Dir, "registry.reg"); } }

		protected DeviceRegistry()
		{
			Directory.CreateDirectory(Dir);
			Environment.SetEnvironmentVariable("COREDLL_REGISTRY", RegistryFile);
			Environment.SetEnvironmentVariable("COREDLL_OEMINFO", null);
		}

		public void Dispose()
		{
			try { Directory.Delete(Dir, true); } catch { }
		}
	}
}
