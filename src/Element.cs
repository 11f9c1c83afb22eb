using System;
using System.Xml;
using Libraries.XmlLayer.Collections;

namespace Libraries.XmlLayer
{
	/// <summary>
	/// The base of every typed element: a list of its child elements, a dictionary of them by
	/// their unique Name, and the Name and Value attributes.
	/// </summary>
	public class Element : XmlElement, ILayerList, ILayerDictionary, IUnique
	{
		public Element (string localName, XmlLayer layer)
			: base (string.Empty, localName, string.Empty, layer)
		{
		}

		#region name, value
		public new string Name
		{
			get
			{
				return GetAttribute ("Name");
			}
			set
			{
				SetAttribute ("Name", value);
			}
		}

		public override string Value
		{
			get
			{
				return GetAttribute ("Value");
			}
			set
			{
				SetValueCore (value);
			}
		}

		protected virtual void SetValueCore (string newValue)
		{
			SetAttribute ("Value", newValue);
		}
		#endregion

		/// <summary>
		/// Creates the element through the owner document and appends it as the last child.
		/// </summary>
		public Element CreateElement (string localName)
		{
			Element result = (Element) OwnerDocument.CreateElement (localName);
			AppendChild (result);
			return result;
		}

		#region ILayerList
		public ILayerList List
		{
			get
			{
				return this;
			}
		}

		public Element this [int index]
		{
			get
			{
				return ChildNodes [index] as Element;
			}
		}

		public void Add (Element value)
		{
			AppendChild (value);
		}

		public void Remove (Element value)
		{
			RemoveChild (value);
		}

		/// <summary>
		/// Removes every child and keeps the element's own attributes.
		/// </summary>
		public void Clear ()
		{
			while (HasChildNodes)
				RemoveChild (FirstChild);
		}

		public int Count
		{
			get
			{
				return ChildNodes.Count;
			}
		}
		#endregion

		#region IUnique
		public string ID
		{
			get
			{
				return Name;
			}
		}
		#endregion

		#region ILayerDictionary
		public ILayerDictionary Dictionary
		{
			get
			{
				return this;
			}
		}

		public new Element this [string id]
		{
			get
			{
				foreach (XmlNode node in ChildNodes)
				{
					Element element = node as Element;
					if (element != null && element.ID == id)
						return element;
				}
				return null;
			}
		}

		public bool Contains (string id)
		{
			return this [id] != null;
		}

		public void Remove (string id)
		{
			Element element = this [id];
			if (element != null)
				RemoveChild (element);
		}
		#endregion
	}
}
