/*
 * Holds Android helpers for images, bus result cards and timed exits. MapOutBitmapImage decodes
 * byte arrays into bitmaps and re-encodes a stream as JPEG. ReturnBusBinderAdapter, inside its
 * constructor, inflates one card per available bus into a container, prices it from UIValidation's
 * shared settings and coupons, and routes clicks to the hosting activity through
 * IAvailableBusHost. SignOutBooking and SignOutSeatChatDialog each poll once a second after their
 * start method is called. Once their deadline has passed while UIValidation.IsBookingProcessing is
 * false, they back out of the activity or close the dialog.
 */
namespace Validating.Droid
{
    using System; using System.IO; using System.Collections.Generic; using System.Linq;
    using System.Text; using System.Threading.Tasks; using Android.App;
    using Android.Content; using Android.OS; using Android.Runtime; using Android.Views;
    using Android.Widget; using static Android.App.ActionBar; using Android.Graphics.Drawables;
    using static Android.Widget.LinearLayout; using Android.Graphics;
    using PELVETEC.OnlineBooking.Android;


    public class MapOutBitmapImage
    {
        /// <summary>
        /// Result of the most recent decode, possibly null; GetBitmap returns it unchanged when
        /// given null or empty bytes, so such a call yields the previous image, or null before any
        /// decode.
        /// </summary>
        private Bitmap imageBitmap1;
        private readonly Activity _context;

        public MapOutBitmapImage(Activity _context)
        {
            this._context = _context;
        }

