/*
 * Runs the option menu's navigation, its main page layout and a rotating advert strip. Click
 * handlers start other activities, and several of them call
 * ProvideMainBookingDetails.RemoveAllReadClient first. Sign-out and quit go through a two-button
 * ClassicDoubleAlert. The one-argument LoadMainPage checks connectivity and fetches the user's
 * trips, then either lists them or builds the booking area and advert strip through the
 * two-argument overload. LoadAdvert downloads advert images and passes them to StartAnimation,
 * which pages a ViewPager every six seconds using the timer kept in advertSlideTimer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Timers;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using ApiServiceModel.Shared;
using ApiServices.Droid;
using DialogBox.Droid;
using DialogPicker.Droid;
using InterfaceCreator.Droid;
using NetworkConnections.Droid;
using Newtonsoft.Json;
using Validation.Droid;
using Validating.Droid;
using Exception = System.Exception;

namespace PELVETEC.OnlineBooking.Android
{
    public partial class OptionMenu : AppCompatActivity
    {
        /// <summary>
        /// Holds the slide timer most recently started by StartAnimation, so the next call can stop
        /// and dispose it before starting a new one and two timers do not page the same strip.
        /// </summary>
        private Timer advertSlideTimer;

        private void LiveTravllingMap(object sender, EventArgs e)
        {
            ProvideMainBookingDetails.RemoveAllReadClient();
            StartActivity(typeof(LiveTravelMapActivity));
        }

        private void WhatMakesUsUnique(object sender, EventArgs e)
        {
        }

        private void GotoUpcomingBooking(object sender, EventArgs e)
        {
            ProvideMainBookingDetails.RemoveAllReadClient();
            StartActivity(typeof(UpcomingTripsActivity));
        }

        private void GotoCurrentLocationBooking(object sender, EventArgs e)
        {
            // Reopens OptionMenu with an extra whose key and value are both
            // PELVETECLunchActivity.AppClosestTerminals, rather than starting a separate activity.
            Intent intent = new Intent(this, typeof(OptionMenu));
            intent.PutExtra(PELVETECLunchActivity.AppClosestTerminals, PELVETECLunchActivity.AppClosestTerminals);
            StartActivity(intent);
        }

        private void GoToBooking(object sender, EventArgs e)
        {
            ProvideMainBookingDetails.RemoveAllReadClient();
            StartActivity(typeof(Booking));
        }

        private void GoToBookingStatus(object sender, EventArgs e)
        {
            StartActivity(typeof(BookingStatusActivity));
        }

        private void GoToRating(object sender, EventArgs e)
        {
            ProvideMainBookingDetails.RemoveAllReadClient();
        }

        public bool OpenAppRating(Context context)
        {
            try
            {
                ProvideMainBookingDetails.RemoveAllReadClient();
                Intent rateIntent = new Intent(Intent.ActionView, new UIValidation().Url("market://details?id=" + context.PackageName));
                bool marketFound = false;
                foreach (ResolveInfo info in context.PackageManager.QueryIntentActivities(rateIntent, 0).ToList())
                {
                    if (info.ActivityInfo.ApplicationInfo.PackageName.Equals("com.android.vending"))
                    {
                        ActivityInfo otherAppActivity = info.ActivityInfo;
                        ComponentName componentName = new ComponentName(otherAppActivity.ApplicationInfo.PackageName, otherAppActivity.Name);
                        // NewTask is set because the intent is started through the passed context,
                        // which may not be an activity, and ResetTaskIfNeeded brings the store's
                        // existing task forward cleanly.
                        rateIntent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ResetTaskIfNeeded);
                        rateIntent.SetComponent(componentName);
                        context.StartActivity(rateIntent);
                        marketFound = true;
                        // Only the first matching store activity is used; the flag keeps the web
                        // fallback from also opening.
                        break;
                    }
                }
                if (!marketFound)
                {
                    Intent webIntent = new Intent(Intent.ActionView, new UIValidation().Url("https://play.google.com/store/apps/details?id=" + context.PackageName));
                    context.StartActivity(webIntent);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void GoToTrips(object sender, EventArgs e)
        {
            ProvideMainBookingDetails.RemoveAllReadClient();
            StartActivity(typeof(MyTripsActivity));
        }

        private void GoToChater(object sender, EventArgs e)
        {
        }

        private void GoToProfile(object sender, EventArgs e)
        {
            StartActivity(typeof(ViewProfileActivity));
        }

        private void GoToAboutUs(object sender, EventArgs e)
        {
            StartActivity(typeof(AboutUsActivity));
        }

        private void GoToTerminals(object sender, EventArgs e)
        {
            StartActivity(typeof(TerminalActivity));
        }

        /// <summary>
        /// Two-button confirmation. Only the CancelRight handler acts, awaiting
        /// UIValidation.SignOut; the CloseLeft handler just lets the dialog close.
        /// </summary>
        private void GoToSignOut(object sender, EventArgs e)
        {
            ClassicDoubleAlert alert = new ClassicDoubleAlert(this);
            alert.Propertices("Notification", "Are you sure that you want to sign out", "No", "Yes", null);
            alert.CancelRight += async (s, args) =>
            {
                await UIValidation.SignOut(this);
            };
            alert.CloseLeft += (s, args) =>
            {
            };
            alert.PresentClassicDoubleAlert();
        }

        private void GoToContactUs(object sender, EventArgs e)
        {
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            return base.OnTouchEvent(e);
        }

        /// <summary>
        /// FinishAffinity finishes this activity and those below it in the task that share its
        /// affinity, and Finish then covers this one. Failures are swallowed so the exit button
        /// never throws.
        /// </summary>
        public void Close_Activity(object sender, EventArgs e)
        {
            try
            {
                FinishAffinity();
                Finish();
            }
            catch (Exception)
            {
            }
        }

        public override void OnBackPressed()
        {
            try
            {
                // While closest terminals are shown and the timer is running, Back stops RouteTimer,
                // resets id to 0 and rebuilds the terminal list in place. In every other case it
                // asks whether to quit.
                if (CurrentDeparturePickModel != null && CurrentDeparturePickModel.Count >= 1 && viewBody != null && RouteTimer != null)
                {
                    viewBody.RemoveAllViews();
                    viewBody.Orientation = Orientation.Vertical;
                    RouteTimer.Stop();
                    id = 0;
                    BindCloestTerminal(viewBody, CurrentDeparturePickModel);
                }
                else
                {
                    ClassicDoubleAlert alert = new ClassicDoubleAlert(this);
                    alert.Propertices("Quit", "Are you sure you want to exit the application", "Cancel", "Exit", null);
                    alert.CancelRight += Close_Activity;
                    alert.PresentClassicDoubleAlert();
                }
            }
            catch (Exception)
            {
                // Any failure while rebuilding the terminal list still ends in the same quit
                // prompt, so Back always gives the user a way out.
                ClassicDoubleAlert alert = new ClassicDoubleAlert(this);
                alert.Propertices("Quit", "Are you sure you want to exit the application", "Cancel", "Exit", null);
                alert.CancelRight += Close_Activity;
                alert.PresentClassicDoubleAlert();
            }
        }

        /// <summary>
        /// Checks connectivity on every resume, trying IsConnectionSuccess first and falling back
        /// to a host ping when it fails. Exceptions from either check are discarded.
        /// </summary>
        protected override async void OnResume()
        {
            base.OnResume();
            try
            {
                bool connected = await new Connections(this).IsConnectionSuccess();
                if (!connected)
                {
                    connected = await new Connections(this).IsConnectionSuccessPingHost();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds two stacked areas in _MainBodyLayout. The upper action area has height
        /// layoutSize[1], taken from GlobalLayout with 290; the lower advert area has width and
        /// height -1 (match parent). Booking actions then go into ChildLayoutBody and adverts into
        /// the lower area.
        /// </summary>
        public void LoadMainPage(LinearLayout _ActMainBodyLayout, LinearLayout _MainBodyLayout)
        {
            int[] layoutSize = new ClassicGlobalLayout().GlobalLayout(this, -1f, 290f);
            LinearLayout actionLayout = new LinearLayout(this);
            _MainBodyLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(actionLayout, Orientation.Vertical, 1237, -1, layoutSize[1], new int[4], new int[4], Color.White, 0));
            LinearLayout advertLayout = new LinearLayout(this);
            _MainBodyLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(advertLayout, Orientation.Vertical, 9841, -1, -1, new int[4], new int[4], Color.ParseColor("#c8e5fe"), 0));
            // Overrides the colour passed to CreateStandardLinearLayout just above, so the strip
            // is white while the adverts load.
            advertLayout.SetBackgroundColor(Color.White);
            ChildLayoutBody = new LinearLayout(this);
            actionLayout.AddView(new ViewCreator(this).CreateStandardLinearLayout(ChildLayoutBody, Orientation.Vertical, 1, -1, -2, new int[4], new int[4], Color.White, 0));
            LoadActionBooking(ChildLayoutBody);
            LoadAdvert(advertLayout);
        }

        /// <summary>
        /// Clears the layout and shows a progress bar while it checks the connection and loads
        /// trips. When neither connection check succeeds, nothing more happens and the progress bar
        /// stays on screen.
        /// </summary>
        private async void LoadMainPage(LinearLayout _MainBodyLayout)
        {
            _MainBodyLayout.RemoveAllViews();
            _MainBodyLayout.BaselineAligned = false;
            _MainBodyLayout.SetGravity(GravityFlags.Left);
            _MainBodyLayout.Orientation = Orientation.Vertical;
            _MainBodyLayout.RemoveAllViews();
            AddProgressBar1(_MainBodyLayout, 2d);
            bool connected = await new Connections(this).IsConnectionSuccess();
            if (!connected)
            {
                connected = await new Connections(this).IsConnectionSuccessPingHost();
            }
            if (connected)
            {
                // Element 4 of the stored profile is sent as the user id for the trip-history
                // request.
                string userId = new UIValidation().RetriveUserProfile()[4];
                object trips = await new ProvideMainBookingDetails(this).GetAllTrips(new ApiClientDevelopmentSettingsUrl().CustomerHistoryUrl, userId, HttpMethod.Get);
                // Trips are listed only when the response is a ClassicCustomerTrips whose data is
                // non-null and non-empty. A null result, another type or an empty list all fall
                // through to the booking page.
                if (trips is ClassicCustomerTrips customerTrips && customerTrips.data != null && customerTrips.data.Count > 0)
                {
                    DisplayAlltrips(_MainBodyLayout, trips);
                }
                else
                {
                    _MainBodyLayout.RemoveAllViews();
                    // The same layout is passed as both arguments, so the booking and advert areas
                    // are built inside the layout that held the progress bar.
                    LoadMainPage(_MainBodyLayout, _MainBodyLayout);
                }
            }
        }

        /// <summary>
        /// The tapped TextView carries the trip as JSON in PrivateImeOptions. The payment status
        /// and the 180 by 180 trip image are both fetched before MyTripDetails is opened, and both
        /// must succeed for it to open.
        /// </summary>
        private async void ScanQR(object sender, EventArgs er)
        {
            ClassicProgressDialog _Ring = null;
            try
            {
                bool IsAble = false;
                bool IsAble1 = false;
                Trips Trips = JsonConvert.DeserializeObject<Trips>((sender as TextView).PrivateImeOptions);
                _Ring = new ClassicProgressDialog(this, "Please wait....");
                _Ring.PresentClassicProgressSpriner();
                object GetInterSwitchPost = await new ProvideMainBookingDetails(this).GetUniverserlPaymentStatus(new ApiClientDevelopmentSettingsUrl().CurrentOnlinePaymentStatusUrl, Trips.RefNumber, Trips.Phone, HttpMethod.Post);
                byte[] imageBytes = await new ProvideMainBookingDetails(this).DownloadImageAsync(Trips.RefNumber, 180d, 180d);
                _Ring.DissmissClassicProgressSpriner();
                // The status counts as found only when it comes back as one of these two response
                // types; any other object, including null, leads to the error alert.
                if (GetInterSwitchPost is RootClassicPaymentStatusModel || GetInterSwitchPost is PayStackResponcesStatus)
                {
                    IsAble = true;
                }
                if (imageBytes != null)
                {
                    IsAble1 = true;
                }
                if (IsAble1 & IsAble)
                {
                    Intent intent = new Intent(this, typeof(MyTripDetails));
                    intent.PutExtra("GetInterSwitchPost", JsonConvert.SerializeObject(GetInterSwitchPost));
                    intent.PutExtra("RefNumber", Trips.RefNumber);
                    // The image bytes go through the static UIValidation.fileBytes instead of the
                    // intent, while the status is serialised to JSON and the reference number is
                    // passed as plain extras.
                    UIValidation.fileBytes = imageBytes;
                    StartActivity(intent);
                    return;
                }
                ClassicSingleAlert alert = new ClassicSingleAlert(this);
                alert.Propertices("Notification", "An error has occur. Check internet connection and try again", "Ok", null);
                alert.PresentClassicDoubleAlert();
            }
            catch (Exception)
            {
                // The null check covers failures that happen before the progress dialog is
                // created, such as a sender that is not a TextView or JSON that cannot be
                // deserialised.
                _Ring?.DissmissClassicProgressSpriner();
                ClassicSingleAlert alert = new ClassicSingleAlert(this);
                alert.Propertices("Notification", "An error has occur. Kindly call our support desk on 08000000000", "Ok", null);
                alert.PresentClassicDoubleAlert();
            }
        }

        /// <summary>
        /// Requests the advert list (argument 1) and downloads each image in order, one after
        /// another. A null response, another type or an empty list leads to a fresh request by
        /// calling itself again.
        /// </summary>
        private async void LoadAdvert(LinearLayout _MainBodyLayout)
        {
            List<byte[]> itemData = new List<byte[]>();
            object adverts = await new ProvideMainBookingDetails(this).GetAdvertUri(new ApiClientDevelopmentSettingsUrl().AdvertUri, HttpMethod.Post, 1);
            if (adverts == null)
            {
                _MainBodyLayout.SetBackgroundColor(Color.White);
                LoadAdvert(_MainBodyLayout);
            }
            else if (adverts is MobileAdvertModel advertModel && advertModel.data.Count > 0)
            {
                itemData.Clear();
                foreach (ImageUri image in advertModel.data)
                {
                    byte[] imageBytes = await new ProvideMainBookingDetails(this).DownloadImageAsync(image.File);
                    // Images that fail to download are skipped, so StartAnimation may get fewer
                    // images than the list held, or none at all.
                    if (imageBytes != null)
                    {
                        itemData.Add(imageBytes);
                    }
                }
                _MainBodyLayout.SetBackgroundColor(Color.White);
                StartAnimation(itemData, _MainBodyLayout);
            }
            else
            {
                _MainBodyLayout.SetBackgroundColor(Color.White);
                LoadAdvert(_MainBodyLayout);
            }
        }

        /// <summary>
        /// Clears the layout, makes it fill its parent, and puts in a full-size ViewPager fed by
        /// CustomPagerAdapter. Any exception leaves the layout as far as it got.
        /// </summary>
        public void StartAnimation(List<byte[]> Imagebyte, LinearLayout _MainBodyLayout)
        {
            try
            {
                int imageCount = Imagebyte.Count;
                _MainBodyLayout.RemoveAllViews();
                _MainBodyLayout.BaselineAligned = false;
                _MainBodyLayout.SetGravity(GravityFlags.Left);
                _MainBodyLayout.Orientation = Orientation.Vertical;
                _MainBodyLayout.RemoveAllViews();
                int[] margins = new ClassicGlobalLayout().GlobalDirectMarginPx(this, new int[4]);
                LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(-1, -1);
                layoutParams.SetMargins(margins[0], margins[1], margins[2], margins[3]);
                layoutParams.Width = -1;
                layoutParams.Height = -1;
                _MainBodyLayout.LayoutParameters = layoutParams;
                _MainBodyLayout.Invalidate();
                ViewPager imageViewer = new ViewPager(this);
                layoutParams = new LinearLayout.LayoutParams(-1, -1);
                layoutParams.SetMargins(margins[0], margins[1], margins[2], margins[3]);
                layoutParams.Width = -1;
                layoutParams.Height = -1;
                imageViewer.SetPadding(0, 0, 0, 0);
                imageViewer.SetBackgroundColor(Color.ParseColor("#c8e5fe"));
                imageViewer.SetBackgroundColor(Color.White);
                imageViewer.LayoutParameters = layoutParams;
                imageViewer.Adapter = new CustomPagerAdapter(this, this, Imagebyte, imageViewer);
                imageViewer.Invalidate();
                // Interval is in milliseconds, so 6000 moves the pager once every six seconds.
                Timer slideTimer = new Timer { Interval = 6000d };
                advertSlideTimer?.Stop();
                advertSlideTimer?.Dispose();
                advertSlideTimer = slideTimer;
                slideTimer.Start();
                // System.Timers.Timer raises Elapsed on a pool thread, so the page change is
                // posted back with RunOnUiThread. The timer also stops and disposes itself once
                // the activity is finishing or destroyed.
                slideTimer.Elapsed += (s, e) =>
                {
                    if (IsFinishing || IsDestroyed)
                    {
                        slideTimer.Stop();
                        slideTimer.Dispose();
                        return;
                    }
                    // AdvertPageIndex runs past the last page before it wraps. With imageCount 3
                    // and a start of 0, successive ticks set it to 1, 2 and 3. At the next tick 3
                    // >= 3, so it resets to 0 and is incremented to 1.
                    if (AdvertPageIndex >= imageCount)
                    {
                        imageViewer.RefreshDrawableState();
                        AdvertPageIndex = 0;
                    }
                    AdvertPageIndex++;
                    RunOnUiThread(() =>
                    {
                        imageViewer.SetCurrentItem(AdvertPageIndex, true);
                    });
                };
                _MainBodyLayout.AddView(imageViewer);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Replaces the layout's contents with a single centred "Book Now" button in a horizontal
        /// row.
        /// </summary>
        public void SetSkipButton(LinearLayout _MainBodyLayout)
        {
            try
            {
                _MainBodyLayout.RemoveAllViews();
                _MainBodyLayout.BaselineAligned = false;
                _MainBodyLayout.SetGravity(GravityFlags.Center);
                _MainBodyLayout.Orientation = Orientation.Horizontal;
                _MainBodyLayout.RemoveAllViews();
                GradientDrawable buttonShape = new GradientDrawable();
                buttonShape.SetColor((int)BusGrouping.PELVETECMainHeaderColor);
                buttonShape.SetStroke(0, BusGrouping.PELVETECMainHeaderColor);
                buttonShape.SetCornerRadius(40f);
                buttonShape.SetShape(ShapeType.Rectangle);
                TextView bookNow = new TextView(this);
                // DisplayCreator builds the "Book Now" text view, and it is then given a rounded
                // background. The shape takes its fill and stroke colour from
                // PELVETECMainHeaderColor, with a corner radius of 40.
                _MainBodyLayout.AddView(new DisplayCreator(this).SetSubStandardTextView(bookNow, 36, -2, -2, new int[] { 0, 3, 0, 3 }, new int[] { 15, 8, 15, 8 }, Color.White, 12, Color.Gray, 0, "Book Now", TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Center));
                bookNow.Background = buttonShape;
                // Opens Booking directly, without the RemoveAllReadClient call that GoToBooking
                // makes first, and swallows any failure to start it.
                bookNow.Click += (s, e) =>
                {
                    try
                    {
                        StartActivity(typeof(Booking));
                    }
                    catch (Exception)
                    {
                    }
                };
            }
            catch (Exception)
            {
            }
        }

        public void LoadPageView(object sender, EventArgs e)
        {
        }
    }
}
