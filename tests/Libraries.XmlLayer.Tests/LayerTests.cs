/*
 * Tests the layer through its public members: typed elements built by tag, find-or-create by name,
 * filtered enumeration and views, the rows an editor sees, change notices and a save-and-load
 * round trip. Each test builds its own document, so no test shares state with another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Libraries.XmlLayer.Collections;
using Xunit;

namespace Libraries.XmlLayer.Tests
{
	public class LayerTests
	{
		/// <summary>
		/// Creating through the document picks the typed Parameters class by its tag, and appending
		/// it makes it the document element, which the save test needs.
		/// </summary>
		static Parameters NewRoot ()
		{
			XmlLayer doc = new XmlLayer ();
			Parameters root = (Parameters) doc.CreateElement (Parameters.Tag);
			doc.AppendChild (root);
			return root;
		}

		[Fact]
		public void BuildsAParameterSetWithoutDuplicates ()
		{
			Parameters root = NewRoot ();
			Parameter speed = root.CreateParameter ("speed");
			speed.Description = "Top speed";
			speed.Alias = "v";
			speed.Value = "12";
			Parameters motor = root.CreateSubset ("motor");

			// A second create with a name already in use hands back the existing child, so the XML
			// below holds one speed and one motor.
			Assert.Same (speed, root.CreateParameter ("speed"));
			Assert.Same (motor, root.CreateSubset ("motor"));
			Assert.Same (root, speed.Collection);
			// Attributes appear in the order they were first set: Name on creation, then
			// Description, Alias and Value.
			Assert.Equal ("<Parameters><Parameter Name=\"speed\" Description=\"Top speed\" Alias=\"v\" Value=\"12\" />"
				+ "<Parameters Name=\"motor\" /></Parameters>", root.OuterXml);
		}

		[Fact]
		public void LooksUpByNameAlsoWithQuotes ()
		{
			Parameters root = NewRoot ();
			Parameter plain = root.CreateParameter ("plain");
			// These names hold a double quote, or both quote kinds, so the lookups below are
			// checked against names containing quote characters.
			Parameter doubleQuote = root.CreateParameter ("a\"b");
			Parameter bothQuotes = root.CreateParameter ("a\"b'c");
			Parameters subset = root.CreateSubset ("x\"y'z");

			Assert.Same (plain, root.GetParameter ("plain"));
			Assert.Same (doubleQuote, root ["a\"b"]);
			Assert.Same (bothQuotes, root ["a\"b'c"]);
			Assert.Same (subset, root.GetSubset ("x\"y'z"));
			Assert.Same (subset, root.GetSubset<Parameters> ());
			Assert.Null (root.GetParameter ("x\"y'z"));
			Assert.Null (root.GetSubset ("missing"));
		}

		[Fact]
		public void EnumeratesParametersAndWorksThroughACollectionView ()
		{
			Parameters root = NewRoot ();
			root.Name = "root";
			root.CreateParameter ("a");
			root.CreateSubset ("group").CreateParameter ("inner");
			root.CreateParameter ("b");

			// Enumeration skips the group child at index 1, and the root's index accessor returns
			// null for it.
			Assert.Equal (new [] {"a", "b"}, root.Select (p => p.Name));
			Assert.Null (root [1]);

			// The view counts every child element, so adding c makes four; removing index 1 drops
			// the group, and c shows an empty Name because it has no Name attribute.
			Collection<Element> view = new Collection<Element> (root);
			Parameter c = (Parameter) root.OwnerDocument.CreateElement (Parameter.Tag);
			view.Add (c);
			Assert.Equal (4, view.Count);
			Assert.Same (c, view [3]);
			view.Remove (view [1]);
			Assert.Equal (new [] {"a", "b", ""}, view.Select (e => e.Name));
			// Child 0 is a Parameter, so the view typed for Parameters fails on the cast.
			Assert.Throws<InvalidCastException> (() => new Collection<Parameters> (root) [0]);
			view.Clear ();
			Assert.Equal (0, view.Count);
			// Clear drops the children but keeps the root's own Name attribute.
			Assert.Equal ("<Parameters Name=\"root\"></Parameters>", root.OuterXml);
		}

		[Fact]
		public void EditorsSeeOnlyOwnSettingsAndTheItemsOfAGroup ()
		{
			Parameters root = NewRoot ();
			Parameter speed = root.CreateParameter ("speed");
			speed.Value = "12";
			root.CreateSubset ("motor").CreateParameter ("power").Value = "3";

			// A parameter lists its own four settings, while the root below lists one read-only
			// row per child instead of its own settings.
			Assert.Equal (new [] {"Description", "Alias", "Name", "Value"},
				TypeDescriptor.GetProperties (speed).Cast<PropertyDescriptor> ().Select (pd => pd.Name));

			PropertyDescriptorCollection rows = TypeDescriptor.GetProperties (root);
			Assert.Equal (2, rows.Count);
			Assert.Equal ("speed", rows [0].DisplayName);
			Assert.Equal ("12", rows [0].Converter.ConvertToString (rows [0].GetValue (root)));
			Assert.True (rows [0].IsReadOnly);

			Assert.Equal ("motor", rows [1].DisplayName);
			object motor = rows [1].GetValue (root);
			// The group's converter opens it in place, and its first row is its own item power.
			Assert.True (rows [1].Converter.GetPropertiesSupported ());
			PropertyDescriptor power = rows [1].Converter.GetProperties (motor) [0];
			Assert.Equal ("power", power.DisplayName);
			Assert.Equal ("3", power.Converter.ConvertToString (power.GetValue (motor)));
		}

		class Listener : IActivityEventListener<Libraries.XmlLayer.PropertyChangedEventArgs>
		{
			public readonly List<string> Seen = new List<string> ();

			public void OnEvent (object sender, Libraries.XmlLayer.PropertyChangedEventArgs e)
			{
				Seen.Add (e.AffectedProperty);
			}
		}

		[Fact]
		public void TellsListenersOncePerRealChange ()
		{
			XmlLayer doc = new XmlLayer ();
			Properties properties = (Properties) doc.CreateElement (Properties.Tag);
			Property color = (Property) properties.CreateElement (Property.Tag);
			color.Name = "color";
			Listener listener = new Listener ();
			properties.AddListener (listener);
			List<string> raised = new List<string> ();
			color.PropertyChanged += (sender, e) => raised.Add (e.PropertyName);

			// Setting red twice counts once, and SetValue with a type stores its full name as a
			// second change; the listener gets the Name, the event gets Value.
			color.Value = "red";
			color.Value = "red";
			color.SetValue (typeof (Uri));

			Assert.Equal ("System.Uri", color.Value);
			Assert.Equal (new [] {"color", "color"}, listener.Seen);
			Assert.Equal (new [] {"Value", "Value"}, raised);

			// After removal the listener stays at two entries, while blue still raises the event,
			// a third.
			properties.RemoveListener (listener);
			color.Value = "blue";
			Assert.Equal (2, listener.Seen.Count);

			// A property without a Properties parent still raises its own event, bringing the
			// count to four.
			Property detached = (Property) doc.CreateElement (Property.Tag);
			detached.PropertyChanged += (sender, e) => raised.Add (e.PropertyName);
			detached.Value = "x";
			Assert.Equal (4, raised.Count);
		}

		[Fact]
		public void SavesAndLoadsTypedElements ()
		{
			Parameters root = NewRoot ();
			root.CreateParameter ("speed").Value = "12";
			root.CreateSubset ("motor").CreateParameter ("power").Value = "3";
			StringWriter saved = new StringWriter ();
			root.OwnerDocument.Save (saved);

			XmlLayer loaded = new XmlLayer ();
			// Loading goes through the document's CreateElement as well, so the parsed root comes
			// back as Parameters.
			loaded.LoadXml (saved.ToString ());

			Parameters again = Assert.IsType<Parameters> (loaded.DocumentElement);
			Assert.Equal ("12", again ["speed"].Value);
			Assert.Equal ("3", again.GetSubset ("motor") ["power"].Value);
		}

		[Fact]
		public void FindsAndRemovesAChildById ()
		{
			Parameters root = NewRoot ();
			Parameter speed = root.CreateParameter ("sp\"ee'd");
			root.CreateParameter ("other");
			ILayerDictionary dictionary = root.Dictionary;

			Assert.Same (speed, dictionary ["sp\"ee'd"]);
			Assert.Equal ("sp\"ee'd", ((IUnique) speed).ID);
			// Removing an id that no child has leaves the children unchanged.
			dictionary.Remove ("missing");
			dictionary.Remove ("sp\"ee'd");
			Assert.False (dictionary.Contains ("sp\"ee'd"));
			Assert.True (dictionary.Contains ("other"));
			Assert.Null (dictionary ["sp\"ee'd"]);
		}
	}
}
