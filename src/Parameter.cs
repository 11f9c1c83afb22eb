/*
 * Models a parameter XML element with Description and Alias attributes, parented by a Parameters
 * element. It implements ICustomTypeDescriptor so TypeDescriptor consumers such as property grids
 * see its properties. Every descriptor member defers to TypeDescriptor, and both GetProperties
 * overloads pass the result through FilterProperties, which drops the XML node plumbing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.XPath;
using Libraries.XmlLayer.Collections;
using Libraries.XmlLayer.Collections.Generic;

namespace Libraries.XmlLayer
{
	[TypeConverter (typeof (ParameterConverter))]
	public class Parameter : Element, ICustomTypeDescriptor
	{
		public const string Tag = "Parameter";
		public Parameter (string localName, XmlLayer doc)
			: base (localName, doc)
		{
		}

		public Parameters Collection
		{
			get
			{
				// A parent that is not a Parameters element makes this cast throw.
				return (Parameters) ParentNode;
			}
		}

		#region description
		public string Description
		{
			get
			{
				return GetAttribute ("Description");
			}
			set
			{
				SetAttribute ("Description", value);
			}
		}
		#endregion
		#region alias
		public string Alias 
		{
			get
			{
				return GetAttribute ("Alias");
			}
			set
			{
				SetAttribute ("Alias", value);
			}
		}
		#endregion
		#region CustomTypeDescriptor

		protected virtual PropertyDescriptorCollection FilterProperties (PropertyDescriptorCollection pdc)
		{
			// ID is listed here, unlike in Parameters.FilterProperties, so it stays hidden for a
			// single parameter.
			string [] unwanted = new string [] {"ID", "Attributes", "BaseURI", "ChildNodes", "Collection",
				"Count", "Dictionary", "FirstChild", "HasAttributes", "HasChildNodes", "InnerText", "InnerXml",
				"IsEmpty", "IsReadOnly", "LastChild", "List", "LocalName", "NamespaceURI", "NextSibling", "NodeType",
				"OuterXml", "OwnerDocument", "ParentNode", "Prefix", "PreviousSibling", "PreviousText", "SchemaInfo"
			};
			ArrayList names = new ArrayList ();
			foreach (string name in unwanted)
				names.Add (name);

			// Starts empty and copies over only descriptors whose Name is not in the list, keeping
			// their original order.
			PropertyDescriptorCollection result = new PropertyDescriptorCollection (
				new PropertyDescriptor [0]);
			foreach (PropertyDescriptor pd in pdc)
				if (!names.Contains (pd.Name))
					result.Add (pd);

			return result;
		}

		AttributeCollection ICustomTypeDescriptor.GetAttributes ()
		{
			// The true argument makes TypeDescriptor skip this custom descriptor; otherwise it
			// would call back into this implementation and recurse. The other members pass true
			// for the same reason.
			return TypeDescriptor.GetAttributes (this, true);
		}

		string ICustomTypeDescriptor.GetClassName ()
		{
			return TypeDescriptor.GetClassName (this, true);
		}

		string ICustomTypeDescriptor.GetComponentName ()
		{
			return TypeDescriptor.GetComponentName (this, true);
		}

		TypeConverter ICustomTypeDescriptor.GetConverter ()
		{
			return TypeDescriptor.GetConverter (this, true);
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent ()
		{
			return TypeDescriptor.GetDefaultEvent (this, true);
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty ()
		{
			return TypeDescriptor.GetDefaultProperty (this, true);
		}

		object ICustomTypeDescriptor.GetEditor (Type editorBaseType)
		{
			return TypeDescriptor.GetEditor (this, editorBaseType, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents (Attribute [] attributes)
		{
			return TypeDescriptor.GetEvents (this, attributes, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents ()
		{
			return TypeDescriptor.GetEvents (this, true);
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties (Attribute [] attributes)
		{
			// The attribute filter is applied first, then the unwanted names are removed.
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties (this, attributes, true);
			return FilterProperties (pdc);
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties ()
		{
			PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties (this, true);
			return FilterProperties (pdc);
		}

		object ICustomTypeDescriptor.GetPropertyOwner (PropertyDescriptor pd)
		{
			// Each property is owned by the element itself.
			return this;
		}
		#endregion
	}
}
