/*
 * Defines the classes a geocoding-style JSON reply maps onto. ClassictTicRootObject holds a status
 * and a list of Result, and each Result has address components, a formatted address, a place id
 * and a Geometry holding a point and a Viewport box.
 */
using System.Collections.Generic;

namespace ApiServiceModel.Shared
{
	public class AddressComponent
	{
		public string long_name { get; set; }
		public string short_name { get; set; }
		public List<string> types { get; set; }
	}

	public class Location1
	{
		public double lat { get; set; }
		public double lng { get; set; }
	}

	public class Northeast1
	{
		public double lat { get; set; }
		public double lng { get; set; }
	}

	public class Southwest1
	{
		public double lat { get; set; }
		public double lng { get; set; }
	}

	/// <summary>
	/// The two corners are distinct classes with identical lat/lng fields, so a Location1 cannot be
	/// assigned to either of them.
	/// </summary>
	public class Viewport
	{
		public Northeast1 northeast { get; set; }
		public Southwest1 southwest { get; set; }
	}

	public class Geometry
	{
		public Location1 location { get; set; }
		public string location_type { get; set; }
		public Viewport viewport { get; set; }
	}

	public class Result
	{
		public List<AddressComponent> address_components { get; set; }
		public string formatted_address { get; set; }
		public Geometry geometry { get; set; }
		public string place_id { get; set; }
		public List<string> types { get; set; }
	}

	public class ClassictTicRootObject
	{
		public List<Result> results { get; set; }
		public string status { get; set; }
	}
}