        // decode image bytes - show in view
        public Bitmap GetBitmap(ImageView Image, byte[] bitmap)
        {
            try
            {
                var dat = bitmap;
                if(dat != null && dat.Length > 0)
                {
                    // DecodeByteArray returns null for bytes it cannot decode, and that null is
                    // both stored and set on the view.
                    imageBitmap1 = BitmapFactory.DecodeByteArray(dat, 0, dat.Length);
                    if(Image != null) Image.SetImageBitmap(imageBitmap1);
                    return imageBitmap1;
                }
                else
                {
                    return imageBitmap1;
                }
            }
            catch(Exception)
            {
                return null;
            }
        }
        // decode image bytes
        public static Bitmap GetBitmap1(byte[] bitmap)
        {
            // Keeps no state: null, empty or undecodable bytes all give null.
            Bitmap imageBitmap = null;
            try
            {
                var dat = bitmap;
                if (dat != null && dat.Length > 0)
                {
                    imageBitmap = BitmapFactory.DecodeByteArray(dat, 0, dat.Length);
                    return imageBitmap;
                }
                else
                {
                    return imageBitmap;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads Length bytes from the stream's current position, so the stream must support
        /// Length. Any format BitmapFactory can decode is accepted; undecodable input leaves bitmap
        /// null and Compress throws to the caller. Quality 100 is the highest JPEG setting.
        /// </summary>
        public Stream ConvertPngToJpeg(Stream stream)
    {
        byte[] buffer = new byte[stream.Length];
        stream.Read(buffer, 0, buffer.Length);
            var bitmap = BitmapFactory.DecodeByteArray(buffer, 0, buffer.Length);
        MemoryStream jpegImage = new MemoryStream();
        bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, jpegImage);
        // Compress leaves the position at the end of the written data, so a reader has to seek
        // back to 0 first.
        return jpegImage;
    }

}


    public class ReturnBusBinderAdapter
    {
        /// <summary>
        /// Number of children; the child price is only worked out when it is at least 1.
        /// </summary>
        private readonly double ChildNum;
        public readonly List<ApiServiceModel.Shared.BusAvailableDetails> AvailableBuses;
        private readonly Activity _content;
        private LinearLayout HolderContainer;
        /// <summary>
        /// Counts cards actually added. A bus whose binding throws is skipped and not counted, so
        /// five buses with one failing leave 4.
        /// </summary>
        public int CountBusBind;
        /// <summary>
        /// Binding runs inside the constructor, so the container must be ready first, and _content
        /// must implement IAvailableBusHost or every card fails at the cast before it is added.
        /// </summary>
        public ReturnBusBinderAdapter(List<ApiServiceModel.Shared.BusAvailableDetails> AvailableBuses, Activity _content, LinearLayout HolderContainer, double ChildNum = 0)
        {
            this.ChildNum = ChildNum;
            this.AvailableBuses = AvailableBuses;
            this._content = _content;
            this.HolderContainer = HolderContainer;
            BindBuses();
        }

        private void BindBuses()
        {
            // A null or empty list, or a null container, binds nothing and leaves CountBusBind at
            // 0.
            if(this.AvailableBuses != null && AvailableBuses.Count >= 1 && this.HolderContainer != null)
            {
               foreach (var items in this.AvailableBuses)
                {
                    try
                    {
                        var bus = items;
                        var MainView = this._content.LayoutInflater.Inflate(Resource.Layout.DefaultBusBackView, null);
                  
                        var carlogoimg = (ImageView)MainView.FindViewById(Resource.Id.carlogoimg);
                        var CCGoButton = (ImageButton)MainView.FindViewById(Resource.Id.CCGoButton);
                        var FromToView = (TextView)MainView.FindViewById(Resource.Id.FromToView);
                        var FareCost = (TextView)MainView.FindViewById(Resource.Id.FareCost);
                        var model_name = (TextView)MainView.FindViewById(Resource.Id.model_name);
                        var totalSeat = (TextView)MainView.FindViewById(Resource.Id.totalSeat);
                        var time = (TextView)MainView.FindViewById(Resource.Id.time);
                        var newCost = (TextView)MainView.FindViewById(Resource.Id.newCost);

                        // Both prices start empty, so a pricing failure leaves FareCost showing
                        // only a space while the card is still bound.
                        var icost = "";var childCost = "";
                        try
                        {
                            //SET CHILD PRICE
                            if(ChildNum >= 1)
                            {
                                if(Validation.Droid.UIValidation.Settings != null && Validation.Droid.UIValidation.Settings.data != null)
                                {
                                    // The child discount applies only when the setting's text
                                    // equals HasChildDiscount's name; ChildDiscount is parsed as a
                                    // double, and a result that is not a boxed double leaves no
                                    // child price.
                                    if(Validation.Droid.UIValidation.Settings.data.enableChildDiscount == ApiServiceModel.Shared.ClassicFareDiscounter.HasChildDiscount.ToString())
                                    {
                                        var result1 = new Validation.Droid.DiscountCalculation(this._content,this._content).GetDiscount(bus.BusFareAmount, double.Parse(Validation.Droid.UIValidation.Settings.data.ChildDiscount));
                                        double dresult1 = 0;
                                        if(result1 != null)
                                        {
                                            if(result1 is double)
                                            {
                                                dresult1 = double.Parse(result1.ToString());
                                                childCost = "Child: "+ "\u20A6" + dresult1.ToString()+ ".00";
                                            }
                                        }
                                    }
                                }
                            }
                            //ADULT PRICE
                            if (Validation.Droid.UIValidation.Settings != null && Validation.Droid.UIValidation.Settings.data != null && Validation.Droid.UIValidation.Settings.data.enableAutoDiscount == ApiServiceModel.Shared.ClassicFareDiscounter.HasAdultDiscount.ToString())
                            {
                                // The percentage route needs auto-discount enabled and the first
                                // coupon's UsePercent equal to HasDefaultCouponeCode's name; only
                                // CouponDetails[0] is ever read.
                                if (Validation.Droid.UIValidation.CouponSettings != null && Validation.Droid.UIValidation.CouponSettings.CouponDetails != null && Validation.Droid.UIValidation.CouponSettings.CouponDetails.Count >= 1 && Validation.Droid.UIValidation.CouponSettings.CouponDetails[0].UsePercent == ApiServiceModel.Shared.ClassicFareDiscounter.HasDefaultCouponeCode.ToString())
                                {
                                    var result = new Validation.Droid.DiscountCalculation(this._content,this._content).GetDiscount(bus.BusFareAmount, double.Parse(Validation.Droid.UIValidation.CouponSettings.CouponDetails[0].Couponpercent));
                                    if (result != null && result is double)
                                    {
                                        icost = "Adult: " + "\u20A6" + double.Parse(result.ToString()) + ".00";
                                    }
                                }
                                else
                                {
                                    // Otherwise GetMainFare receives the first coupon's
                                    // Couponvalue, or 0 when there are no coupons.
                                    double dresult = 0;
                                    if(Validation.Droid.UIValidation.CouponSettings != null && Validation.Droid.UIValidation.CouponSettings.CouponDetails != null && Validation.Droid.UIValidation.CouponSettings.CouponDetails.Count > 0)
                                    {
                                        dresult = new Validation.Droid.DiscountCalculation(this._content, this._content).GetMainFare(bus.BusFareAmount, double.Parse(Validation.Droid.UIValidation.CouponSettings.CouponDetails[0].Couponvalue));
                                    }
                                    else
                                    {
                                        dresult = new Validation.Droid.DiscountCalculation(this._content, this._content).GetMainFare(bus.BusFareAmount, 0);
                                    }
                                    icost = "Adult: " + "\u20A6" + double.Parse(dresult.ToString()) + ".00";
                                }
                            }
                            else
                            {
                                // With settings missing or auto-discount off, the plain fare is
                                // shown: a fare of 4500 gives Adult:, the currency sign and
                                // 4500.00.
                                icost = "Adult: " + "\u20A6" + bus.BusFareAmount.ToString() + ".00";
                            }
                        }
                        catch(Exception)
                        {

                        }

                        //COST 
                        FareCost.Text = icost+" "+childCost;

                        model_name.Text = bus.BusVehicleGroupTag_Name + "  - " + bus.BusVIN7;
                        // Only the first three characters of each place are shown, so Station
                        // becomes Sta; a name shorter than three characters throws and the whole
                        // card is skipped.
                        FromToView.Text = bus.BusLoading_Office.Substring(0, 3) + " To " + bus.BusDestination.Substring(0, 3);

                        // The undiscounted fare is struck through beside the computed prices.
                        newCost.Text = "Bus Fare: " + "\u20A6" + bus.BusFareAmount.ToString();
                        //CUT THE COST
                        newCost.PaintFlags = PaintFlags.StrikeThruText;
                       

                            //TIME DEPARTURE
                        char[] split = { ',',' '};
                        // The departure is split on commas and spaces and its second token parsed
                        // as a time, so a value whose second token is 14:30:00 shows 02:30 PM.
                        var myDate =  bus.BusDeparture_Time.ToString().Split(split);
                       
                            time.Text = DateTime.Parse(myDate[1]).ToString("hh:mm tt");
                            //SEAT AVAIL
                        string SeatTxt = "";
                        // Below two entries the raw count is shown with blocked seats ignored;
                        // from two up, blocked seats are subtracted, so 12 available and 3 blocked
                        // read 9 Seats Available.
                        if (bus.BusAvailableSeat.Length < 2)
                        {
                            SeatTxt = bus.BusAvailableSeat.Length.ToString() + " Seat Available";
                        }
                        if (bus.BusAvailableSeat.Length > 1)
                        {
                            SeatTxt = (bus.BusAvailableSeat.Length - bus.BusBlockedSeat.Length).ToString() + " Seats Available";
                        }
                        totalSeat.Text = SeatTxt;

                        //CAR LOGO
                        int vehicleImageResource = 0;
                        // Each comparison creates a new BusGrouping; an unrecognised group tag
                        // falls back to the same image as sienna.
                        if (bus.BusVehicleGroupTagID == new ApiServices.Droid.BusGrouping().HaiceBsus)
                        {
                            vehicleImageResource = Resource.Drawable.Haise;
                        }
                        else if (bus.BusVehicleGroupTagID == new ApiServices.Droid.BusGrouping().sienna)
                        {
                            vehicleImageResource = Resource.Drawable.Siena;
                        }
                        else if (bus.BusVehicleGroupTagID == new ApiServices.Droid.BusGrouping().Luxury)
                        {
                            vehicleImageResource = Resource.Drawable.Luxury;
                        }
                        else if (bus.BusVehicleGroupTagID == new ApiServices.Droid.BusGrouping().SprinterBus)
                        {
                            vehicleImageResource = Resource.Drawable.Sprinter;
                        }
                        else
                        {
                            vehicleImageResource = Resource.Drawable.Siena;
                        }
                        carlogoimg.SetImageResource(vehicleImageResource);

                        //JSON BINDING
                        MainView.ContentDescription = Newtonsoft.Json.JsonConvert.SerializeObject(bus);
                        CCGoButton.ContentDescription = Newtonsoft.Json.JsonConvert.SerializeObject(bus);

                        //VIEW CLICK
                        MainView.Click += ((IAvailableBusHost)this._content).AvailableBusFrame;
                        CCGoButton.Click += ((IAvailableBusHost)this._content).AvailableBusGoButton;

                        //SET MODEL
                        this.HolderContainer.AddView(MainView);
                        this.CountBusBind++;
                    }
                    catch(Exception)
                    {

                    }
                }
            }
        }
    }

    public class SignOutBooking
    {
        /// <summary>
        /// Deadline fixed at construction as Duration minutes from then, not from the start call:
        /// built with 30 and started 10 minutes later, it acts about 20 minutes after starting.
        /// </summary>
        private DateTime WaitTime;
        private System.Threading.Timer timer;
        private System.Timers.Timer timer1;
        private Activity Content;

        /// <summary>
        /// The System.Timers.Timer ticks every second on a thread-pool thread but stays off until
        /// StartSignOutBooking.
        /// </summary>
        public SignOutBooking(Activity Content, double Duration = 30)
        {
            try
            {
                this.Content = Content;
                WaitTime = DateTime.Now.AddMinutes(Duration);
                timer1 = new System.Timers.Timer();
                timer1.Interval = 1000;//1000ms = 1sec
                timer1.Elapsed += new System.Timers.ElapsedEventHandler(StartSignOut);
            }
            catch(Exception)
            {

            }
        }

        public void StartSignOutBooking()
        {
            timer1.Enabled = true;
        }

        /// <summary>
        /// Stopping leaves the deadline as it was, so restarting after it has passed acts on the
        /// next tick.
        /// </summary>
        public void StopSignOutBooking()
        {
            timer1.Enabled = false;
        }

        /// <summary>
        /// Each tick moves to the UI thread, where OnBackPressed has to run. While a booking is
        /// processing the check is skipped tick after tick, even past the deadline; once it
        /// proceeds, the timer is disabled before going back.
        /// </summary>
        public void StartSignOut(object s, EventArgs e)
        {
            try
            {
                this.Content.RunOnUiThread(() =>
                {
                    if (Validation.Droid.UIValidation.IsBookingProcessing == false)
                    {
                        if (DateTime.Now >= WaitTime)
                        {
                            timer1.Enabled = false;
                            this.Content.OnBackPressed();
                        }
                    }
                });
            }
            catch (Exception)
            {

            }
        }
    }

    public class SignOutSeatChatDialog
    {
        private DateTime WaitTime;
        private System.Threading.Timer timer;
        private System.Timers.Timer timer1;
        private Activity Content;
        private Dialog Dialog;

        /// <summary>
        /// Same timing rules as SignOutBooking, but the Activity only supplies the UI thread and
        /// the action falls on Dialog.
        /// </summary>
        public SignOutSeatChatDialog(Activity Content, Dialog Dialog, double Duration = 30)
        {
            try
            {
                this.Content = Content;
                this.Dialog = Dialog;
                WaitTime = DateTime.Now.AddMinutes(Duration);
                timer1 = new System.Timers.Timer();
                timer1.Interval = 1000;//1000ms = 1sec
                timer1.Elapsed += new System.Timers.ElapsedEventHandler(StartSignOut);
            }
            catch (Exception)
            {

            }
        }

        public void StartSignOutBooking()
        {
            timer1.Enabled = true;
        }

        public void StopSignOutBooking()
        {
            timer1.Enabled = false;
        }

        public void StartSignOut(object s, EventArgs e)
        {
            try
            {
                this.Content.RunOnUiThread(() =>
                {
                    if (Validation.Droid.UIValidation.IsBookingProcessing == false)
                    {
                        // After the deadline the timer is disabled, and the dialog is dismissed,
                        // hidden and given a back press, in that order.
                        if (DateTime.Now >= WaitTime)
                        {
                            timer1.Enabled = false;
                            this.Dialog.Dismiss();
                            this.Dialog.Hide();
                            this.Dialog.OnBackPressed();
                        }
                    }
                });
            }
            catch (Exception)
            {

            }
        }
    }

}
