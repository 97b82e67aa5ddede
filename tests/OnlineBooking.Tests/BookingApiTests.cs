using ApiServiceModel.Shared;
using ApiServices.Droid;
using DialogPicker.Droid;
using Model.Droid;
using Newtonsoft.Json;
using TordeRio.Shared.InterSwitchGatewayAids;
using Validation.Droid;
using Xunit;

namespace OnlineBooking.Tests
{
    // The replacement booking server's rules that the booking, payment and password-reset jobs rest on. Each test starts
    // the server in-process, points the app's URL builder at it through ONLINEBOOKING_API_URL, calls it over HTTP with
    // the app's verbs and forms, and reads the replies through the app's own models.
    public class BookingApiTests : IDisposable
    {
        const string Ada = "08031234567", Musa = "08051112222";
        readonly BookingApi.BookingApiServer server = BookingApi.BookingApiServer.Start("http://127.0.0.1:0");
        readonly string savedApiUrl = Environment.GetEnvironmentVariable("ONLINEBOOKING_API_URL");
        readonly HttpClient http = new HttpClient();
        readonly ApiClientDevelopmentSettingsUrl urls;

        public BookingApiTests()
        {
            Environment.SetEnvironmentVariable("ONLINEBOOKING_API_URL", server.Url + "/api/v3/");
            urls = new ApiClientDevelopmentSettingsUrl();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ONLINEBOOKING_API_URL", savedApiUrl);
            http.Dispose();
            server.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }

        T Get<T>(string url) => JsonConvert.DeserializeObject<T>(http.GetStringAsync(url).Result);

        T Post<T>(string url, Dictionary<string, string> form)
        {
            var reply = http.PostAsync(url, new FormUrlEncodedContent(form)).Result;
            Assert.True(reply.IsSuccessStatusCode);
            return JsonConvert.DeserializeObject<T>(reply.Content.ReadAsStringAsync().Result);
        }

        /// <summary>A search from Jibowu to Ibadan tomorrow: its new booking reference and the first bus.</summary>
        (string refCode, BusAvailableDetails bus) Search()
        {
            var found = Get<BusAvailableModel>(urls.PostBusAvailableUrl("1", "103", DateTime.Today.AddDays(1))).BookingReturn;
            return (found.PrivateRefcode, found.BusAvailableDetails[0]);
        }

        double Lock(BusAvailableDetails bus, int seat, string refCode) =>
            Get<AdvanceSeatModel>(urls.AdvanceBusAvailableUrl(bus.BusTripID.ToString(), seat.ToString(), "103", refCode)).data.Lockid;

        string[] Locked(BusAvailableDetails bus) => Get<RefreshBusAvailableModel>(urls.GetBlockSeatsUrl + bus.BusTripID).BusAvailableSeat;

        RootClassicPaymentStatusModel Status(string refCode, string phone) =>
            Get<RootClassicPaymentStatusModel>(urls.CurrentOnlinePaymentStatusUrl + "&Phone=" + phone + "&RefCode=" + refCode);

        /// <summary>The order form as PostBooking1 builds it: one adult on each seat, the coupon JSON-quoted.</summary>
        Dictionary<string, string> OrderForm(string refCode, BusAvailableDetails bus, string paymentId, params (int seat, string name, string phone)[] riders)
        {
            var form = new Dictionary<string, string>
            {
                { "apikey", "" }, { "Couponcode", JsonConvert.SerializeObject("WELCOME") }, { "DestinationID", "103" }, { "TripID", bus.BusTripID.ToString() },
                { "MaxSeat", riders.Length.ToString() }, { "loginid", "" }, { "OrderID", refCode }, { "PaymentID", paymentId }, { "childSeat", "0" },
                { "SelectedSeats", string.Join(",", riders.Select(r => r.seat)) }
            };
            foreach (var (seat, name, phone) in riders)
                foreach (var (key, value) in new[] { ("CustomerID", ""), ("fullname", name), ("email", ""), ("nextKin", "Kin"), ("nextKinPhone", "08000000000"), ("Phone", phone), ("SelectedSeats", seat.ToString()), ("sex", "Female") })
                    form.Add(seat + "_" + key, value);
            return form;
        }

