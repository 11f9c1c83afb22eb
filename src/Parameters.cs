/*
 * Models a Parameters element that holds Parameter children and nested Parameters subsets, both
 * found by their Name attribute through XPath. The Create methods look up an existing child first
 * and build a new element only when none matches. For type descriptors it swaps reflection for one
 * ElementPropertyDescriptor per list position, so each child shows as its own entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Libraries.XmlLayer.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace Libraries.XmlLayer
{
	[TypeConverter (typeof (ParameterCollectionConverter))]
	public class Parameters : Element, ILayerList<Parameter>, ICustomTypeDescriptor
	{
		public const string Tag = "Parameters";
		public Parameters (string localName, XmlLayer doc)
			: base (localName, doc)
		{
		}
		#region CreateParameter(), GetParameter(), CreateSubset(), GetSubset()
		/// <summary>
		/// Same lookup as GetParameter; yields null when no child Parameter has that Name.
		/// </summary>
		public Parameter this [string name]
		{
			get
			{
				return GetParameter (name);
			}
		}
		public virtual Parameter CreateParameter (string name)
		{
			// Lookup comes first, so a name already present returns the existing element instead
			// of building a second one.
			Parameter result = GetParameter (name);
			if (result == null)
			{
				result = (Parameter) CreateElement (Parameter.Tag);
				result.Name = name;
			}
			return result;
		}
		public virtual Parameter GetParameter (string name)
		{
			// The path starts with "./", so it searches direct children only; "as" gives null when
			// the match is not a Parameter.
			return SelectSingleNode (string.Format ("./{0}[@Name={1}]", Parameter.Tag, XPathLiteral (name))) as Parameter;
		}
		public virtual Parameters CreateSubset (string name)
		{
			Parameters result = GetSubset (name);
			if (result == null) {
				result = (Parameters) CreateElement (Tag);
				result.Name = name;
			}
			return result;
		}
		public Parameters GetSubset (string name)
		{
			// Same child-only search as GetParameter, but for nested Parameters elements.
			return SelectSingleNode (string.Format ("./{0}[@Name = {1}]", Tag, XPathLiteral (name))) as Parameters;
		}

		public TParameters GetSubset<TParameters>()where TParameters:Parameters
		{
			// Returns the first item of type TParameters in enumeration order, or null if there is
			// none.
			foreach (TParameters result in this.OfType<TParameters>())
				return result;
			return null;
		}

		/// <summary>
		/// XPath 1.0 literals have no escape character, so the quote style is chosen per value. abc
		/// becomes "abc" and a"b becomes 'a"b'. A value holding both quote kinds, a"b'c, is split
		/// into concat("a", '"', "b'c"). Null becomes "", an empty literal.
		/// </summary>
		static string XPathLiteral (string value)
		{
			if (value == null || !value.Contains ("\""))
				return "\"" + value + "\"";
			if (!value.Contains ("'"))
				return "'" + value + "'";
			return "concat(\"" + value.Replace ("\"", "\", '\"', \"") + "\")";
		}

		#endregion

		#region CustomTypeDescriptor
		protected virtual PropertyDescriptorCollection FilterProperties (PropertyDescriptorCollection pdc)
		{
			// Unlike the list in Parameter, this one leaves ID visible.
			string [] unwanted = new string [] {"Attributes", "BaseURI", "ChildNodes", "Collection",
				"Count", "Dictionary", "FirstChild", "HasAttributes", "HasChildNodes", "InnerText", "InnerXml",
				"IsEmpty", "IsReadOnly", "LastChild", "List", "LocalName", "NamespaceURI", "NextSibling", "NodeType",
				"OuterXml", "OwnerDocument", "ParentNode", "Prefix", "PreviousSibling", "PreviousText", "SchemaInfo"
			};
			ArrayList names = new ArrayList ();
			foreach (string name in unwanted)
				names.Add (name);

			PropertyDescriptorCollection result = new PropertyDescriptorCollection (
			                                                                       new PropertyDescriptor [0]);
			foreach (PropertyDescriptor pd in pdc)
				if (!names.Contains (pd.Name))
					result.Add (pd);

			return result;
		}
		#region Implicitly implemented interface ILayerList
		public Parameter this [int index]
		{
			get
			{
				// A nested Parameters subset or any other node at this position yields null rather
				// than throwing.
				return ChildNodes [index] as Parameter;
			}
		}

		public System.Collections.Generic.IEnumerator<Parameter> GetEnumerator ()
		{
			return new Enumerator<Parameter> (this);
		}
		#endregion

		AttributeCollection ICustomTypeDescriptor.GetAttributes ()
		{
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

		public PropertyDescriptorCollection GetProperties (Attribute [] attributes)
		{
			// The attribute filter is ignored; both overloads give the same per-index collection.
			return GetProperties ();
		}

		public PropertyDescriptorCollection GetProperties ()
		{
			PropertyDescriptorCollection pdc = new PropertyDescriptorCollection (null);
			// One descriptor per index from 0 to List.Count - 1; three entries give descriptors
			// for indexes 0, 1 and 2.
			for (int i = 0; i < List.Count; i++)
			{
				pdc.Add (new ElementPropertyDescriptor (this, i));
			}
			return pdc;
		}
		object ICustomTypeDescriptor.GetPropertyOwner (PropertyDescriptor pd)
		{
			// Descriptors are resolved against this collection element.
			return this;
		}

		#endregion
	}
}
