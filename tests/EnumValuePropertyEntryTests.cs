/*
 * Tests that an entry shows a stored value by its descriptor's name without committing, commits
 * the value when a name is picked, and selects nothing when no descriptor holds the stored value.
 */
using System.Collections.Generic;
using MonoTouch.Design.Client.Mac;
using Xamarin.Designer;
using Xamarin.Designer.PropertyEditing;
using Xunit;

public class EnumValuePropertyEntryTests
{
	readonly PropertyEditorContext ctx = new PropertyEditorContext ();
	readonly List<string> commits = new List<string> ();

	EnumValuePropertyEntry Entry (string stored)
	{
		// The value is stored and the handler subscribed before construction, so any commit the
		// entry made while reading its initial value would appear in commits.
		ctx.Values ["Mode"] = stored;
		ctx.Committed += (property, value) => commits.Add (value);
		var attr = new DesignerPropertyDescriptor ("Mode", new AttributeValueDescriptor ("1", "One"),
			new AttributeValueDescriptor ("2", "Two"), new AttributeValueDescriptor (null, "None"));
		return new EnumValuePropertyEntry (ctx, new PropertyEditorBase (), attr);
	}

	[Fact]
	public void Shows_the_stored_value_by_name_and_commits_a_pick_by_value ()
	{
		var entry = Entry ("2");
		Assert.Equal ("Two", entry.SelectedLabel);
		Assert.Empty (commits);
		entry.SetSelectedValue ("One");
		Assert.Equal (new [] { "1" }, commits);
		Assert.Equal ("1", ctx.Values ["Mode"]);
	}

	/// <summary>
	/// Neither "3" nor "" matches a descriptor value, and "" does not match the null value of None.
	/// </summary>
	[Theory]
	[InlineData ("3")]
	[InlineData ("")]
	public void Selects_nothing_for_a_value_without_descriptor (string stored)
	{
		Assert.Null (Entry (stored).SelectedLabel);
		Assert.Empty (commits);
	}
}
