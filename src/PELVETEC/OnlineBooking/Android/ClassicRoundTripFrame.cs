/*
 * Builds a two-tab selector for the trip type inside a layout the caller supplies, and keeps the
 * visible form and BookingReadyType matched to the chosen tab. The constructor adds the header and
 * both forms to BodyView and wires each tab's click to Select. It then calls Select once, so
 * exactly one form is visible from the start. Select records the type and calls Show for each tab
 * and form pair, which restyles the tab and sets the form's visibility.
 */
using Android.App;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Validating.Droid;
using Validation.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// The one-way / round-trip switch of the Booking screen. It adds to BodyView a header with one
    /// tab per trip type, then both forms; a tap on a tab shows its form, fading it in, hides the
    /// other and sets BookingReadyType. TripState Enabled allows both tabs, DisenableOneWayTrip or
    /// DisenableRoundTrip turns that tab off. TabWidth is in the 320-wide layout units of
    /// ClassicGlobalLayout, FadeDuration in milliseconds.
    /// </summary>
    public class ClassicRoundTripFrame
    {
        static readonly Color SelectedColor = Color.ParseColor("#084698");

        readonly LinearLayout OneWay;
        readonly LinearLayout RoundTrip;
        readonly Button OneWayTab;
        readonly Button RoundTripTab;
        readonly long FadeDuration;

        public BookingType BookingReadyType { get; private set; }

        public ClassicRoundTripFrame(Activity Content, LinearLayout BodyView, LinearLayout OneWay, LinearLayout RoundTrip, BookingType TripState,
            string OneWayTitle, string RoundTripTitle, int TextSize, int TabWidth, int FadeDuration, bool IsOneWaySelected)
        {
            this.OneWay = OneWay;
            this.RoundTrip = RoundTrip;
            this.FadeDuration = FadeDuration;

            LinearLayout Header = new LinearLayout(Content);
            Header.Orientation = Orientation.Horizontal;
            Header.SetGravity(GravityFlags.Center);
            BodyView.AddView(Header);

            // Only index 0 of the scaled size is read, and both tabs get this same width.
            int Width = new ClassicGlobalLayout().GlobalLayout(Content, TabWidth, 0)[0];
            OneWayTab = CreateTab(Content, Header, OneWayTitle, TextSize, Width);
            RoundTripTab = CreateTab(Content, Header, RoundTripTitle, TextSize, Width);
            OneWayTab.Enabled = TripState != BookingType.DisenableOneWayTrip;
            RoundTripTab.Enabled = TripState != BookingType.DisenableRoundTrip;
            OneWayTab.Click += (s, e) => Select(BookingType.OneWay);
            RoundTripTab.Click += (s, e) => Select(BookingType.RoundTrip);

            BodyView.AddView(OneWay);
            BodyView.AddView(RoundTrip);

            // A disabled tab is never the starting one. DisenableRoundTrip forces one-way, and
            // DisenableOneWayTrip forces round trip even when IsOneWaySelected is true. Enabled
            // follows IsOneWaySelected, so Enabled with IsOneWaySelected false starts on
            // RoundTrip.
            bool StartOneWay = TripState == BookingType.DisenableRoundTrip || (IsOneWaySelected && TripState != BookingType.DisenableOneWayTrip);
            Select(StartOneWay ? BookingType.OneWay : BookingType.RoundTrip);
        }

        static Button CreateTab(Activity Content, LinearLayout Header, string Title, int TextSize, int Width)
        {
            Button Tab = new Button(Content);
            Tab.LayoutParameters = new LinearLayout.LayoutParams(Width, ViewGroup.LayoutParams.WrapContent);
            Tab.Text = Title;
            Tab.SetTextSize(ComplexUnitType.Sp, TextSize);
            Header.AddView(Tab);
            return Tab;
        }

        void Select(BookingType Type)
        {
            // Only this method writes BookingReadyType, and it does so before any view changes.
            BookingReadyType = Type;
            bool IsOneWay = Type == BookingType.OneWay;
            Show(OneWayTab, OneWay, IsOneWay);
            Show(RoundTripTab, RoundTrip, !IsOneWay);
        }

        void Show(Button Tab, LinearLayout Form, bool Selected)
        {
            Tab.SetBackgroundColor(Selected ? SelectedColor : Color.White);
            Tab.SetTextColor(Selected ? Color.White : SelectedColor);
            // The fade is attached only when a hidden form becomes visible, so tapping the tab
            // that is already selected restyles it without fading the form again.
            if (Selected && Form.Visibility != ViewStates.Visible)
            {
                Form.Animation = new AlphaAnimation(0.0f, 1.0f) { Duration = FadeDuration };
            }
            Form.Visibility = Selected ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
