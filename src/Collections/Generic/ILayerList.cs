using System.Collections;
using System.Collections.Generic;

namespace Libraries.XmlLayer.Collections.Generic
{
	/// <summary>
	/// A generic interface defining a strongly typed list of xml elements
	/// </summary>
	/// <typeparam name="TElement"></typeparam>
	public interface ILayerList<TElement> : ILayerList, IEnumerable<TElement>
		where TElement : Element
	{
		// Properties
		new TElement this[int index]
		{
			// This hides the untyped indexer. Collection casts on the typed one and throws if the
			// element is of another type.
			get;
		}
	}
}
