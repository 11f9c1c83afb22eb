using System.Collections;
using System.Collections.Generic;

namespace Libraries.XmlLayer.Collections.Generic
{
	/// <summary>
	/// Walks a list by index and yields only the items that are of the given type.
	/// </summary>
	/// <typeparam name="TElement"></typeparam>
	public class Enumerator<TElement> : IEnumerator<TElement>
		where TElement : Element
	{
		ILayerList _list;
		int _index = -1;

		public Enumerator(ILayerList list)
		{
			_list = list;
		}

		public TElement Current
		{
			get { return (TElement)_list[_index]; }
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}

		public bool MoveNext()
		{
			while (++_index < _list.Count)
				if (_list[_index] is TElement)
					return true;
			return false;
		}

		public void Reset()
		{
			_index = -1;
		}

		public void Dispose()
		{
		}
	}
}
