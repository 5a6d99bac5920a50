/*
 * Models the map hierarchy of the world database: theaters own quadrants and locations, quadrants
 * own grid squares, and every area has rectangles for point tests plus its own lists of groups and
 * bases. Adding groups, bases or quadrants through the area methods sets back-references, and
 * bases are also added to the world-wide CWorld lists. CalculateSituation turns the group list
 * into per-category counters, which stay at zero until it is called. Each typed collection casts
 * lookups back from CSafeCollection.
 */
using System;
using System.Collections.Generic;
using Sh3Gen2.Foundation.Containers;
using Sh3Gen2.Foundation.Types;
using Sh3Gen2.Database.Dictionary;
using Sh3Gen2.Database.Campaign;
using Sh3Gen2.Database.Units;
using Sh3Gen2.Foundation.Geometry;
using Sh3Gen2.Services;

namespace Sh3Gen2.Database.World
{
    /// <summary>
    /// Abstract class for some kind of area, which may contain groups.
    /// </summary>
    public abstract class CArea : CSafeCollectionItem
    {
		public string Name;
		/// <summary>
		/// These counters are filled only by CalculateSituation from Groups; the constructor and
		/// each recalculation reset them to zero.
		/// </summary>
		public int NumMerchants;
		public int NumSupports;
		public int NumWarships;
		public int NumNeutrals;
		public int NumHunters;
		public int NumConvoys;

        /// <summary>
        /// Collection of groups (e.g. convoys, taskgroups, merchants, etc)
        /// belonging to this area.
        /// </summary>
        public CGroups Groups = new CGroups();
        public CBases NavalBases = new CBases();
        public CBases AirBases = new CBases();
        /// <summary>
        /// VisibleGroups is filled only through SetVisible and is kept apart from Groups, so a
        /// group may appear in both.
        /// </summary>
        public CGroups VisibleGroups = new CGroups();
        /// <summary>
        /// The area's shape is the union of these rectangles; ContainsPoint tests against them, and
        /// a theater gains copies of its quadrants' rectangles through AddQuadrant.
        /// </summary>
        public CRectangles Rectangles = new CRectangles();

        public CArea(string Key, string Name) : base(Key)
        {
            this.Name = Name;
            
			NumMerchants = 0;
			NumSupports = 0;
			NumWarships = 0;
			NumNeutrals = 0;
			NumHunters = 0;
			NumConvoys = 0;
        }
        
        public bool ContainsPoint(C2dPoint Point)
        {
        	// The result is true when any rectangle holds the point. The loop does not stop at the
        	// first hit, and an area without rectangles contains no point.
        	bool Contains = false;
        	foreach(CRectangle rectangle in Rectangles)
        	{
        		if( rectangle.ContainsPoint(Point) ) Contains = true;
        	}
        	return Contains;
        }
        
        public void AddGroup(CGroup Group)
        {
            // The back-reference points to the area whose Groups list holds the group.
            Groups.Add(Group);
            Group.Area = this;
        }
        
        public void SetVisible(CGroup Group)
        {
            VisibleGroups.Add(Group);
        }
        
        public void AddBase(CBase Base)
        {
            // Only naval bases and airbases are stored; a base of any other type is neither listed
            // nor given an Area. Each kept base goes into both this area's list and the matching
            // CWorld list.
            if (Base.Type == CSh3Types.BaseType.NavalBase)
            {
            	NavalBases.Add(Base);
				CWorld.NavalBases.Add(Base);
            	Base.Area = this;
            }
            
            if (Base.Type == CSh3Types.BaseType.Airbase)
            {
                AirBases.Add(Base);
            	CWorld.AirBases.Add(Base);
            	Base.Area = this;
            }
        }
        
        public void CalculateSituation()
        {
        	// The counters are reset first so that repeated calls do not accumulate on earlier
        	// totals.
        	NumMerchants = 0;
			NumSupports = 0;
			NumWarships = 0;
			NumNeutrals = 0;
			NumHunters = 0;
			NumConvoys = 0;
			
			foreach(CGroup _Group in Groups)
			{
				// A neutral group counts once whatever its category. Only groups whose side key is
				// Allies are split by category, and groups of any other side are not counted.
				if(_Group.Faction.Side.Key == "Neutral") NumNeutrals++;
				if(_Group.Faction.Side.Key == "Allies") 
				switch(_Group.Category)
				{
					case CSh3Types.GroupCategory.Convoy: NumConvoys++; break;
					case CSh3Types.GroupCategory.Escort: NumHunters++; break;
					// For example, Allied groups made of one convoy, a hunter-killer group of 4
					// units and one taskgroup give NumConvoys 1, NumHunters 4 and NumWarships 3,
					// because a taskgroup adds 3 regardless of its Units count.
					case CSh3Types.GroupCategory.HunterKiller: NumHunters += _Group.Units.Count; break;
					case CSh3Types.GroupCategory.Merchant: NumMerchants++; break;
					case CSh3Types.GroupCategory.Taskgroup: NumWarships += 3; break;
					case CSh3Types.GroupCategory.Valuable: NumSupports++; break;
					case CSh3Types.GroupCategory.Warship: NumWarships++; break;
				}
			}
        }
    }

    public class CGridSquare : CArea
    {
        public string Quadrant;
        public int Square;

