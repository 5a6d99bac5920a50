/*
 * A plain geographic point stored as longitude and latitude doubles.
 */
namespace Sh3Gen2.Foundation.Geometry
{
	public class C2dPoint
	{
		public double Longitude = 0;
		public double Latitude = 0;
		
		public C2dPoint(double Longitude, double Latitude)
		{
			this.Longitude = Longitude;
			this.Latitude = Latitude;
		}
	}
}
