/*
 * A named side that owns its own factions collection and is keyed like any safe collection item.
 */
namespace Sh3Gen2.Database.Campaign
{
	using Sh3Gen2.Services;
	using Sh3Gen2.Foundation.Containers;


	public class CSide : CSafeCollectionItem
	{
		public string Name;

		public CFactions Factions = new CFactions();


		public CSide( string Key, string Name ) : base( Key )
		{
			this.Name = Name;
		}
	}
}