        /// <summary>
        /// The name is the quadrant followed by the square: quadrant "AB" with square 52 gives
        /// "AB52". ContainsGridSquare relies on Quadrant matching the quadrant's Name.
        /// </summary>
        public CGridSquare(string Key, string Quadrant, int Square) : base(Key, Quadrant + Square.ToString())
        {
            this.Quadrant = Quadrant;
            this.Square = Square;
        }
    }

    public class CGridSquares : CSafeCollection
    {
        public int Add(CGridSquare Item)
        {
            return base.Add(Item);
        }

        public void Insert(CGridSquare Item, int Index)
        {
            base.Insert(Item, Index);
        }

        public void Remove(CGridSquare Item)
        {
            base.Remove(Item);
        }

        public new CGridSquare Item(string Key)
        {
            return (CGridSquare)base.Item(Key);
        }

        public new CGridSquare Item(int Index)
        {
            return (CGridSquare)base.Item(Index);
        }

        public bool Contains(CGridSquare Item)
        {
            return base.Contains(Item);
        }

        public int IndexOf(CGridSquare Item)
        {
            return base.IndexOf(Item);
        }
    }

    public class CLocation : CArea
    {
        public CTheater Theater;
        public CFaction Faction = null;

        public CNamesCollection Convoys = new CNamesCollection();

        public double IntelligenceLevel = 0;

        public CLocation(string Key, string Name, CTheater Theater) : base(Key, Name)
        {
            this.Theater = Theater;
            // Constructing a location registers it in its theater's Locations list, so the theater
            // file reader does not add it separately.
            Theater.Locations.Add(this);
        }
    }
    
	public class CLocations : CSafeCollection
	{
		public int Add(CLocation Item)
		{
			return base.Add(Item);
		}

		public void Insert(CLocation Item, int Index)
		{
			base.Insert(Item, Index);
		}

		public void Remove(CLocation Item)
		{
			base.Remove(Item);
		}

		public new CLocation Item(string Key)
		{
			return (CLocation) base.Item(Key);
		}

		public new CLocation Item(int Index)
		{
			return (CLocation) base.Item(Index);
		}

		public bool Contains(CLocation Item)
		{
			return base.Contains(Item);
		}

		public int IndexOf(CLocation Item)
		{
			return base.IndexOf(Item);
		}
	}

    public class CQuadrant : CArea
    {
        public CTheater Theater;

        public CGridSquares GridSquares = new CGridSquares();

        public CQuadrant(string Key, string Name) : base(Key, Name)
        {
        }

        public bool ContainsGridSquare(CGridSquare GridSquare)
        {
            bool Contains = false;

            // Membership is decided by name only and GridSquares is not consulted, so a square
            // whose Quadrant equals this Name counts even if it was never added.
            if (GridSquare.Quadrant == this.Name)
            {
                Contains = true;
            }

            return Contains;
        }
    }
    
	public class CQuadrants : CSafeCollection
	{
		public int Add(CQuadrant Item)
		{
			return base.Add(Item);
		}

		public void Insert(CQuadrant Item, int Index)
		{
			base.Insert(Item, Index);
		}

		public void Remove(CQuadrant Item)
		{
			base.Remove(Item);
		}

		public new CQuadrant Item(string Key)
		{
			return (CQuadrant) base.Item(Key);
		}

		public new CQuadrant Item(int Index)
		{
			return (CQuadrant) base.Item(Index);
		}

		public bool Contains(CQuadrant Item)
		{
			return base.Contains(Item);
		}

		public int IndexOf(CQuadrant Item)
		{
			return base.IndexOf(Item);
		}
	}

    public class CTheater : CArea
    {
        public CQuadrants Quadrants = new CQuadrants();
        public CLocations Locations = new CLocations();

        public double IntelligenceLevel = 0;

        public CNamesCollection Convoys = new CNamesCollection();

        public CTheater(string Key, string Name) : base(Key, Name)
        {
        }
        
        public void AddQuadrant(CQuadrant Quadrant)
        {
            Quadrants.Add(Quadrant);
            Quadrant.Theater = this;
            
            // Rectangles are copied at the moment of adding. Rectangles added to the quadrant
            // afterwards do not reach the theater, so the quadrant's shape must be complete before
            // this call.
            foreach(CRectangle rect in Quadrant.Rectangles)
            {
            	Rectangles.Add(rect);
            }
        }

        public void AddConvoy(CFaction Faction, CName Convoy)
        {
            CNames Convoys;
            // Any exception from the keyed lookup is taken to mean the faction has no convoy list
            // yet. A new list keyed by the faction key is then created and stored before the name
            // is appended.
            try
            {
                Convoys = this.Convoys.Item(Faction.Key);
            }
            catch
            {
                Convoys = new CNames(Faction.Key);
                this.Convoys.Add(Convoys);
            }

            Convoys.Add(Convoy);
        }
    }
    

	public class CTheaters : CSafeCollection
	{
		public int Add(CTheater Item)
		{
			return base.Add(Item);
		}

		public void Insert(CTheater Item, int Index)
		{
			base.Insert(Item, Index);
		}

		public void Remove(CTheater Item)
		{
			base.Remove(Item);
		}

		public new CTheater Item(string Key)
		{
			return (CTheater) base.Item(Key);
		}

		public new CTheater Item(int Index)
		{
			return (CTheater) base.Item(Index);
		}

		public bool Contains(CTheater Item)
		{
			return base.Contains(Item);
		}

		public int IndexOf(CTheater Item)
		{
			return base.IndexOf(Item);
		}
	}
}