        [Fact]
        public void SeatLockedByOneBookingIsRefusedToAnotherUntilReleased()
        {
            var (first, bus) = Search();
            var (second, _) = Search();

            double id = Lock(bus, 3, first);
            Assert.True(id > 0);
            Assert.Equal(-2, Lock(bus, 3, second));
            Assert.Equal(id, Lock(bus, 3, first));
            Assert.Equal(new[] { "3" }, Locked(bus));
            Assert.Equal(new[] { "3" }, Get<BusAvailableModel>(urls.PostBusAvailableUrl("1", "103", DateTime.Today.AddDays(1))).BookingReturn.BusAvailableDetails[0].BusBlockedSeat);

            Get<object>(urls.AdvanceOnLockSeatsUrl(bus.BusTripID.ToString(), "3", second));
            Assert.Equal(new[] { "3" }, Locked(bus));
            Get<object>(urls.AdvanceOnLockSeatsUrl(bus.BusTripID.ToString(), "3", first));
            Assert.Empty(Locked(bus));
            Assert.True(Lock(bus, 3, second) > 0);
            Assert.Equal(-2, Lock(bus, 0, second));
        }

        [Fact]
        public void OrderIsSavedUnpaidUntilMarkedPaidAndThenItsSeatsAreSold()
        {
            var (refCode, bus) = Search();
            var (other, _) = Search();
            Assert.Null(Post<InterSwitchModel>(urls.PostBookingUrl, OrderForm(refCode, bus, "3", (1, "Ada Obi", Ada))).data);

            Assert.True(Lock(bus, 1, refCode) > 0);
            Assert.True(Lock(bus, 2, refCode) > 0);
            var order = Post<InterSwitchModel>(urls.PostBookingUrl, OrderForm(refCode, bus, "3", (1, "Ada Obi", Ada), (2, "Tunde Ade", "08090000001"))).data;
            Assert.Equal(refCode, order.TransactionReference);
            Assert.Equal(refCode, order.OtherDetails.txn_ref);
            Assert.Equal((int)Math.Round(2 * bus.BusFareAmount * 0.9 * 100), order.OtherDetails.amount);
            Assert.Equal(-2, Lock(bus, 1, other));

            var unpaid = Status(refCode, Ada).data;
            Assert.NotEqual(StatusCode.Success00, unpaid.Details[0].OrderDetails.responsecode);
            Assert.NotEqual(StatusCode.Success00, unpaid.Interswitch.ResponseCode);
            Assert.Equal("1,2", unpaid.Details[0].OrderDetails.orderseatid);
            Assert.Empty(Status(refCode, Musa).data.Details);

            Assert.True(server.Store.MarkPaid(refCode));
            var paid = Status(refCode, "08090000001").data;
            Assert.Equal(StatusCode.Success00, paid.Details[0].OrderDetails.responsecode);
            Assert.Equal(StatusCode.Success00, paid.Interswitch.ResponseCode);
            var seats = Get<BusAvailableModel>(urls.PostBusAvailableUrl("1", "103", DateTime.Today.AddDays(1))).BookingReturn.BusAvailableDetails[0].BusAvailableSeat;
            Assert.DoesNotContain("1", seats);
            Assert.DoesNotContain("2", seats);
            Assert.Equal(-2, Lock(bus, 2, other));

            Assert.True(Lock(bus, 5, other) > 0);
            var paystack = Post<PayStackModel>(urls.PostBookingUrl, OrderForm(other, bus, "4", (5, "Musa Bello", Musa))).data;
            Assert.Equal(4, paystack.PaymentID);
            Assert.StartsWith(server.Url + "/", paystack.PaymentURL);
            Assert.NotEqual(StatusCode.Success00, Status(other, Musa).data.Details[0].OrderDetails.responsecode);
        }

        [Fact]
        public void ResetCodeSetsTheNewPasswordOnlyWhenRightAndOnlyOnce()
        {
            var code = Get<ResettingModel>(urls.RestAccountPhonenumberUri + Musa).data.ConfirmationCode;
            string Reset(int tried, string password) =>
                Get<AppUpdate>(urls.UpdateProfileUrlPassword + "Phone=" + Musa + "&VerificationCode=" + tried + "&NewPassword=" + password).data.Status;

            Assert.Equal("Error Occurred", Reset(code == 123456 ? 654321 : 123456, "wrong1"));
            Assert.Equal("successful", Reset(code, "secret7"));
            Assert.Equal("Error Occurred", Reset(code, "again8"));
            Assert.Null(Get<ResettingModel>(urls.RestAccountPhonenumberUri + "08000000999").data);

            var profile = Post<Profile>(urls.GetUseProfileUrl, new Dictionary<string, string> { { "Phone", Musa } }).ProfileDetails.Single();
            Assert.Equal(ClassicHasher.HashString("secret7"), profile.Password);
        }
    }
}
