using System.ComponentModel;

namespace Libraries.XmlLayer
{
	/// <summary>
	/// Lets an editor open a group of parameters in place, showing its items.
	/// </summary>
	public class ParameterCollectionConverter : ExpandableObjectConverter
	{
	}
}
