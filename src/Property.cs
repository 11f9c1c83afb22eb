/*
 * Implements a Property element whose Value changes raise PropertyChanged. When SetValueCore
 * actually alters the value, the parent Properties collection, if any, is told first under this
 * property's Name, then local subscribers get "Value". Also defines event arguments carrying an
 * affected property name and a marker attribute for properties.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.XPath;
using Libraries.XmlLayer.Collections;
using System.ComponentModel;

namespace Libraries.XmlLayer
{
	public class PropertyChangedEventArgs : EventArgs
	{
		readonly string _property;
		public PropertyChangedEventArgs (string property)
		{
			_property = property;
		}
		public string AffectedProperty
		{
			get
			{
				return _property;
			}
		}
	}
	[AttributeUsage (AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
	public class TrackablePropertyAttribute: Attribute
	{
	}
	public class Property : Element, INotifyPropertyChanged
	{
		public const string Tag = "Property";

		public Property (string localName, XmlLayer layer)
			: base (localName, layer)
		{
		}

		public Properties Collection
		{
			get
			{
				return (Properties) ParentNode;
			}
		}

		#region SetValue
		public void SetValue (Type value)
		{
			// Stores the type's full name; a null type throws NullReferenceException.
			Value = value.FullName;
		}
		#endregion
		#region PropertyChanged
		event PropertyChangedEventHandler _propertyChanged;
		public event PropertyChangedEventHandler PropertyChanged
		{
			// Synchronized locks the instance, so concurrent subscribe and unsubscribe calls
			// cannot overwrite each other's delegate updates.
			[MethodImpl (MethodImplOptions.Synchronized)]
			add
			{
				_propertyChanged += value;
			}
			[MethodImpl (MethodImplOptions.Synchronized)]
			remove
			{
				_propertyChanged -= value;
			}
		}
		void NotifyPropertyChanged (string property)
		{
			// The parent collection, if there is one, is told first, under this property's Name.
			Properties collection = ParentNode as Properties;
			if (collection != null)
				collection.OnPropertyChanged (Name);
			// Copying to a local keeps a handler removed after the null check from being invoked
			// as null.
			PropertyChangedEventHandler handler = _propertyChanged;
			if (handler != null)
				handler (this, new System.ComponentModel.PropertyChangedEventArgs (property));
		}

		protected override void SetValueCore (string newValue)
		{
			// Compared before the base call, because afterwards Value already holds newValue;
			// setting an equal value raises nothing.
			bool changed = (Value != newValue);
			base.SetValueCore (newValue);
			if (changed)
			{
				NotifyPropertyChanged ("Value");
			}
		}

		#endregion
	}
}
