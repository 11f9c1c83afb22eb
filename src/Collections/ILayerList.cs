namespace Libraries.XmlLayer.Collections
{
	/// <summary>
	/// An interface defining layerd lists
	/// </summary>
	public interface ILayerList
	{
		// Properties
		ILayerList List
		{
			// Collection.List always throws, so implementers may leave this unsupported.
			get;
		}
		Element this[int index]
		{
			get;
		}

		// Methods
		void Remove(Element value);
		void Clear();
		void Add(Element value);

		int Count
		{
			get;
		}
	}
}
