/*
 * Requires implementing items to expose a read-only string Key.
 */
namespace Sh3Gen2.Foundation.Containers
{
	public interface ISafeCollectionItem
	{
		string		Key
		{
			get;
		}
	}
}
