/*
 * Maps between a connection's SDK description and an installed iOS system, and adds AppKit
 * helpers. These helpers set constraint priorities, grow a wrapping text field to its content
 * height (optionally animated), load embedded images through the Xwt XamMac toolkit and build a
 * number formatter.
 */
using System;
using MonoTouch.Hosting;
using MonoMac.AppKit;
using System.Drawing;
using MonoMac.Foundation;
using MonoMac.CoreAnimation;

namespace MonoTouch.Design.Client.Mac
{
	public static class MacExtensions
	{
		
		/// <summary>
		/// The SDK root is the part of SdkPath before SdkAppBundleRelativePath. When that marker is
		/// missing or starts the path, null is returned even if throwOnFailure is set. The
		/// exception is thrown only when the lookup itself finds nothing.
		/// </summary>
		public static IosSystem ToIosSystem (this ConnectionAttributes attr, bool throwOnFailure = false)
		{
			int rootEnd = attr.SdkPath.IndexOf (IosSystem.SdkAppBundleRelativePath);
			if (rootEnd <= 0)
				return null;
			
			string root = attr.SdkPath.Substring (0, rootEnd);
			IosSystem sys = IosSystem.TryGetTarget (root, attr.Device, attr.SdkMajorVersion, attr.SdkMinorVersion);
			if (sys == null && throwOnFailure)
				throw new NotSupportedException ("Couldn't find an IosSystem for " + attr.ToString ());
			return sys;
		}
		
		/// <summary>
		/// Built from the system's traits, root path and major and minor version.
		/// </summary>
		public static ConnectionAttributes ToConnectionAttributes (this IosSystem sys)
		{
			return new ConnectionAttributes (sys.Traits, sys.RootPath, sys.MajorVersion, sys.MinorVersion);
		}
		
		/// Sets the priority of a NSLayoutConstraint instance before it gets added 
        /// to a view.
        public static NSLayoutConstraint WithPriority(
            this NSLayoutConstraint constraint,
            NSLayoutPriority priority)
        {
            // The named priority's numeric value is what gets applied.
            return constraint.WithPriority((float)priority);
        }

        /// Sets the priority of a NSLayoutConstraint instance before it gets added 
        /// to a view.
        public static NSLayoutConstraint WithPriority(
            this NSLayoutConstraint constraint,
            float priority)
        {
            constraint.Priority = priority;
            return constraint;
        }

        /// Sets a minimum height on this NSView's NSTextFieldCell based on the wrapping content
        /// and the View's width. 
        /// Pass an NSLayoutConstraint in via the heightConstraint parameter to 
        /// update the value, otherwise a new constraint will get created and added 
        /// to the NSTextField.
        public static void UpdateMinHeight(this NSTextField textField, NSLayoutConstraint heightConstraint = null, bool animate = false)
        {
            // Lays out the superview first so Bounds.Width is current before the text is measured.
            textField.Superview.LayoutSubtreeIfNeeded ();
            // The cell is measured at 4 points under the field width with unbounded height, so
            // size.Height is the height the wrapped text needs.
            var size = textField.Cell.CellSizeForBounds (new RectangleF (textField.Bounds.Location, new SizeF (textField.Bounds.Width - 4f, float.MaxValue)));

            var oldSize = 0f;
            if (heightConstraint == null) {
                heightConstraint = NSLayoutConstraint.Create (textField,
								              NSLayoutAttribute.Height,
								              NSLayoutRelation.GreaterThanOrEqual,
								              null,
								              NSLayoutAttribute.NoAttribute,
								              1f,
								              size.Height);
                // A new constraint has no previous constant to animate from, so it is applied
                // directly.
                animate = false;
                textField.AddConstraint (heightConstraint);
            } else {
                // Keeps the old constant as the animation's starting point.
                oldSize = heightConstraint.Constant;
                heightConstraint.Constant = size.Height;
            }

            textField.Superview.LayoutSubtreeIfNeeded ();

            textField.Cell.CellSizeForBounds (new RectangleF (textField.Bounds.Location, 
                                                              new SizeF (textField.Bounds.Width - 4f, 
                                                                        textField.Bounds.Height - 5f)));
			// The constant is reset to the old value inside the animation context, then animated
			// to the new height through the animator. For example, growing from 20 to 34 takes
			// 0.05 s, while shrinking takes 0.1 s.
			if (animate) {
				NSAnimationContext.RunAnimation (ctx => {
					heightConstraint.Constant = oldSize;
					ctx.Duration = oldSize < size.Height ? 0.05 : 0.1;
					ctx.TimingFunction = CAMediaTimingFunction.FromName(CAMediaTimingFunction.Linear);
					heightConstraint.Animator.Constant = size.Height;
				}, () => {
				});
			}
        }

        /// <summary>
        /// A null image gives null.
        /// </summary>
        public static NSImage ToMacImage (this Xwt.Drawing.Image image)
        {
            if (image == null)
                return null;

            return (NSImage)Xwt.Toolkit.Load (Xwt.ToolkitType.XamMac).GetNativeImage (image);
        }

		public static NSImage GetImageResource (this Type type, string name)
		{
			return GetImageResource (type.Assembly, name);
		}
		
		public static NSImage GetImageResource (this System.Reflection.Assembly asm, string name)
		{
			Xwt.Drawing.Image img = null;
			// The resource is loaded inside the XamMac toolkit's Invoke and then converted to an
			// NSImage.
			Xwt.Toolkit.Load (Xwt.ToolkitType.XamMac).Invoke (() => img = Xwt.Drawing.Image.FromResource (asm, name));
			return img.ToMacImage ();
		}
		
		/// <summary>
		/// Uses decimal style with no grouping, up to 15 fraction digits and a fixed en-US locale,
		/// so 1234.5 formats as "1234.5" whatever the user's locale.
		/// </summary>
		public static NSNumberFormatter CreateDefaultNumberFormatter ()
		{
			var formatter = new NSNumberFormatter ();
			formatter.NumberStyle = NSNumberFormatterStyle.Decimal;
			formatter.UsesGroupingSeparator = false;
            formatter.MaximumFractionDigits = 15;
			formatter.Locale = new NSLocale ("en-US");
			return formatter;
		}
	}
}
