/*
 * Prints three demonstrations in turn: the label an enum property entry shows for a stored
 * "center", an installed simulator system converted to connection attributes and back, and 1234.5
 * from the default number formatter.
 */
using System;
using System.IO;
using MonoMac.Foundation;
using MonoTouch.Design.Client.Mac;
using MonoTouch.Hosting;
using Xamarin.Designer;
using Xamarin.Designer.PropertyEditing;

var ctx = new PropertyEditorContext ();
ctx.Values ["Alignment"] = "center";
var attr = new DesignerPropertyDescriptor ("Alignment",
	new AttributeValueDescriptor ("left", "Left"), new AttributeValueDescriptor ("center", "Centered"));
var entry = new EnumValuePropertyEntry (ctx, new PropertyEditorBase (), attr);
Console.WriteLine ($"selected: {entry.SelectedLabel}");

var root = Directory.CreateTempSubdirectory ().FullName;
// The SDK folder must exist first, or TryGetTarget returns null and the conversion below throws.
Directory.CreateDirectory (IosSystem.GetSdkPath (root, IosDevice.IPhoneSimulator, 6, 1));
var sys = IosSystem.TryGetTarget (root, IosDevice.IPhoneSimulator, 6, 1);
var connection = sys.ToConnectionAttributes ();
Console.WriteLine ($"connection: {connection}");
Console.WriteLine ($"back: {connection.ToIosSystem (true)}");
Directory.Delete (root, true);

Console.WriteLine ($"formatted: {MacExtensions.CreateDefaultNumberFormatter ().StringFromNumber (new NSNumber (1234.5))}");
