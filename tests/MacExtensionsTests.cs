/*
 * Tests the Mac helper extensions against the stubbed AppKit, Foundation and hosting types:
 * constraint priority, minimum height from wrapped text, images from embedded resources,
 * culture-independent number formatting, and conversion between an installed system and connection
 * attributes.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using MonoMac.AppKit;
using MonoTouch.Design.Client.Mac;
using MonoTouch.Hosting;
using Xunit;

public class MacExtensionsTests
{
	[Fact]
	public void WithPriority_applies_the_named_priority ()
	{
		Assert.Equal (750f, new NSLayoutConstraint ().WithPriority (NSLayoutPriority.DefaultHigh).Priority);
	}

	static NSTextField Field (string text)
	{
		// At width 74 the stub fits 10 characters a line (74 / 7), so "one two three four" wraps
		// as "one two" and "three four", giving two lines of 17 and a height of 34.
		var field = new NSTextField { Bounds = new RectangleF (0, 0, 74, 20) };
		field.Cell.StringValue = text;
		new NSView ().AddSubview (field);
		return field;
	}

	[Fact]
	public void UpdateMinHeight_adds_a_constraint_at_the_wrapped_height ()
	{
		var field = Field ("one two three four");
		field.UpdateMinHeight ();
		var constraint = Assert.Single (field.Constraints);
		Assert.Equal (NSLayoutRelation.GreaterThanOrEqual, constraint.Relation);
		Assert.Equal (NSLayoutAttribute.Height, constraint.FirstAttribute);
		Assert.Equal (34f, constraint.Constant);
	}

	[Fact]
	public void UpdateMinHeight_animates_a_given_constraint_faster_when_it_grows ()
	{
		var field = Field ("one two three four");
		var constraint = new NSLayoutConstraint { Constant = 20 };
		// The given constraint changes in place and none is added; growing from 20 to 34 takes
		// 0.05, shrinking from 34 to 17 takes 0.1, read from the context the stub keeps after the
		// animation.
		field.UpdateMinHeight (constraint, true);
		Assert.Empty (field.Constraints);
		Assert.Equal (34f, constraint.Constant);
		Assert.Equal (0.05, NSAnimationContext.CurrentContext.Duration);
		field.Cell.StringValue = "one";
		field.UpdateMinHeight (constraint, true);
		Assert.Equal (17f, constraint.Constant);
		Assert.Equal (0.1, NSAnimationContext.CurrentContext.Duration);
	}

	[Fact]
	public void Images_load_from_embedded_resources ()
	{
		Assert.Null (((Xwt.Drawing.Image)null).ToMacImage ());
		var type = typeof (MacExtensionsTests);
		Assert.Equal ((byte)'P', type.GetImageResource ("Tests.tiny.png").Data [1]);
		Assert.Equal ((byte)'P', type.Assembly.GetImageResource ("Tests.tiny.png").Data [1]);
		Assert.ThrowsAny<ArgumentException> (() => type.GetImageResource ("missing.png"));
	}

	[Fact]
	public void Default_number_formatter_ignores_the_current_culture ()
	{
		var culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo ("de-DE");
		try {
			// The de-DE culture would write this with a comma as decimal separator and a point for
			// grouping, so "1234.5" shows the formatter's output does not follow the current
			// culture.
			Assert.Equal ("1234.5", MacExtensions.CreateDefaultNumberFormatter ().StringFromNumber (new MonoMac.Foundation.NSNumber (1234.5)));
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void Installed_system_round_trips_through_connection_attributes ()
	{
		var root = Directory.CreateTempSubdirectory ().FullName;
		Directory.CreateDirectory (IosSystem.GetSdkPath (root, IosDevice.IPhone, 6, 1));
		var sys = IosSystem.TryGetTarget (root, IosDevice.IPhone, 6, 1);
		Assert.Equal (sys, sys.ToConnectionAttributes ().ToIosSystem (true));
	}

	[Fact]
	public void ToIosSystem_fails_without_marker_or_installed_system ()
	{
		var root = Directory.CreateTempSubdirectory ().FullName;
		var attr = new ConnectionAttributes (IosDevice.IPhone, root, 7, 0);
		// Null without the flag, NotSupportedException with it while no SDK folder exists, and
		// null again once SdkPath is the root or the bare relative SDK path.
		Assert.Null (attr.ToIosSystem ());
		Assert.Throws<NotSupportedException> (() => attr.ToIosSystem (true));
		attr.SdkPath = root;
		Assert.Null (attr.ToIosSystem (true));
		attr.SdkPath = IosSystem.SdkAppBundleRelativePath;
		Assert.Null (attr.ToIosSystem (true));
	}
}
