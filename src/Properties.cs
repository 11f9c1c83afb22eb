/*
 * Keeps listeners for a Properties element and passes each OnPropertyChanged name to all of them,
 * in the order they were added; the tests show a child Property calling it with its own Name.
 */
using System;
using System.Collections.Generic;

namespace Libraries.XmlLayer
{
	/// <summary>
	/// The parent of Property elements: tells its listeners when the value of one of them changes.
	/// </summary>
	public class Properties : Element
	{
		public const string Tag = "Properties";

		readonly List<IActivityEventListener<PropertyChangedEventArgs>> _listeners =
			new List<IActivityEventListener<PropertyChangedEventArgs>> ();

		public Properties (string localName, XmlLayer layer)
			: base (localName, layer)
		{
		}

		#region listeners
		public void AddListener (IActivityEventListener<PropertyChangedEventArgs> listener)
		{
			// A listener added twice is called twice per change, and RemoveListener drops only one
			// of its entries.
			_listeners.Add (listener);
		}

		public void RemoveListener (IActivityEventListener<PropertyChangedEventArgs> listener)
		{
			_listeners.Remove (listener);
		}

		public void OnPropertyChanged (string property)
		{
			foreach (IActivityEventListener<PropertyChangedEventArgs> listener in _listeners)
				listener.OnEvent (this, new PropertyChangedEventArgs (property));
		}
		#endregion
	}
}
