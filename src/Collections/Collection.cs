/*
 * Presents an Element as a list typed to TElement by forwarding indexing, Add, Remove, Clear and
 * Count to that source element.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using Libraries.XmlLayer.Collections.Generic;

namespace Libraries.XmlLayer.Collections
{
	public class Collection<TElement>:ILayerList<TElement>
		where TElement:Element
	{
		Element _source;

		public Collection(Element source)
		{
			_source = source;
		}

		#region Implicitly implemented interface ILayerList
		public TElement this[int index]
		{
			get
			{
				// A child that is not a TElement makes this cast throw InvalidCastException.
				return (TElement)_source[index];
			}
		}

		public ILayerList List
		{
			get { throw new NotSupportedException(); }
		}

		Element ILayerList.this[int index]
		{
			get 
			{
				return _source[index];
			}
		}

		public void Remove(Element value)
		{
			_source.Remove(value);
		}

		public void Clear()
		{
			_source.Clear();
		}

		public void Add(Element value)
		{
			_source.Add(value);
		}

		public int Count
		{
			get { return _source.Count; }
		}
		#endregion

		#region Implicitly implemented interface IEnumerable<TElement>
		public IEnumerator<TElement> GetEnumerator()
		{
			// The generic enumerator walks this typed wrapper, while the non-generic one below
			// comes straight from the source element.
			return new Enumerator<TElement>(this);
		}
		#endregion

		#region Implicitly implemented interface IEnumerable
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _source.GetEnumerator();
		}
		#endregion
	}
}
