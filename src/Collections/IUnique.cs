/*
 * Declares a single read-only string ID for items that carry one.
 */
namespace Libraries.XmlLayer.Collections
{
	public interface IUnique
	{
		// Properties
		string ID
		{
			get;
		}
	}
}
