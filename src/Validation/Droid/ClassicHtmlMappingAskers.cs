using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using System.Globalization;
using Android.Gms.Maps.Model;
using Android.Content;


namespace Validation.Droid
{
	/// <summary>
	/// Builds a complete HTML page into MappingAskers1 that draws the route as a polyline with
	/// circle markers at both ends. Check CanRespondHtml before using the page.
	/// </summary>
	public class ClassicHtmlMappingAskers
	{
		List<LatLng> Points;
		public Context content;
		public string MappingAskers1 = "", MappingAskers2 = "";
		public bool CanRespondHtml;
		string Title;
		LatLng MapCenter;
		public ClassicHtmlMappingAskers(Context content,string Title,List<LatLng> Points,LatLng MapCenter)
		{
			this.content = content;
		    this.Points = Points;
			this.Title = Title;
			this.MapCenter = MapCenter;
			// The page is built once here, so later changes to the fields do not rebuild it.
			GetAllGippers ();
		}

		void GetAllGippers()
		{
			try
			{
				int stepreduce = 19;
				var Mappers = new List<string>();
				// An empty Points list throws at this line, leaving CanRespondHtml false and
				// MappingAskers1 empty. A single point gives the same start and end marker.
				LatLng Start = Points[0];
				LatLng End = Points[Points.Count - 1];
				Mappers.Add("<!DOCTYPE html>");
				Mappers.Add("<html>");
				Mappers.Add("<head>");
				Mappers.Add("<meta charset='UTF - 8' />");
				Mappers.Add("<meta name='viewport' content='initial - scale = 1.0, user - scalable = no'>");
				// Title is inserted into the page without HTML escaping.
				Mappers.Add("<title>" + Title + "</title>");
				Mappers.Add("<style>");
				Mappers.Add("#map {height:100%;position:static;width:100%;}html, body { height:100%;margin:0; padding:0; }");
				Mappers.Add(" </style>");
				Mappers.Add("</head>");
				Mappers.Add("<body>");
				Mappers.Add("<div id='map' style='color:#ffffff;width:100%;height:100%;position:static;'></div>");
				Mappers.Add("<script>");
				Mappers.Add("function initMap() {");
				Mappers.Add("var map = new google.maps.Map(document.getElementById('map'), {");
				Mappers.Add("mapTypeControl:false,");
				Mappers.Add("disableDefaultUI:false,");
				Mappers.Add("zoom: 5,");
				// Invariant culture keeps the decimal point as '.' so the JavaScript numbers stay
				// valid under locales that write ','.
				Mappers.Add("center: {lat: "+ MapCenter.Latitude.ToString(CultureInfo.InvariantCulture)+ ", lng:"+ MapCenter.Longitude.ToString(CultureInfo.InvariantCulture) + "},");
				Mappers.Add("mapTypeId: 'terrain'");
				Mappers.Add("});");
				Mappers.Add("var flightPlanCoordinates = [");
				foreach (var item in Points)
				{
					stepreduce++;
					Mappers.Add("{lat:"+ item.Latitude.ToString(CultureInfo.InvariantCulture) + ",lng:" + item.Longitude.ToString(CultureInfo.InvariantCulture)+"},");
				}
				stepreduce++;
				Mappers.Add("];");
				stepreduce++;
				Mappers.Add("var flightPath = new google.maps.Polyline({");
				stepreduce++;
				Mappers.Add("path: flightPlanCoordinates,");
				stepreduce++;
				Mappers.Add("geodesic: true,");
				stepreduce++;
				Mappers.Add("strokeColor: '#000000',");
				stepreduce++;
				Mappers.Add("strokeOpacity: 1.0,");
				stepreduce++;
				Mappers.Add("strokeWeight:1");
				stepreduce++;
				Mappers.Add("});");
				stepreduce++;
				Mappers.Add("flightPath.setMap(map);");
				stepreduce++;
				Mappers.Add("var path1 = new google.maps.LatLng(" + Start.Latitude.ToString(CultureInfo.InvariantCulture) + "," + Start.Longitude.ToString(CultureInfo.InvariantCulture) + ");");
				stepreduce++;
				Mappers.Add("var path2 = new google.maps.LatLng(" + End.Latitude.ToString(CultureInfo.InvariantCulture) + "," + End.Longitude.ToString(CultureInfo.InvariantCulture) + ");");
				stepreduce++;
				Mappers.Add("map.setOptions({ draggable: false, zoomControl: false, scrollwheel: false, disableDoubleClickZoom: false});");
				stepreduce++;
				Mappers.Add("new google.maps.Marker({");
				stepreduce++;
				Mappers.Add("map:map,");
				stepreduce++;
				Mappers.Add("position:path1,");
				stepreduce++;
				Mappers.Add("icon:{path: google.maps.SymbolPath.CIRCLE, scale: 5},");
				stepreduce++;
				Mappers.Add("});");
				stepreduce++;
				Mappers.Add("new google.maps.Marker({");
				stepreduce++;
				Mappers.Add("map: map,");
				stepreduce++;
				Mappers.Add("position: path2,");
				stepreduce++;
				Mappers.Add("icon:{path: google.maps.SymbolPath.CIRCLE, scale: 5},");
				stepreduce++;
				Mappers.Add("});");
				stepreduce++;
				Mappers.Add("}</script>");
				stepreduce++;
				// The async script calls initMap once the API loads, so initMap must already be
				// defined above this line.
				Mappers.Add("<script async defer src='https://maps.googleapis.com/maps/api/js?key=YOUR_GOOGLE_MAPS_API_KEY&callback=initMap'></script>");
				stepreduce++;
				Mappers.Add("</body>");
				stepreduce++;
				Mappers.Add("</html>");
				foreach (var item in Mappers)
				{
				    MappingAskers1 += item;
			    }
				CanRespondHtml = true;
			}
			catch (Exception ex)
			{
				CanRespondHtml = false;
			}
		}
	}
}
