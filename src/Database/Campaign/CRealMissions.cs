/*
 * Typed wrapper over the base safe collection for real missions: each method forwards to the base,
 * and the Item lookups cast the result back to CRealMission.
 */
namespace Sh3Gen2.Database.Campaign
{
	using Sh3Gen2.Foundation.Containers;


	public class CRealMissions : CSafeCollection
	{
		public int Add( CRealMission Item )
		{
			return base.Add( Item );
		}

		public void Insert( CRealMission Item, int Index )
		{
			base.Insert( Item, Index );
		}


		public void Remove( CRealMission Item )
		{
			base.Remove( Item );
		}


		public new CRealMission Item( string Key )
		{
			return (CRealMission)base.Item(Key);
		}

		public new CRealMission Item( int Index )
		{
			return (CRealMission)base.Item(Index);
		}


		public bool Contains( CRealMission Item )
		{
			return base.Contains( Item );
		}

		public int IndexOf( CRealMission Item )
		{
			return base.IndexOf( Item );
		}
	}
}
