// Stand-in for the designer's property-editing framework: only what EnumValuePropertyEntry calls
// and what a caller needs to drive it. The combo is its selected label; nothing is shown.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Designer
{
	public record AttributeValueDescriptor (string Value, string Name);
	public record DesignerPropertyDescriptor (string Name, params AttributeValueDescriptor[] Values);
}

namespace Xamarin.Designer.PropertyEditing
{
	public class PropertyEditorBase { }

	public class PropertyEditorContext
	{
		public Dictionary<string, string> Values { get; } = new Dictionary<string, string> ();
		public event Action<string, string> Committed;

		public void Commit (string property, string value)
		{
			Values [property] = value;
			Committed?.Invoke (property, value);
		}
	}

	public class ComboEnumPropertyEntry (PropertyEditorContext ctx, PropertyEditorBase editor, DesignerPropertyDescriptor attr)
	{
		public PropertyEditorBase Editor { get; } = editor;
		public string SelectedLabel { get; private set; }
		public string InitialValue { get { return ctx.Values.GetValueOrDefault (attr.Name); } }
		protected virtual bool ValueIsLabel { get { return true; } }

		public IEnumerable<AttributeValueDescriptor> GetAttributeValueDescriptors () { return attr.Values; }

		// Selects the item with this label, as a pick in the combo does, and commits its value.
		public void SetSelectedValue (string label)
		{
			var item = label == null ? null : attr.Values.FirstOrDefault (v => (ValueIsLabel ? v.Value : v.Name) == label);
			SelectedLabel = item == null ? null : label;
			if (item != null)
				CommitValue (item.Value);
		}

		public virtual void CommitValue (string val) { ctx.Commit (attr.Name, val); }
	}
}
