using System;
using System.ComponentModel;
using Libraries.XmlLayer;

// Loads a parameter file, sets each NAME=VALUE on its root, prints the rows a property editor
// shows for the root and writes the document to standard output.
XmlLayer doc = new XmlLayer ();
doc.Load (args [0]);
Parameters root = (Parameters) doc.DocumentElement;
for (int i = 1; i < args.Length; i++)
{
	string [] pair = args [i].Split ('=', 2);
	root.CreateParameter (pair [0]).Value = pair [1];
}

PrintRows (TypeDescriptor.GetProperties (root), root, "");
doc.Save (Console.Out);
Console.WriteLine ();

// Does an editor's part: a row's text comes from its converter, which may also open the row.
static void PrintRows (PropertyDescriptorCollection rows, object component, string indent)
{
	foreach (PropertyDescriptor row in rows)
	{
		object value = row.GetValue (component);
		Console.WriteLine ("{0}{1}: {2}", indent, row.DisplayName, row.Converter.ConvertToString (value));
		if (row.Converter.GetPropertiesSupported ())
			PrintRows (row.Converter.GetProperties (value), value, indent + "  ");
	}
}
