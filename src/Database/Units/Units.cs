using System;
using System.Collections.Generic;
using Sh3Gen2.Foundation.Containers;
using Sh3Gen2.Foundation.Geometry;
using Sh3Gen2.Foundation.Types;
using Sh3Gen2.Database.World;
using Sh3Gen2.Database.Campaign;
using Sh3Gen2.Services;

namespace Sh3Gen2.Database.Units
{
	/// <summary>
	/// Represents a base, either naval or air, NOT a location (which is an area, or a possible theater of operations)
	/// </summary>
	public class CBase : CSafeCollectionItem
	{
		/// <summary>
		/// CArea.AddBase sets this only for NavalBase and Airbase types. For any other type it
		/// stays null.
		/// </summary>
		public CArea Area;
		
		public string Name;
		public string Class;
		
		public CSh3Types.BaseType Type;
		public double Range;
		public CFaction Faction;

		public C2dPoint Position;
		public CSh3Types.Source Source;

		public CBase(string Key, string Name, string Class, CSh3Types.BaseType Type, double Range, CFaction Faction, C2dPoint Position, CSh3Types.Source Source) : base(Key)
		{
			this.Name = Name;
			this.Class = Class;
			this.Type = Type;
			this.Range = Range;
			this.Faction = Faction;
			this.Position = Position;
			this.Source = Source;
		}
	}
	
	/// <summary>
	/// A collection of CBase objects (buildings or airbases) that can be indexed by strings or integers
	/// </summary>
    public class CBases : CSafeCollection
    {
        public int Add(CBase Item)
        {
            return base.Add(Item);
        }

        public void Insert(CBase Item, int Index)
        {
            base.Insert(Item, Index);
        }

        public void Remove(CBase Item)
        {
            base.Remove(Item);
        }

        /// <summary>
        /// The cast throws if the collection holds an item of another type under this key.
        /// </summary>
        public new CBase Item(string Key)
        {
            return (CBase)base.Item(Key);
        }

        public new CBase Item(int Index)
        {
            return (CBase)base.Item(Index);
        }

        public bool Contains(CBase Item)
        {
            return base.Contains(Item);
        }

        public int IndexOf(CBase Item)
        {
            return base.IndexOf(Item);
        }
    }
	
	/// <summary>
	/// Represents a group, i.e. a unit command to escort or attack something. This can refer to a single unit, such as a U-boat, or
	/// multiple units, such as a convoy.
	/// </summary>
	public class CGroup : CSafeCollectionItem
	{
		/// <summary>
		/// CArea.AddGroup sets this. When CWorld.AddGroup also files the group into quadrants, this
		/// still points to the theater.
		/// </summary>
		public CArea Area = null;
		
		public string Name;
		public string CartographicLocation = null;
		
		public CSh3Types.GroupType Type;
		public CSh3Types.GroupCategory Category;
		public CFaction Faction;

		/// <summary>
		/// Never null by default. CWorld.AddGroup rejects a group whose collection is empty.
		/// </summary>
		public CUnits Units = new CUnits();
		
		/// <summary>
		/// Picks one waypoint at random on the first read and caches it. Later reads return the
		/// same point, even if waypoints change afterwards.
		/// </summary>
		public C2dPoint Position
		{
			get
			{
				// At least one waypoint must exist before the first read. CWorld.AddGroup checks
				// this before it reads Position.
				if (m_Position == null)
				{
					m_Position = Waypoints.Item(CRandom.GetInteger(Waypoints.Count )).Position;
				}
				return m_Position;
			}
		}
		
		public string RealName = null;
		/// <summary>
		/// Protected so a subclass can preset the position and skip the random pick.
		/// </summary>
		protected C2dPoint m_Position = null;
		
		public CSh3Types.Source Source;
		public CWaypoints Waypoints = new CWaypoints();
		
		public CGroup(string Key, CSh3Types.Source Source) : base(Key)
		{
			this.Source = Source;
		}
	}

	/// <summary>
	/// A collection of CGroup objects that can be indexed by strings or integers
	/// </summary>
	public class CGroups : CSafeCollection
	{
		public int Add(CGroup Item)
		{
			return base.Add(Item);
		}

		public void Insert(CGroup Item, int Index)
		{
			base.Insert(Item, Index);
		}

		public void Remove(CGroup Item)
		{
			base.Remove(Item);
		}

		public new CGroup Item(string Key)
		{
			return (CGroup)base.Item(Key);
		}

		public new CGroup Item(int Index)
		{
			return (CGroup)base.Item(Index);
		}

		public bool Contains(CGroup Item)
		{
			return base.Contains(Item);
		}

		public int IndexOf(CGroup Group)
		{
			return base.IndexOf(Group);
		}
	}
	
	/// <summary>
	/// Represents a unit, whether a ship or submarine
	/// </summary>
    public class CUnit : CSafeCollectionItem
    {
		/// <summary>
		/// Units carry their own Faction, which can differ from the Faction of the group that holds
		/// them.
		/// </summary>
		public string Name;
        public string Class;
        public CSh3Types.UnitType Type;
        public CSh3Types.UnitCategory Category;

		public CFaction Faction;
		public CSh3Types.Source Source;

        public CUnit(string Key, CSh3Types.Source Source) : base(Key)
        {
        	this.Source = Source;
        }
    }

	/// <summary>
	/// A collection of CUnit objects that can be indexed by strings or integers.
	/// </summary>
    public class CUnits : CSafeCollection
    {
        public int Add(CUnit Item)
        {
            return base.Add(Item);
        }

        public void Insert(CUnit Item, int Index)
        {
            base.Insert(Item, Index);
        }

        public void Remove(CUnit Item)
        {
            base.Remove(Item);
        }

        public new CUnit Item(string Key)
        {
            return (CUnit)base.Item(Key);
        }

        public new CUnit Item(int Index)
        {
            return (CUnit)base.Item(Index);
        }

        public bool Contains(CUnit Item)
        {
            return base.Contains(Item);
        }

        public int IndexOf(CUnit Unit)
        {
            return base.IndexOf(Unit);
        }
    }
	
	/// <summary>
	/// Represents a waypoint. The World stores static pre-generated waypoints, mostly used for convoys and attacking squads.
	/// In fact, any colletion of position can be considered a collection of waypoints. Hence this class is nesseary.
	/// </summary>
	public class CWaypoint : CSafeCollectionItem
	{
		/// <summary>
		/// Read by CGroup.Position, which copies this point into its cache on the first read.
		/// </summary>
		public C2dPoint Position;
        public CWaypoint(string Key, C2dPoint Position) : base(Key)
        {
			this.Position = Position;
		}
	}

	/// <summary>
	/// A collection of CWaypoint objects that can be indexed by strings or integers. The World can store static waypoints in this collection,
	/// but most other collections of waypoints are just <code>CGroups</code>.
	/// </summary>
	/// <seealso cref="CGroup"/>
	public class CWaypoints : CSafeCollection
	{
        public int Add(CWaypoint Item)
        {
            return base.Add(Item);
        }

        public void Insert(CWaypoint Item, int Index)
        {
            base.Insert(Item, Index);
        }

        public void Remove(CWaypoint Item)
        {
            base.Remove(Item);
        }

        public new CWaypoint Item(string Key)
        {
            return (CWaypoint)base.Item(Key);
        }

        public new CWaypoint Item(int Index)
        {
            return (CWaypoint)base.Item(Index);
        }

        public bool Contains(CWaypoint Item)
        {
            return base.Contains(Item);
        }

        public int IndexOf(CWaypoint Waypoint)
        {
            return base.IndexOf(Waypoint);
        }
	}
}
