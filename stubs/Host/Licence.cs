// Stand-in for the host's licence, which can't be had here: it ALWAYS refuses.
// No setting, argument or test may change that.
namespace Bis.Configuration.Legacy
{
	public class LegacyConfigurationImplementationHost
	{
		private static readonly LegacyConfigurationImplementationHost instance = new LegacyConfigurationImplementationHost();

		public static LegacyConfigurationImplementationHost Instance() { return instance; }

		public readonly LegacyControl LegacyControl = new LegacyControl();
	}

	public class LegacyControl
	{
		public readonly Axt Axt = new Axt();
	}

	public class Axt
	{
		/// <summary>The stand-in host has no configuration loaded: both stay as they are.</summary>
		public void GetLoadedConfigPath(ref string directory, ref string fileName) { }

		public bool IsLicensed(ParaClientAXLib.ELicenseFeature feature) { return false; }
	}
}

namespace ParaClientAXLib
{
	public enum ELicenseFeature { LFBisportalAdmin }
}
