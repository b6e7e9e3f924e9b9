// Stand-in for Xwt and its XamMac toolkit: only the members src/ calls. An image is its encoded
// bytes; the XamMac backend wraps them in an NSImage and nothing is decoded or drawn.
using System;
using System.IO;
using System.Reflection;
using MonoMac.AppKit;

namespace Xwt
{
	public enum ToolkitType { XamMac }

	public class Toolkit
	{
		readonly Mac.MacEngine backend = new Mac.MacEngine ();

		public static Toolkit Load (ToolkitType type) { return new Toolkit (); }
		public void Invoke (Action action) { action (); }
		public object GetNativeImage (Drawing.Image image) { return backend.GetNativeImage (image); }
	}
}

namespace Xwt.Drawing
{
	public record Image (byte[] Data)
	{
		public static Image FromResource (Assembly assembly, string resource)
		{
			using (var stream = assembly.GetManifestResourceStream (resource)) {
				if (stream == null)
					throw new ArgumentException ("Resource not found: " + resource);
				var copy = new MemoryStream ();
				stream.CopyTo (copy);
				return new Image (copy.ToArray ());
			}
		}
	}
}

namespace Xwt.Mac
{
	public class MacEngine
	{
		public NSImage GetNativeImage (Drawing.Image image) { return new NSImage (image.Data); }
	}
}
