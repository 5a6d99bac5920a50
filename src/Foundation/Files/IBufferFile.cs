/*
 * Extends keyed collection items with a Save operation that reports success as a bool.
 */
using Sh3Gen2.Foundation.Containers;

namespace Sh3Gen2.Foundation.Files
{
	public interface IBufferFile : ISafeCollectionItem
	{
		bool Save();
	}
}
