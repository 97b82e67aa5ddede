/*
 * Holds single-letter unit codes as mutable public string fields.
 */
namespace Validation.Droid
{
	public class ClassicGEOLocationMeasure
	{
		public string Miles = "M";
		public string Kilometers = "K";
		public string NauticalMiles = "N";
		public ClassicGEOLocationMeasure()
		{
		}
	}
}
