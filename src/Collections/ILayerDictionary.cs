/*
 * Declares lookup of elements by string id, with membership test and removal.
 */
namespace Libraries.XmlLayer.Collections
{
	public interface ILayerDictionary
	{
		// Properties
		Element this[string id]
		{
			get;
		}
		ILayerDictionary Dictionary
		{
			get;
		}

		// Methods
		bool Contains(string id);
		void Remove(string id);
	}
}
