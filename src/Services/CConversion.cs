/*
 * Packs a date's year, month and day into one integer as year*10000+month*100+day, which sorts
 * chronologically.
 */
using System;

namespace Sh3Gen2.Services
{
	public abstract class CConversion
	{
		public static int ToInt(DateTime Date)
		{
			int Result;

			int Year	= Date.Year;
			int Month	= Date.Month;
			int Day		= Date.Day;

			Result	 = Day;
			Result	+= Month*100;
			Result	+= Year*10000;

			return Result;
		}
	}
}
