/*
 * Shows a stored value in a combo through the display name of its matching value descriptor. The
 * constructor maps each non-null descriptor value to its name, then preselects the name for
 * InitialValue with the initializing flag set, so any CommitValue reached during that selection is
 * ignored.
 */
using MonoMac.AppKit;
using MonoMac.Foundation;
using Xwt.Mac;
using System.Collections.Generic;
using Xamarin.Designer;
using Xamarin.Designer.PropertyEditing;
using System.Linq;

namespace MonoTouch.Design.Client.Mac
{
	public class EnumValuePropertyEntry: ComboEnumPropertyEntry
	{
		Dictionary<string,string> valuesToName;
		private bool initializing = false;
		
		public EnumValuePropertyEntry (PropertyEditorContext ctx, PropertyEditorBase editor, DesignerPropertyDescriptor attr) : base (ctx, editor, attr)
		{
			// Null values are filtered out because they cannot be dictionary keys; two descriptors
			// with the same value would make ToDictionary throw.
			valuesToName = (from avd in GetAttributeValueDescriptors () where avd.Value != null select avd).ToDictionary (v => v.Value, v => v.Name);
			
			if (!string.IsNullOrEmpty (InitialValue)) {
				initializing = true;
				SetSelectedValue (ComputeSelectedValueFrom (InitialValue));
				initializing = false;
			}
		}
		
		protected override bool ValueIsLabel {
			get {
				return false;
			}
		}
		
		public override void CommitValue (string val)
		{
			if (!initializing)
				base.CommitValue (val);
		}
		
		/// <summary>
		/// Returns null when the initial value has no named descriptor, and that null is what gets
		/// selected.
		/// </summary>
		string ComputeSelectedValueFrom (string initial)
		{
			string ret;
			
			if (valuesToName.TryGetValue (initial, out ret))
				return ret;
			
			return null;
		}
	}
}
