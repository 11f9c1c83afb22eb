using System;
using System.Xml;

namespace Libraries.XmlLayer
{
	/// <summary>
	/// The document of the layer: it creates a typed element for each known tag, so loaded and
	/// created elements are Parameter, Parameters, Property, Properties or a plain Element.
	/// </summary>
	public class XmlLayer : XmlDocument
	{
		public override XmlElement CreateElement (string prefix, string localName, string namespaceURI)
		{
			switch (localName)
			{
				case Parameter.Tag:
					return new Parameter (localName, this);
				case Parameters.Tag:
					return new Parameters (localName, this);
				case Property.Tag:
					return new Property (localName, this);
				case Properties.Tag:
					return new Properties (localName, this);
				default:
					return new Element (localName, this);
			}
		}
	}
}
