// Stand-in for the hosting library (MonoTouch.Hosting): only what src/ calls and what a caller
// needs. An installed system is an SDK folder on disk; nothing is launched or connected.
namespace MonoTouch.Hosting
{
	public enum IosDevice { IPhone, IPhoneSimulator }

	public record IosSystem (IosDevice Traits, string RootPath, int MajorVersion, int MinorVersion)
	{
		public static readonly string SdkAppBundleRelativePath = "/Developer/SDKs/";

		public static string GetSdkPath (string root, IosDevice device, int major, int minor)
		{
			return root + SdkAppBundleRelativePath + device + major + "." + minor + ".sdk";
		}

		public static IosSystem TryGetTarget (string root, IosDevice device, int major, int minor)
		{
			if (!System.IO.Directory.Exists (GetSdkPath (root, device, major, minor)))
				return null;
			return new IosSystem (device, root, major, minor);
		}
	}

	public class ConnectionAttributes (IosDevice traits, string rootPath, int major, int minor)
	{
		public IosDevice Device { get; } = traits;
		public int SdkMajorVersion { get; } = major;
		public int SdkMinorVersion { get; } = minor;
		public string SdkPath { get; set; } = IosSystem.GetSdkPath (rootPath, traits, major, minor);

		public override string ToString ()
		{
			return Device + " " + SdkMajorVersion + "." + SdkMinorVersion + " at " + SdkPath;
		}
	}
}
