/*
 * The constructor stores its inputs and builds the page at once, so Points must be complete before
 * construction. Changes to the list afterwards do not update RouteMapHtml. All coordinates are
 * written with the invariant culture, so the decimal separator is a dot on every device locale.
 * The page loads the Maps JavaScript API, which calls the global initMap function once the script
 * has loaded.
 */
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
	/// Builds a complete HTML page into RouteMapHtml that draws the route as a polyline with
	/// circle markers at both ends. Check CanRespondHtml before using the page.
	/// </summary>
	public class ClassicHtmlMappingAskers
	{
		/// <summary>
		/// Stored by reference; the list is read only during construction.
		/// </summary>
		List<LatLng> Points;
		public Context content;
		public string RouteMapHtml = "", MappingAskers2 = "";
		public bool CanRespondHtml;
		string Title;
		LatLng MapCenter;
		public ClassicHtmlMappingAskers(Context content,string Title,List<LatLng> Points,LatLng MapCenter)
		{
			this.content = content;
		    this.Points = Points;
			this.Title = Title;
			this.MapCenter = MapCenter;
			// Building the page here means RouteMapHtml and CanRespondHtml are final as soon as
			// the constructor returns.
			BuildRouteMapHtml ();
		}

		void BuildRouteMapHtml()
		{
			try
			{
				int stepreduce = 19;
				var HtmlLines = new List<string>();
				// An empty Points list throws at this line, leaving CanRespondHtml false and
				// RouteMapHtml empty. A single point gives the same start and end marker.
				LatLng Start = Points[0];
				LatLng End = Points[Points.Count - 1];
				HtmlLines.Add("<!DOCTYPE html>");
				HtmlLines.Add("<html>");
				HtmlLines.Add("<head>");
				HtmlLines.Add("<meta charset='UTF - 8' />");
				HtmlLines.Add("<meta name='viewport' content='initial - scale = 1.0, user - scalable = no'>");
				HtmlLines.Add("<title>" + Title + "</title>");
				HtmlLines.Add("<style>");
				HtmlLines.Add("#map {height:100%;position:static;width:100%;}html, body { height:100%;margin:0; padding:0; }");
				HtmlLines.Add(" </style>");
				HtmlLines.Add("</head>");
				HtmlLines.Add("<body>");
				HtmlLines.Add("<div id='map' style='color:#ffffff;width:100%;height:100%;position:static;'></div>");
				HtmlLines.Add("<script>");
				HtmlLines.Add("function initMap() {");
				HtmlLines.Add("var map = new google.maps.Map(document.getElementById('map'), {");
				HtmlLines.Add("mapTypeControl:false,");
				HtmlLines.Add("disableDefaultUI:false,");
				HtmlLines.Add("zoom: 5,");
				// A locale using a decimal comma would break the JavaScript object literal; the
				// invariant culture prevents that.
				HtmlLines.Add("center: {lat: "+ MapCenter.Latitude.ToString(CultureInfo.InvariantCulture)+ ", lng:"+ MapCenter.Longitude.ToString(CultureInfo.InvariantCulture) + "},");
				HtmlLines.Add("mapTypeId: 'terrain'");
				HtmlLines.Add("});");
				HtmlLines.Add("var flightPlanCoordinates = [");
				// Each point becomes one {lat,lng} literal followed by a comma. JavaScript accepts
				// the trailing comma after the last element.
				foreach (var item in Points)
				{
					stepreduce++;
					HtmlLines.Add("{lat:"+ item.Latitude.ToString(CultureInfo.InvariantCulture) + ",lng:" + item.Longitude.ToString(CultureInfo.InvariantCulture)+"},");
				}
				stepreduce++;
				HtmlLines.Add("];");
				stepreduce++;
				// With geodesic set to true, each segment is drawn along the great-circle path
				// between points.
				HtmlLines.Add("var flightPath = new google.maps.Polyline({");
				stepreduce++;
				HtmlLines.Add("path: flightPlanCoordinates,");
				stepreduce++;
				HtmlLines.Add("geodesic: true,");
				stepreduce++;
				HtmlLines.Add("strokeColor: '#000000',");
				stepreduce++;
				HtmlLines.Add("strokeOpacity: 1.0,");
				stepreduce++;
				HtmlLines.Add("strokeWeight:1");
				stepreduce++;
				HtmlLines.Add("});");
				stepreduce++;
				HtmlLines.Add("flightPath.setMap(map);");
				stepreduce++;
				// path1 and path2 hold the start and end positions used by the two circle markers
				// below.
				HtmlLines.Add("var path1 = new google.maps.LatLng(" + Start.Latitude.ToString(CultureInfo.InvariantCulture) + "," + Start.Longitude.ToString(CultureInfo.InvariantCulture) + ");");
				stepreduce++;
				HtmlLines.Add("var path2 = new google.maps.LatLng(" + End.Latitude.ToString(CultureInfo.InvariantCulture) + "," + End.Longitude.ToString(CultureInfo.InvariantCulture) + ");");
				stepreduce++;
				// Turns off dragging, the zoom control and wheel scrolling, so the map behaves as
				// a mostly fixed view of the route.
				HtmlLines.Add("map.setOptions({ draggable: false, zoomControl: false, scrollwheel: false, disableDoubleClickZoom: false});");
				stepreduce++;
				HtmlLines.Add("new google.maps.Marker({");
				stepreduce++;
				HtmlLines.Add("map:map,");
				stepreduce++;
				HtmlLines.Add("position:path1,");
				stepreduce++;
				HtmlLines.Add("icon:{path: google.maps.SymbolPath.CIRCLE, scale: 5},");
				stepreduce++;
				HtmlLines.Add("});");
				stepreduce++;
				HtmlLines.Add("new google.maps.Marker({");
				stepreduce++;
				HtmlLines.Add("map: map,");
				stepreduce++;
				HtmlLines.Add("position: path2,");
				stepreduce++;
				HtmlLines.Add("icon:{path: google.maps.SymbolPath.CIRCLE, scale: 5},");
				stepreduce++;
				HtmlLines.Add("});");
				stepreduce++;
				HtmlLines.Add("}</script>");
				stepreduce++;
				// The callback parameter names initMap, so that function must stay global and keep
				// this name. async and defer let the page render before the API loads.
				HtmlLines.Add("<script async defer src='https://maps.googleapis.com/maps/api/js?key=YOUR_GOOGLE_MAPS_API_KEY&callback=initMap'></script>");
				stepreduce++;
				HtmlLines.Add("</body>");
				stepreduce++;
				HtmlLines.Add("</html>");
				// The lines are joined without separators, so the whole page ends up on one line.
				foreach (var item in HtmlLines)
				{
				    RouteMapHtml += item;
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
