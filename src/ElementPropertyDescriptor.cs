using System;
using System.ComponentModel;

namespace Libraries.XmlLayer
{
	/// <summary>
	/// An editor's row for one item of an element's List: its value is the item itself, and its
	/// type is the item's class, so the class's converter opens it.
	/// </summary>
	public class ElementPropertyDescriptor : PropertyDescriptor
	{
		readonly Element _owner;
		readonly int _index;

		public ElementPropertyDescriptor (Element owner, int index)
			: base (index.ToString (), null)
		{
			_owner = owner;
			_index = index;
		}

		Element Item
		{
			get
			{
				return _owner.List [_index];
			}
		}

		public override string DisplayName
		{
			get
			{
				return Item.Name;
			}
		}

		public override Type ComponentType
		{
			get
			{
				return _owner.GetType ();
			}
		}

		public override Type PropertyType
		{
			get
			{
				return Item.GetType ();
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		public override object GetValue (object component)
		{
			return Item;
		}

		public override void SetValue (object component, object value)
		{
			throw new NotSupportedException ();
		}

		public override bool CanResetValue (object component)
		{
			return false;
		}

		public override void ResetValue (object component)
		{
		}

		public override bool ShouldSerializeValue (object component)
		{
			return false;
		}
	}
}
