/*
 * Builds the request addresses the app sends to its booking web service and to the Google Maps web
 * APIs. Most fields are the base address plus an index.php query that names a method. They are set
 * by field initializers, so each new instance reads the static BaseUrl once per field, and each
 * read creates an ApiDevelopmentSettings and takes its WebServiceBaseUrl. The methods append
 * caller values either to those fields or to a maps host taken from ServiceAddresses.Get,
 * concatenating the values as given with no encoding step. Most of the map builders end with the
 * shared static MapApiKey.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ApiServices.Droid
{
	public class ApiClientDevelopmentSettingsUrl
	{
		/// <summary>
		/// Ends in "&amp;", so the caller appends its own name=value pairs directly after it.
		/// </summary>
		public string UpdateProfileUrlPassword = BaseUrl + @"index.php?format=json&method=ResetMyPassword&";
		public string UpdateProfileUrl = BaseUrl + @"index.php?format=json&method=updateCustomerDetails";
		public string PostRegistrationProfileUrl = BaseUrl + @"index.php?format=json&method=newCustomer";
		public string GetBookingStatesUrl = BaseUrl + @"index.php?format=json&method=getTerminalStates";
		/// <summary>
		/// Ends in "StateID=" with no value, so the caller appends the id, e.g. "...&amp;StateID="
		/// + "7" gives "...&amp;StateID=7". The other fields ending in "=" (destination, blocked
		/// seats, discount, history, verification, app version) work the same way.
		/// </summary>
		public string GetBookingDepartureUrl = BaseUrl + @"index.php?format=json&method=getTerminalsByState&StateID=";
		public string GetBookingDestinationUrl = BaseUrl + @"index.php?format=json&method=getTerminalDestinations&LoadingOfficeID=";
		/// <summary>
		/// Has no trailing "&amp;" because PostBusAvailableUrl adds the "&amp;LoadingOfficeID=..."
		/// part itself.
		/// </summary>
		public string GetBusAvailableUrl = BaseUrl + @"index.php?format=json&method=getAvaiableBusForTicketEditM";
		/// <summary>
		/// Private, so callers reach it only through AdvanceBusAvailableUrl, which adds the trip,
		/// seat, destination and lock parameters.
		/// </summary>
		string GetAdvanceBusAvailableUrl = BaseUrl + @"index.php?format=json&method=activateLockSeat";
		public string GetAvailableSeatsUrl = BaseUrl + @"index.php?format=json&method=getSoldTicketSeat";
		public string GetBlockSeatsUrl = BaseUrl + @"index.php?format=json&method=getOnlyLockedSeat&TripID=";
		/// <summary>
		/// AdvanceOnLockSeatsUrl appends the trip, the seats and the lock owner to this address.
		/// </summary>
		public string GetOnLockSeatsUrl = BaseUrl + @"index.php?format=json&method=deleteLockSeatBySeat";
		public string GetDiscountAmountUrl = BaseUrl + @"index.php?format=json&method=getDiscountAmount&DiscountCode=";
		public string GetUseProfileUrl = BaseUrl + @"index.php?format=json&method=validePhone";
		/// <summary>
		/// These two are fixed external addresses and do not depend on BaseUrl.
		/// </summary>
		public string GetUseFacebookProfileUrl = @"https://graph.facebook.com/me?access_token=";
		public string GetUseLinkInUrl = @"https://www.linkedin.com/oauth/v2/accessToken";

		//Google Api Map
		public string GoogleApiMapDirectionsUrlByPlace(string TerminalState, string DestinationState)
        {
			// Origin and destination are place texts inserted verbatim, and units and mode are
			// fixed to metric driving.
			return $"{ServiceAddresses.Get("ONLINEBOOKING_MAPS_URL", "https://maps.google.com/")}maps/api/directions/json?origin=" + TerminalState + "&destination=" + DestinationState + "&units=metric&mode=driving&key=" + ApiDevelopmentSettings.MapApiKey + "";
		}
		public string TerminalsUrl = BaseUrl + @"index.php?format=json&method=getLoadindOfffices";
		public string TermsAndConditionUrl = BaseUrl + @"index.php?format=json&method=getTermsAndConditions";
		public string PostBookingUrl = BaseUrl + @"index.php?format=json&method=saveMobileOrderForm";
		public string CustomerHistoryUrl = BaseUrl + @"index.php?format=json&method=getCustomerHistory&Phone=";
		public string CurrentOnlinePaymentStatusUrl = BaseUrl + @"index.php?format=json&method=getBookingStatus";
		/// <summary>
		/// Taken from ServiceAddresses.Get under ONLINEBOOKING_INTERSWITCH_URL, which is also
		/// handed the literal payment page address. Like the other fields, it is read once per
		/// instance.
		/// </summary>
		public string InterSwitchUrl = ServiceAddresses.Get("ONLINEBOOKING_INTERSWITCH_URL", @"https://webpay.interswitchng.com/paydirect/pay");
		public string GeneralSettingUri = BaseUrl + @"index.php?format=json&method=getGeneralSetting";
		/// <summary>
		/// This is an absolute address that is not built from BaseUrl, so changing the base address
		/// leaves it as it is.
		/// </summary>
		public string PostChaterBusUrl = @"https://coach-booking.example/sendmail.php?type=charter";
		public string AllTerminalAndRoutesUri = BaseUrl + @"index.php?format=json&method=getAllRouteDetails";
		public string RestAccountPhonenumberUri = BaseUrl + @"index.php?format=json&method=getVerificationCode&Phone=";
		public string AdvertUri = BaseUrl + @"index.php?format=json&method=getMobileAD";
		public string AuthmobiledevUri = BaseUrl + @"index.php?format=json&method=authmobiledev";
		public string GetUserAppUpdateUrl = BaseUrl + @"index.php?format=json&method=getAppVersionDetails&DeviceTypeID=";
		/// <summary>
		/// Static so that field initializers can use it. Each read makes a new
		/// ApiDevelopmentSettings, and because SandBox is false there, the result comes from
		/// ServiceAddresses.Get("ONLINEBOOKING_API_URL", ...).
		/// </summary>
		static string BaseUrl
		{
			get
			{
				var baseurl = new ApiDevelopmentSettings();
				return baseurl.WebServiceBaseUrl;
			}
		}
		public string PostBusAvailableUrl(string officeId, string DestinationID, DateTime trip_date)
		{
			// Only the date part is kept, formatted year-month-day. Example: officeId "12" and
			// DestinationID "34", with a trip_date at any time of day, give GetBusAvailableUrl +
			// "&LoadingOfficeID=12&DestinationID=34&trip_date=" followed by that day as
			// yyyy-MM-dd.
			return GetBusAvailableUrl + "&LoadingOfficeID=" + officeId + "&DestinationID=" + DestinationID + "&trip_date=" + trip_date.Date.ToString("yyyy-MM-dd");
		}
		public string AdvanceBusAvailableUrl(string TripId, string SeatId, string destinationid, string refcode)
		{
			// Example: TripId "5", SeatId "3", destinationid "9" and refcode "R1" give
			// "...method=activateLockSeat&TripID=5&SelectedSeats=3&destinationid=9&lockedby=R1".
			return GetAdvanceBusAvailableUrl + "&TripID=" + TripId + "&SelectedSeats=" + SeatId + "&destinationid=" + destinationid + "&lockedby=" + refcode;
		}
        public string AdvanceOnLockSeatsUrl(string TripId, string SeatId, string refcode)
		{
			// Same shape as AdvanceBusAvailableUrl but without destinationid, and built on the
			// deleteLockSeatBySeat address.
			return GetOnLockSeatsUrl + "&TripID=" + TripId + "&SelectedSeats=" + SeatId + "&lockedby=" + refcode;
		}
		//Google Api Map
		public string GoogleApiMapDistanceMatrixUrl(double lat1, double lon1, double lat2, double lon2)
		{
			// Coordinates are written with the invariant culture, so 6.47 stays "6.47" where the
			// decimal separator is a comma.
			return $"{ServiceAddresses.Get("ONLINEBOOKING_MAPS_URL", "https://maps.google.com/")}maps/api/distancematrix/json?origins=" + lat1.ToString(CultureInfo.InvariantCulture) + "," + lon1.ToString(CultureInfo.InvariantCulture) + "&destinations=" + lat2.ToString(CultureInfo.InvariantCulture) + "," + lon2.ToString(CultureInfo.InvariantCulture) + "&key=" + ApiDevelopmentSettings.MapApiKey + "";
		}
		/// <summary>
		/// Produces the same text as GoogleApiMapDirectionsUrl for the same arguments. The two are
		/// separate code, so editing one leaves the other unchanged.
		/// </summary>
		public string GoogleApiMapApiUrlDirectionLevel(double lat1, double lon1, double lat2, double lon2)
		{
			return $"{ServiceAddresses.Get("ONLINEBOOKING_MAPS_URL", "https://maps.google.com/")}maps/api/directions/json?origin=" + lat1.ToString(CultureInfo.InvariantCulture) + "," + lon1.ToString(CultureInfo.InvariantCulture) + "&destination=" + lat2.ToString(CultureInfo.InvariantCulture) + "," + lon2.ToString(CultureInfo.InvariantCulture) + "&units=metric&mode=driving&key=" + ApiDevelopmentSettings.MapApiKey + "";
		}
		
		public string GoogleApiMapDirectionsUrl(double lat1, double lon1, double lat2, double lon2)
		{
			// Example: (6.472328, 3.336387) to (6.17159, 6.862791) gives
			// "origin=6.472328,3.336387&destination=6.17159,6.862791", with invariant-culture
			// decimals.
			return $"{ServiceAddresses.Get("ONLINEBOOKING_MAPS_URL", "https://maps.google.com/")}maps/api/directions/json?origin=" + lat1.ToString(CultureInfo.InvariantCulture) + "," + lon1.ToString(CultureInfo.InvariantCulture) + "&destination=" + lat2.ToString(CultureInfo.InvariantCulture) + "," + lon2.ToString(CultureInfo.InvariantCulture) + "&units=metric&mode=driving&key=" + ApiDevelopmentSettings.MapApiKey + "";
		}
		public string MakeURL(double sourcelat, double sourcelog, double destlat, double destlog)
		{
			var urlDirections = new StringBuilder();
			// Unlike the other map builders, this one passes maps.googleapis.com as the second
			// argument to ServiceAddresses.Get and adds no key. Its query asks for driving routes
			// with alternatives.
			urlDirections.Append(ServiceAddresses.Get("ONLINEBOOKING_MAPS_URL", "https://maps.googleapis.com/") + @"maps/api/directions/json");
			urlDirections.Append(@"?origin=");// from
			urlDirections.Append(sourcelat.ToString(CultureInfo.InvariantCulture));
			urlDirections.Append(",");
			urlDirections.Append(sourcelog.ToString(CultureInfo.InvariantCulture));
			urlDirections.Append(@"&destination=");// to
			urlDirections.Append(destlat.ToString(CultureInfo.InvariantCulture));
			urlDirections.Append(@",");
			urlDirections.Append(destlog.ToString(CultureInfo.InvariantCulture));
			urlDirections.Append(@"&sensor=false&mode=driving&alternatives=true");
			return urlDirections.ToString();
		}
		//Google Api Map
		public string GoogleApiMapGeocodeUrl(double lat, double lng)
		{
			// Reverse geocoding: the pair goes into latlng as "lat,lng" with invariant decimals,
			// e.g. latlng=6.472328,3.336387.
			return $"{ServiceAddresses.Get("ONLINEBOOKING_MAPS_URL", "https://maps.google.com/")}maps/api/geocode/json?latlng=" + lat.ToString(CultureInfo.InvariantCulture) + "," + lng.ToString(CultureInfo.InvariantCulture) + "&key=" + ApiDevelopmentSettings.MapApiKey + "";
		}
		public string GoogleApiMapGeocodeUrl(string Origin)
		{
			// Lookup by address text, which is appended verbatim. The compiler chooses between
			// this and the coordinate overload by parameter type.
			return $"{ServiceAddresses.Get("ONLINEBOOKING_MAPS_URL", "https://maps.google.com/")}maps/api/geocode/json?address=" + Origin + "&key=" + ApiDevelopmentSettings.MapApiKey + "";
		}
		public string GoogleApiMapDistanceMatrixUrlByPlace(string terminal, string destonation)
		{
			// Place-name form of the distance matrix request, with both names inserted verbatim.
			return $"{ServiceAddresses.Get("ONLINEBOOKING_MAPS_URL", "https://maps.google.com/")}maps/api/distancematrix/json?origins=" + terminal + "&destinations=" + destonation + "&key=" + ApiDevelopmentSettings.MapApiKey + "";
		}
	}
}
