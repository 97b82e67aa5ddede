/*
 * Defines plain holders with no attributes. DepartingLocationModel and AllDestinationLocationModel
 * carry state and terminal ids and names, and ButtonBookingProvider has the same six fields as
 * AllDestinationLocationModel. RouteForCurrentBookingLocation gathers one route's distance, time,
 * endpoints, contacts, coordinates and vehicle totals.
 */
using System.Collections.Generic;

namespace ApiServiceModel.Shared
{
    public class DepartingLocationModel
	{
		public string StateId { get; set; }
		public string StateName { get; set; }
		public string KilometerDisplay { get; set; }
		public string Time { get; set; }
		public string DepartingId { get; set; }
		public string DepartingName { get; set; }

	}

    public class AllDestinationLocationModel
    {
		public string StateId { get; set; }
		public string StateName { get; set; }
		public string DepartingId { get; set; }
		public string DepartingName { get; set; }
		public string DestinationId { get; set; }
		public string DestinationName { get; set; }

	}

	public class RouteForCurrentBookingLocation
    {

		/// <summary>
		/// Distance and Kilometers are separate doubles with KilometerDisplay as text; nothing here
		/// keeps them in step.
		/// </summary>
		public double Distance { get; set; }
		public double Kilometers { get; set; }
		public string KilometerDisplay { get; set; }
		public string Time { get; set; }
		public string StateId { get; set; }
		public string StateName { get; set; }
		public string DepartingId { get; set; }
		public string DepartingName { get; set; }
		public string DepartingCountry { get; set; }
		public string DestinationId { get; set; }
		public string DestinationName { get; set; }
		public string DestinationCountry { get; set; }
		public string Phone1 { get; set; }
		public string Phone2 { get; set; }
		/// <summary>
		/// These three lists have the same element types as the address lists and Rows in
		/// ClassicGoogleMapRespones, so a reply's values can be copied across; all start empty.
		/// </summary>
		public List<string> GoogleDestination_Addresses { get; set; } = new List<string>();
		public List<string> GoogleOrigin_addresses { get; set; } = new List<string>();
		public List<Row> GoogleRows { get; set; } = new List<Row>();
		/// <summary>
		/// Created eagerly, so GeoPostionPoint is not null on a fresh instance.
		/// </summary>
		public GeoPostionPoint GeoPostionPoint { get; set; } = new GeoPostionPoint();
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public bool IsExiting { get; set; }
		public string Address { get; set; }
		/// <summary>
		/// The vehicle totals are doubles that default to 0; nothing here ties TotalVechicle to the
		/// sum of the other four.
		/// </summary>
		public double TotalVechicle { get; set; }
		public double TotalBus { get; set; }
		public double TotalCar { get; set; }
		public double TotalSprinter { get; set; }
		public double TotalLongBus { get; set; }

	}

    public class ButtonBookingProvider
    {
		public string StateId { get; set; }
		public string StateName { get; set; }
		public string DepartingId { get; set; }
		public string DepartingName { get; set; }
		public string DestinationId { get; set; }
		public string DestinationName { get; set; }

	}

}
