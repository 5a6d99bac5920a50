/*
 * Extends the geographic point with a height and renders all three values as text.
 */
namespace Sh3Gen2.Foundation.Geometry
{
	public class C3dPoint : C2dPoint
	{
		public double Height = 0;
		
		public C3dPoint(double Longitude, double Latitude, double Height) 
			: base(Longitude, Latitude)
		{
			this.Height = Height;
		}
		
		public C3dPoint(C2dPoint Point)
			: base(Point.Longitude, Point.Latitude)
		{
			Height = 0;
		}
		
		protected string m_Compiled = null;
		
		protected void compile()
		{
			m_Compiled = this.Longitude.ToString() + ",";
			m_Compiled = m_Compiled + this.Latitude.ToString() + ",";
			m_Compiled = m_Compiled + this.Height.ToString();	
		}
		
		/// <summary>
		/// Rebuilt on every read as "longitude,latitude,height" with current-culture formatting.
		/// For example, (10.5, 54, 0) gives "10.5,54,0" where the decimal separator is a dot.
		/// </summary>
		public string Compiled
		{
			get
			{
				compile();
				return m_Compiled;
			}
		}
	}
}
