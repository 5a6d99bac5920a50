/*
 * Wraps one shared Random instance to produce integers, doubles, chance tests and symmetric jitter
 * for values and map points.
 */
using System;
using System.Drawing;
using Sh3Gen2.Foundation.Geometry;

namespace Sh3Gen2.Services
{
	public abstract class CRandom
	{
		protected static Random m_Random = new Random();

		public static int GetInteger(int Max)
		{
			return m_Random.Next(Max);
		}

		public static double GetDouble()
		{
			return m_Random.NextDouble();
		}
		/// <summary>
		/// Returns only steps of 0.01: Max 1.5 draws Next(150), which gives 0 to 1.49.
		/// </summary>
		public static double GetDouble(double Max)
		{
			return m_Random.Next((int)(Max*100.0))/100.0;
		}

		public static bool GetBool(double Chance)
		{
			// Uses <=, so Chance 1.0 is always true, while Chance 0.0 is true only when the draw
			// is exactly 0.
			if(m_Random.NextDouble()<=Chance)
			{	
				return true;
			}
			return false;
		}

		public static C2dPoint Randomize(C2dPoint Point,double Delta)
		{
			C2dPoint NewPoint;
			
			double Latitude;
			double Longitude;

			Latitude	= Point.Latitude;
			Longitude	= Point.Longitude;

			if(m_Random.Next(2)==0)
			{
				Latitude+=(m_Random.NextDouble()*Delta);	// Delta is in minute
			}
			else
			{
				Latitude-=(m_Random.NextDouble()*Delta);
			}

			if(m_Random.Next(2)==0)
			{
				Longitude+=(m_Random.NextDouble()*Delta);
			}
			else
			{
				Longitude-=(m_Random.NextDouble()*Delta);
			}

			// The constructor takes longitude first, the reverse of the order in which the
			// coordinates were read above.
			NewPoint=new C2dPoint(Longitude,Latitude);
			return NewPoint;
		}

		public static double Randomize(double Value,double Delta)
		{
			if(m_Random.Next(2)==0)
			{
				return Value+(m_Random.NextDouble()*Delta);
			}
			else
			{
				return Value-(m_Random.NextDouble()*Delta);
			}
		}
	}
}
