// Stand-in for MonoMac's AppKit, Foundation and CoreAnimation: only the members src/ calls. There
// is no layout engine, no drawing and no animation here; text is measured with fixed glyph sizes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using MonoMac.CoreAnimation;

namespace MonoMac.AppKit
{
	public enum NSLayoutPriority { Required = 1000, DefaultHigh = 750, DefaultLow = 250 }
	public enum NSLayoutAttribute { NoAttribute = 0, Height = 8 }
	public enum NSLayoutRelation { GreaterThanOrEqual = 1 }

	public class NSLayoutConstraint
	{
		public NSView FirstItem, SecondItem;
		public NSLayoutAttribute FirstAttribute, SecondAttribute;
		public NSLayoutRelation Relation;
		public float Multiplier, Constant, Priority = 1000;

		// Changes through the animator land at once, as there is no animation here.
		public NSLayoutConstraint Animator { get { return this; } }

		public static NSLayoutConstraint Create (NSView view1, NSLayoutAttribute attribute1, NSLayoutRelation relation, NSView view2, NSLayoutAttribute attribute2, float multiplier, float constant)
		{
			return new NSLayoutConstraint { FirstItem = view1, FirstAttribute = attribute1, Relation = relation,
				SecondItem = view2, SecondAttribute = attribute2, Multiplier = multiplier, Constant = constant };
		}
	}

	public class NSView
	{
		public NSView Superview { get; private set; }
		public RectangleF Bounds { get; set; }
		public List<NSLayoutConstraint> Constraints { get; } = new List<NSLayoutConstraint> ();

		public void AddSubview (NSView view) { view.Superview = this; }
		public void AddConstraint (NSLayoutConstraint constraint) { Constraints.Add (constraint); }
		/// <summary>
		/// Does nothing in this stub, while in AppKit this call lays out the view and its subviews.
		/// </summary>
		public void LayoutSubtreeIfNeeded () { }
	}

	public class NSTextField : NSView
	{
		public NSTextFieldCell Cell { get; } = new NSTextFieldCell ();
	}

	public class NSTextFieldCell
	{
		public const float CharWidth = 7f, LineHeight = 17f;
		public string StringValue = "";

		// Wraps the words to the width; a word longer than a line keeps a line of its own.
		public SizeF CellSizeForBounds (RectangleF bounds)
		{
			int perLine = (int)(bounds.Width / CharWidth), lines = 0, used = 0, widest = 0;
			foreach (var word in StringValue.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
				if (lines == 0 || used + 1 + word.Length > perLine) {
					lines++;
					used = word.Length;
				} else
					used += 1 + word.Length;
				widest = Math.Max (widest, used);
			}
			return new SizeF (widest * CharWidth, Math.Max (1, lines) * LineHeight);
		}
	}

	public class NSAnimationContext
	{
		public double Duration { get; set; }
		public CAMediaTimingFunction TimingFunction { get; set; }
		public static NSAnimationContext CurrentContext { get; private set; }

		/// <summary>
		/// Runs the changes and then the completion at once, and CurrentContext keeps this context
		/// after the call returns; in AppKit the completion runs only when the animations end.
		/// </summary>
		public static void RunAnimation (Action<NSAnimationContext> changes, Action completion)
		{
			changes (CurrentContext = new NSAnimationContext ());
			completion ();
		}
	}

	public record NSImage (byte[] Data);
}

namespace MonoMac.Foundation
{
	public enum NSNumberFormatterStyle { Decimal = 1 }

	public record NSLocale (string Identifier);
	public record NSNumber (double DoubleValue);

	public class NSNumberFormatter
	{
		public NSNumberFormatterStyle NumberStyle { get; set; }
		public bool UsesGroupingSeparator { get; set; } = true;
		public int MaximumFractionDigits { get; set; } = 3;
		public NSLocale Locale { get; set; } = new NSLocale (CultureInfo.CurrentCulture.Name);

		/// <summary>
		/// NumberStyle is not read here, so only grouping, fraction digits and locale shape the
		/// output, unlike Foundation, where the style changes the format.
		/// </summary>
		public string StringFromNumber (NSNumber number)
		{
			var format = (UsesGroupingSeparator ? "#,0." : "0.") + new string ('#', MaximumFractionDigits);
			return number.DoubleValue.ToString (format, CultureInfo.GetCultureInfo (Locale.Identifier));
		}
	}
}

namespace MonoMac.CoreAnimation
{
	public class CAMediaTimingFunction
	{
		public const string Linear = "linear";
		public string Name { get; private set; }

		public static CAMediaTimingFunction FromName (string name)
		{
			return new CAMediaTimingFunction { Name = name };
		}
	}
}
