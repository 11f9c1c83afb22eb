using System;
using System.ComponentModel;
using System.Globalization;

namespace Libraries.XmlLayer
{
	/// <summary>
	/// Lets an editor open a parameter in place; its row text is its Value.
	/// </summary>
	public class ParameterConverter : ExpandableObjectConverter
	{
		public override object ConvertTo (ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			Parameter parameter = value as Parameter;
			if (parameter != null && destinationType == typeof (string))
				return parameter.Value;
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
