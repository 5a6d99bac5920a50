/*
 * Typed wrapper over the base safe collection for standing orders; every method forwards to the
 * base, and the Item lookups cast the stored item back to CStandingOrder.
 */
namespace Sh3Gen2.Database.Campaign
{
	using Sh3Gen2.Foundation.Containers;
	

	public class CStandingOrders : CSafeCollection
	{
		public int Add( CStandingOrder Item )
		{
			return base.Add( Item );
		}

		public void Insert( CStandingOrder Item, int Index )
		{
			base.Insert( Item, Index );
		}


		public void Remove( CStandingOrder Item )
		{
			base.Remove( Item );
		}



		public new CStandingOrder Item( string Key )
		{
			return (CStandingOrder)base.Item(Key);
		}

		public new CStandingOrder Item( int Index )
		{
			return (CStandingOrder)base.Item(Index);
		}



		public bool Contains( CStandingOrder Item )
		{
			return base.Contains( Item );
		}

		public int IndexOf( CStandingOrder Item )
		{
			return base.IndexOf( Item );
		}
	}
}
