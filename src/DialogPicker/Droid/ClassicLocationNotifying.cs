/*
 * Builds and drives a dialog that asks whether the app may use the device location or should
 * remind the user after a chosen delay. The constructor creates the Dialog and sets its key
 * handling. Propertices must then be called to build the view tree: a title and message, a
 * scrolling list of nine option rows, and two bottom buttons. Tapping a row's button hides every
 * row's check image, shows the one in the tapped row, and records a code in Answer and sets
 * IsAnswer. Either bottom button raises its Close event and then hides the dialog.
 */
using System;
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Media;
using Android.Graphics;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Hardware;
using Android.Telephony;
using ApiServiceModel.Shared;
using Android.Graphics.Drawables;
using Java.Lang;
using Newtonsoft.Json;
using Android.Preferences;
namespace DialogPicker.Droid
{
    public partial class ClassicLocationNotifying
    {
        #region Declaration
        /// <summary>
        /// Screen helper built from the activity; Propertices reads only its FScreenHeight, and
        /// that height is replaced before the layout is used.
        /// </summary>
        DeviceInterface.Droid.DeviceScreen _DeviceInterface;
        /// <summary>
        /// Stays null until a row is tapped. After that it holds one of the codes "Allow",
        /// "Remberme1hour", "Remberme24hours", "Remberme3days", "Remberme5Days", "Remberme1week",
        /// "Remberme2weeks", "Remberme3weeks" or "RembermeNextMonth". Each tap overwrites it, so
        /// the last tap wins.
        /// </summary>
        public string Answer { get; set; }
        /// <summary>
        /// Raised with a null sender and null args by the bottom button whose text is the
        /// ButtonRight argument, just before the dialog is hidden.
        /// </summary>
        public event EventHandler CloseRight = null;
        /// <summary>
        /// Raised with a null sender and null args by the bottom button whose text is the
        /// ButtonLeft argument, just before the dialog is hidden.
        /// </summary>
        public event EventHandler CloseLeft = null;
        /// <summary>
        /// The one Dialog instance for this object. It is created in the constructor, its content
        /// is set at the end of Propertices, and the bottom buttons hide it with Hide rather than
        /// Dismiss, so the instance and its views are kept.
        /// </summary>
        Dialog _dialog;
        /// <summary>
        /// Set to true by every row handler together with Answer, so it tells a tapped row apart
        /// from the initial state in which Answer is null.
        /// </summary>
        public bool IsAnswer = false;
        /// <summary>
        /// Activity used as the context for the dialog, the screen helper, every created view and
        /// the keyboard helper.
        /// </summary>
        private readonly Activity _Content;
        /// <summary>
        /// Used as a cursor while building. It first holds the title and message block, then is
        /// reassigned to each option row in turn, so after Propertices it refers to the last row.
        /// </summary>
        LinearLayout HeaderView;
        public CouponModel Coupon = null;
        /// <summary>
        /// Read by the key handler. While it is true, key presses on the dialog are consumed
        /// instead of reaching the dialog's default handling.
        /// </summary>
        bool IsClosingWhileVerifyingCouponCode = false;
        EditText txtEdit;
        public string CouponCode = string.Empty;
        string Message = string.Empty;
        /// <summary>
        /// The container tagged "FrameChooser", found and cached by IsInvisible. Once set it is
        /// kept, so later calls still clear the rows even when the current sender's parent chain
        /// does not lead back to it.
        /// </summary>
        LinearLayout SenderParentFrame;
        #endregion
        #region Opensection
        /// <summary>
        /// The Dialog must exist before IntanciateDialog runs, because that method uses
        /// _dialog.Window. No content exists until Propertices is called.
        /// </summary>
        public ClassicLocationNotifying(Activity Content)
        {
            this._Content = Content;
            _dialog = new Dialog(_Content);
            _DeviceInterface = new DeviceInterface.Droid.DeviceScreen(_Content);
            IntanciateDialog();
        }
        #endregion
        /// <summary>
        /// Removes the dialog's title bar and hooks key presses. Android requires RequestFeature to
        /// run before content is set, so this call in the constructor comes ahead of SetContentView
        /// in Propertices. Any exception is caught and its message discarded, which leaves the
        /// dialog with its default title bar or without the key hook.
        /// </summary>
        protected void IntanciateDialog()
        {
            try
            {
                _dialog.Window.RequestFeature(WindowFeatures.NoTitle);
                _dialog.KeyPress += BackPressed_ToOnlockSeats;
            }
            catch (System.Exception ex) { var message = ex.Message; }
        }
        /// <summary>
        /// Receives every key event on the dialog, not only Back. It awaits nothing and so runs to
        /// completion synchronously, setting Handled before the dialog reads it. True consumes the
        /// key. False lets the dialog's default behaviour proceed, so that Back can close it.
        /// </summary>
        async void BackPressed_ToOnlockSeats(object sender, DialogKeyEventArgs e)
        {

            if (IsClosingWhileVerifyingCouponCode == true)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        //This property will create the content source
        #region ContentView
        public void Propertices(string Title, string Message, string ButtonRight, string ButtonLeft, Drawable Icon)
        {
            // Stored for reuse elsewhere in the class. The second header TextView shows it.
            this.Message = Message;
            // Any exception thrown while building is caught and discarded. A failure partway
            // leaves the layout unattached, because SetContentView is the last step.
            try
            {
                // White drawable with rounded corners that becomes the background of the whole
                // dialog.
                GradientDrawable shape0 = new GradientDrawable();
                shape0.SetCornerRadius(15);
                shape0.SetColor(Android.Graphics.Color.White);
                shape0.SetSize(-1, -1);
                LinearLayout mainlayout = new LinearLayout(_Content);
                InterfaceCreator.Droid.ViewCreator mainviewcreate = new InterfaceCreator.Droid.ViewCreator(_Content);
                mainviewcreate.CreateStandardLinearLayout(mainlayout, Android.Widget.Orientation.Vertical, 1, -1, -1, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0);
                // The root, the header, the inner list and the button bar all send Click and Touch
                // to OnHideKeyBoard, so tapping any of these areas calls the keyboard helper.
                mainlayout.Background = shape0; mainlayout.Click += OnHideKeyBoard; mainlayout.Touch += OnHideKeyBoard;
                ////Header
                HeaderView = new LinearLayout(_Content);
                // Vertical block with the title in size 21 text and the message in size 12 text,
                // both black on a transparent background.
                mainlayout.AddView(new InterfaceCreator.Droid.ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Android.Widget.Orientation.Vertical, 1, -1, -2, new int[] { 5, 5, 5, 5 }, new int[] { 0, 0, 0, 0 }, Android.Graphics.Color.White, 0));
                // Changes the size of the same drawable already assigned as the root's background
                // on the line above, after that assignment has been made.
                shape0.SetSize(-1, 230);
                HeaderView.AddView(new InterfaceCreator.Droid.DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), 3, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 15, 15, 15, 10 }, Android.Graphics.Color.Black, 21, Android.Graphics.Color.Transparent, 0, Title, TextAlignment.Center, PaintFlags.LinearText, Android.Views.GravityFlags.Start));
                HeaderView.AddView(new InterfaceCreator.Droid.DisplayCreator(_Content).SetSubStandardTextView(new TextView(_Content), 3, -1, -2, new int[] { 0, 5, 0, 0 }, new int[] { 15, 5, 10, 5 }, Android.Graphics.Color.Black, 12, Android.Graphics.Color.Transparent, 0, Message, TextAlignment.Center, PaintFlags.LinearText, Android.Views.GravityFlags.Start));
                HeaderView.Click += OnHideKeyBoard; HeaderView.Touch += OnHideKeyBoard;
                GradientDrawable shape_del = new GradientDrawable();
                shape_del.SetColor(Android.Graphics.Color.White); shape_del.SetStroke(2, Android.Graphics.Color.LightGray); shape_del.SetCornerRadius(4);
                shape_del.SetShape(ShapeType.Rectangle);
                // The second element of the returned array becomes the fixed height of the
                // scrolling option list.
                int[] Pheightwidth = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(_Content, 100, 250);
                int[] _margins = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(_Content, new int[] { 20, 0, 20, 0 });
                int[] _padding = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(_Content, new int[] { 0, 5, 0, 10 });
                ScrollView _SherdScrollView = new ScrollView(_Content);
                // The height given to the constructor, a third of the screen height plus 480, is
                // overwritten on the same line by Pheightwidth[1]. The width stays MatchParent.
                Android.Widget.LinearLayout.LayoutParams _SherdScrollParam = new LinearLayout.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, ((_DeviceInterface.FScreenHeight / 3) + 480)); _SherdScrollParam.Height = Pheightwidth[1]; _SherdScrollParam.Width = Android.Views.ViewGroup.LayoutParams.MatchParent;
                _SherdScrollParam.SetMargins(_margins[0], _margins[1], _margins[2], _margins[3]);
                _SherdScrollView.LayoutParameters = _SherdScrollParam;
                _SherdScrollView.Id = 4; _SherdScrollView.SetBackgroundColor(Android.Graphics.Color.White);
                // Puts the list at its top position before it is attached.
                _SherdScrollView.ScrollBy(0, 0); _SherdScrollView.ScrollTo(0, 0);
                _SherdScrollView.ScrollBarStyle = ScrollbarStyles.InsideOverlay;
                _SherdScrollView.SetPadding(_padding[0], _padding[1], _padding[2], _padding[3]);
                mainlayout.AddView(_SherdScrollView);
                Android.Widget.LinearLayout _InnerSherd = new LinearLayout(_Content);
                // The inner container holds the option rows. Its "FrameChooser" tag is how
                // IsInvisible recognises it, so renaming the tag stops the check images from being
                // cleared.
                _SherdScrollView.AddView(new InterfaceCreator.Droid.ViewCreator(_Content).CreateStandardLinearLayout(_InnerSherd, Android.Widget.Orientation.Vertical, 1554, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Android.Graphics.Color.White, 0));
                _InnerSherd.Tag = "FrameChooser"; _InnerSherd.Click += OnHideKeyBoard; _InnerSherd.Touch += OnHideKeyBoard;

                // Width and height for each row's check image, taken from the first two elements
                // of the returned array.
                int[] ImageSizeStyle1 = new Validation.Droid.ClassicGlobalLayout().GlobalLayout(_Content, 30, 35);
                _margins = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(_Content, new int[] { 10, 5, 10, 5 });
                // Only the third element of _buttomsize is used: it is subtracted from -1 to form
                // the width argument of every row button.
                _padding = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(_Content, new int[] { 00, 0, 0, 0 });int[] _buttomsize = new Validation.Droid.ClassicGlobalLayout().GlobalDirectMarginPx(_Content, new int[] { 0, 0, 10, 0 });
                // A single bordered drawable is assigned to all nine rows as their background.
                shape_del = new GradientDrawable(); shape_del.SetColor(Android.Graphics.Color.White); shape_del.SetStroke(1, Android.Graphics.Color.LightGray);
                shape_del.SetCornerRadius(0); shape_del.SetShape(ShapeType.Rectangle);
                HeaderView = new LinearLayout(_Content);
                // First option row. Its "FrameCover1" tag is the prefix that IsVisible and
                // IsInvisible test on a tapped button's parent.
                _InnerSherd.AddView(new InterfaceCreator.Droid.ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Android.Widget.Orientation.Horizontal, 1478, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 5, 5, 5 }, Android.Graphics.Color.White, 0));
                HeaderView.Tag = "FrameCover1";HeaderView.Background = shape_del;
                Android.Widget.Button _RangeType1 = new Button(_Content);
                // Each row is a horizontal pair: the button at child index 0 and its check image
                // added after it. This row's button uses dark green text; the later rows use
                // black.
                HeaderView.AddView(new InterfaceCreator.Droid.ButtonCreator(_Content).CreateStandardButton(_RangeType1, 9, -1 - (_buttomsize[2]), -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, -5, 10, -5 }, "Use my location for online booking", 15, Android.Graphics.Color.DarkGreen, Android.Graphics.Color.White, 0));
                _RangeType1.Click += Allow;
                // The Allow row's check image is never made invisible, so the dialog opens showing
                // Allow as checked even though Answer is still null and IsAnswer is false.
                var Radiobutton1 = new ImageView(_Content);
                Android.Widget.LinearLayout.LayoutParams _ImageRadio1Params = new LinearLayout.LayoutParams(ImageSizeStyle1[0], ImageSizeStyle1[1]);
                _ImageRadio1Params.SetMargins(_margins[0], _margins[1], _margins[2], _margins[3]);
                _ImageRadio1Params.Width = ImageSizeStyle1[0];
                _ImageRadio1Params.Height = ImageSizeStyle1[1];
                Radiobutton1.LayoutParameters = _ImageRadio1Params;
                // Every check image gets the same Id and the same image resource; only the Tag
                // strings differ from row to row.
                Radiobutton1.Id = 1151;
                Radiobutton1.SetBackgroundColor(Android.Graphics.Color.White);
                Radiobutton1.SetPadding(_padding[0], _padding[1], _padding[2], _padding[3]);
                Radiobutton1.SetImageResource(Resource.Drawable.Okayblue);
                Radiobutton1.Tag = "AllowButton";
                HeaderView.AddView(Radiobutton1);
                // Second row. The same button-plus-image pattern is repeated for the eight
                // remaining rows, each wired to its own handler and with its image hidden at the
                // start.
                HeaderView = new LinearLayout(_Content);
                _InnerSherd.AddView(new InterfaceCreator.Droid.ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Android.Widget.Orientation.Horizontal, 1478, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 5, 5, 5 }, Android.Graphics.Color.White, 0));
                HeaderView.Tag = "FrameCover1"; HeaderView.Background = shape_del;
                Android.Widget.Button _RangeType2 = new Button(_Content);
                HeaderView.AddView(new InterfaceCreator.Droid.ButtonCreator(_Content).CreateStandardButton(_RangeType2, 9, -1 - (_buttomsize[2]), -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, -5, 10, -5 }, "Notify me in  (1 hour)", 15, Android.Graphics.Color.Black, Android.Graphics.Color.White, 0));
                _RangeType2.Click += Remberme1hours;
                Radiobutton1 = new ImageView(_Content);
                _ImageRadio1Params = new LinearLayout.LayoutParams(ImageSizeStyle1[0], ImageSizeStyle1[1]);
                _ImageRadio1Params.SetMargins(_margins[0], _margins[1], _margins[2], _margins[3]);
                _ImageRadio1Params.Width = ImageSizeStyle1[0];
                _ImageRadio1Params.Height = ImageSizeStyle1[1];
                Radiobutton1.LayoutParameters = _ImageRadio1Params;
                Radiobutton1.Id = 1151;
                Radiobutton1.SetBackgroundColor(Android.Graphics.Color.White);
                Radiobutton1.SetPadding(_padding[0], _padding[1], _padding[2], _padding[3]);
                Radiobutton1.SetImageResource(Resource.Drawable.Okayblue);
                Radiobutton1.Tag = "Remberme1hoursButton";
                // Invisible rather than Gone, so the hidden image still takes its space and the
                // row width does not change when it appears.
                HeaderView.AddView(Radiobutton1); Radiobutton1.Visibility = ViewStates.Invisible;
                HeaderView = new LinearLayout(_Content);
                _InnerSherd.AddView(new InterfaceCreator.Droid.ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Android.Widget.Orientation.Horizontal, 1478, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 5, 5, 5 }, Android.Graphics.Color.White, 0));
                HeaderView.Tag = "FrameCover1"; HeaderView.Background = shape_del;
                Android.Widget.Button _RangeType3 = new Button(_Content);
                HeaderView.AddView(new InterfaceCreator.Droid.ButtonCreator(_Content).CreateStandardButton(_RangeType3, 9, -1 - (_buttomsize[2]), -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, -5, 10, -5 }, "24 hours", 15, Android.Graphics.Color.Black, Android.Graphics.Color.White, 0));
                _RangeType3.Click += Remberme24hours;
                Radiobutton1 = new ImageView(_Content);
                _ImageRadio1Params = new LinearLayout.LayoutParams(ImageSizeStyle1[0], ImageSizeStyle1[1]);
                _ImageRadio1Params.SetMargins(_margins[0], _margins[1], _margins[2], _margins[3]);
                _ImageRadio1Params.Width = ImageSizeStyle1[0];
                _ImageRadio1Params.Height = ImageSizeStyle1[1];
                Radiobutton1.LayoutParameters = _ImageRadio1Params;
                Radiobutton1.Id = 1151;
                Radiobutton1.SetBackgroundColor(Android.Graphics.Color.White);
                Radiobutton1.SetPadding(_padding[0], _padding[1], _padding[2], _padding[3]);
                Radiobutton1.SetImageResource(Resource.Drawable.Okayblue);
                Radiobutton1.Tag = "Remberme24hours"; HeaderView.AddView(Radiobutton1);
                Radiobutton1.Visibility = ViewStates.Invisible;
                HeaderView = new LinearLayout(_Content);
                _InnerSherd.AddView(new InterfaceCreator.Droid.ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Android.Widget.Orientation.Horizontal, 1478, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 5, 5, 5 }, Android.Graphics.Color.White, 0));
                HeaderView.Tag = "FrameCover1"; HeaderView.Background = shape_del;
                Android.Widget.Button _RangeType4 = new Button(_Content);
                HeaderView.AddView(new InterfaceCreator.Droid.ButtonCreator(_Content).CreateStandardButton(_RangeType4, 9, -1 - (_buttomsize[2]), -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, -5, 10, -5 }, "3 days", 15, Android.Graphics.Color.Black, Android.Graphics.Color.White, 0));
                _RangeType4.Click += Remberme3days;
                Radiobutton1 = new ImageView(_Content);
                _ImageRadio1Params = new LinearLayout.LayoutParams(ImageSizeStyle1[0], ImageSizeStyle1[1]);
                _ImageRadio1Params.SetMargins(_margins[0], _margins[1], _margins[2], _margins[3]);
                _ImageRadio1Params.Width = ImageSizeStyle1[0];
                _ImageRadio1Params.Height = ImageSizeStyle1[1];
                Radiobutton1.LayoutParameters = _ImageRadio1Params;
                Radiobutton1.Id = 1151;
                Radiobutton1.SetBackgroundColor(Android.Graphics.Color.White);
                Radiobutton1.SetPadding(_padding[0], _padding[1], _padding[2], _padding[3]);
                Radiobutton1.SetImageResource(Resource.Drawable.Okayblue);
                Radiobutton1.Tag = "Remberme3daysButton";
                HeaderView.AddView(Radiobutton1); Radiobutton1.Visibility = ViewStates.Invisible;
                HeaderView = new LinearLayout(_Content);
                _InnerSherd.AddView(new InterfaceCreator.Droid.ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Android.Widget.Orientation.Horizontal, 1478, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 5, 5, 5 }, Android.Graphics.Color.White, 0));
                HeaderView.Tag = "FrameCover1"; HeaderView.Background = shape_del;
                Android.Widget.Button _RangeType5 = new Button(_Content);
                HeaderView.AddView(new InterfaceCreator.Droid.ButtonCreator(_Content).CreateStandardButton(_RangeType5, 9, -1 - (_buttomsize[2]), -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, -5, 10, -5 }, "5 days", 15, Android.Graphics.Color.Black, Android.Graphics.Color.White, 0));
                _RangeType5.Click += Remberme5Days;
                Radiobutton1 = new ImageView(_Content);
                _ImageRadio1Params = new LinearLayout.LayoutParams(ImageSizeStyle1[0], ImageSizeStyle1[1]);
                _ImageRadio1Params.SetMargins(_margins[0], _margins[1], _margins[2], _margins[3]);
                _ImageRadio1Params.Width = ImageSizeStyle1[0]; _ImageRadio1Params.Height = ImageSizeStyle1[1];
                Radiobutton1.LayoutParameters = _ImageRadio1Params;
                Radiobutton1.Id = 1151;
                Radiobutton1.SetBackgroundColor(Android.Graphics.Color.White);
                Radiobutton1.SetPadding(_padding[0], _padding[1], _padding[2], _padding[3]);
                Radiobutton1.SetImageResource(Resource.Drawable.Okayblue);
                Radiobutton1.Tag = "Remberme5DaysButton";
                HeaderView.AddView(Radiobutton1); Radiobutton1.Visibility = ViewStates.Invisible;
                HeaderView = new LinearLayout(_Content);
                _InnerSherd.AddView(new InterfaceCreator.Droid.ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Android.Widget.Orientation.Horizontal, 1478, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 5, 5, 5 }, Android.Graphics.Color.White, 0));
                HeaderView.Tag = "FrameCover1"; HeaderView.Background = shape_del;
                Android.Widget.Button _RangeType6 = new Button(_Content);
                HeaderView.AddView(new InterfaceCreator.Droid.ButtonCreator(_Content).CreateStandardButton(_RangeType6, 9, -1 - (_buttomsize[2]), -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, -5, 10, -5 }, "1 week", 15, Android.Graphics.Color.Black, Android.Graphics.Color.White, 0));
                _RangeType6.Click += Remberme1week;
                Radiobutton1 = new ImageView(_Content);
                _ImageRadio1Params = new LinearLayout.LayoutParams(ImageSizeStyle1[0], ImageSizeStyle1[1]);
                _ImageRadio1Params.SetMargins(_margins[0], _margins[1], _margins[2], _margins[3]);
                _ImageRadio1Params.Width = ImageSizeStyle1[0]; _ImageRadio1Params.Height = ImageSizeStyle1[1];
                Radiobutton1.LayoutParameters = _ImageRadio1Params;
                Radiobutton1.Id = 1151;
                Radiobutton1.SetBackgroundColor(Android.Graphics.Color.White);
                Radiobutton1.SetPadding(_padding[0], _padding[1], _padding[2], _padding[3]);
                Radiobutton1.SetImageResource(Resource.Drawable.Okayblue);
                Radiobutton1.Tag = "Remberme1weekButton";
                HeaderView.AddView(Radiobutton1); Radiobutton1.Visibility = ViewStates.Invisible;
                HeaderView = new LinearLayout(_Content);
                _InnerSherd.AddView(new InterfaceCreator.Droid.ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Android.Widget.Orientation.Horizontal, 1478, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 5, 5, 5 }, Android.Graphics.Color.White, 0));
                HeaderView.Tag = "FrameCover1"; HeaderView.Background = shape_del;
                Android.Widget.Button _RangeType7 = new Button(_Content);
                HeaderView.AddView(new InterfaceCreator.Droid.ButtonCreator(_Content).CreateStandardButton(_RangeType7, 9, -1 - (_buttomsize[2]), -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, -5, 10, -5 }, "2 weeks", 15, Android.Graphics.Color.Black, Android.Graphics.Color.White, 0));
                _RangeType7.Click += Remberme2week;
                Radiobutton1 = new ImageView(_Content);
                _ImageRadio1Params = new LinearLayout.LayoutParams(ImageSizeStyle1[0], ImageSizeStyle1[1]);
                _ImageRadio1Params.SetMargins(_margins[0], _margins[1], _margins[2], _margins[3]);
                _ImageRadio1Params.Width = ImageSizeStyle1[0]; _ImageRadio1Params.Height = ImageSizeStyle1[1];
                Radiobutton1.LayoutParameters = _ImageRadio1Params;
                Radiobutton1.Id = 1151;
                Radiobutton1.SetBackgroundColor(Android.Graphics.Color.White);
                Radiobutton1.SetPadding(_padding[0], _padding[1], _padding[2], _padding[3]);
                Radiobutton1.SetImageResource(Resource.Drawable.Okayblue);
                Radiobutton1.Tag = "Remberme2weekButton";
                HeaderView.AddView(Radiobutton1); Radiobutton1.Visibility = ViewStates.Invisible;
                HeaderView = new LinearLayout(_Content);
                _InnerSherd.AddView(new InterfaceCreator.Droid.ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Android.Widget.Orientation.Horizontal, 1478, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 5, 5, 5 }, Android.Graphics.Color.White, 0));
                HeaderView.Tag = "FrameCover1"; HeaderView.Background = shape_del;
                Android.Widget.Button _RangeType8 = new Button(_Content);
                HeaderView.AddView(new InterfaceCreator.Droid.ButtonCreator(_Content).CreateStandardButton(_RangeType8, 9, -1 - (_buttomsize[2]), -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, -5, 10, -5 }, "3 weeks", 15, Android.Graphics.Color.Black, Android.Graphics.Color.White, 0));
                _RangeType8.Click += Remberme3week;
                Radiobutton1 = new ImageView(_Content);
                _ImageRadio1Params = new LinearLayout.LayoutParams(ImageSizeStyle1[0], ImageSizeStyle1[1]);
                _ImageRadio1Params.SetMargins(_margins[0], _margins[1], _margins[2], _margins[3]);
                _ImageRadio1Params.Width = ImageSizeStyle1[0]; _ImageRadio1Params.Height = ImageSizeStyle1[1];
                Radiobutton1.LayoutParameters = _ImageRadio1Params;
                Radiobutton1.Id = 1151;
                Radiobutton1.SetBackgroundColor(Android.Graphics.Color.White);
                Radiobutton1.SetPadding(_padding[0], _padding[1], _padding[2], _padding[3]);
                Radiobutton1.SetImageResource(Resource.Drawable.Okayblue);
                Radiobutton1.Tag = "Remberme3weekButton";
                HeaderView.AddView(Radiobutton1); Radiobutton1.Visibility = ViewStates.Invisible;
                HeaderView = new LinearLayout(_Content);
                _InnerSherd.AddView(new InterfaceCreator.Droid.ViewCreator(_Content).CreateStandardLinearLayout(HeaderView, Android.Widget.Orientation.Horizontal, 1478, -1, -2, new int[] { 0, 0, 0, 0 }, new int[] { 5, 5, 5, 5 }, Android.Graphics.Color.White, 0));
                HeaderView.Tag = "FrameCover1"; HeaderView.Background = shape_del;
                Android.Widget.Button _RangeType9 = new Button(_Content);
                HeaderView.AddView(new InterfaceCreator.Droid.ButtonCreator(_Content).CreateStandardButton(_RangeType9, 9, -1 - (_buttomsize[2]), -2, new int[] { 0, 0, 0, 0 }, new int[] { 10, -5, 10, -5 }, "Next month", 15, Android.Graphics.Color.Black, Android.Graphics.Color.White, 0));
                _RangeType9.Click += RembermeNextMonth;
                Radiobutton1 = new ImageView(_Content);
                _ImageRadio1Params = new LinearLayout.LayoutParams(ImageSizeStyle1[0], ImageSizeStyle1[1]);
                _ImageRadio1Params.SetMargins(_margins[0], _margins[1], _margins[2], _margins[3]);
                _ImageRadio1Params.Width = ImageSizeStyle1[0]; _ImageRadio1Params.Height = ImageSizeStyle1[1];
                Radiobutton1.LayoutParameters = _ImageRadio1Params;
                Radiobutton1.Id = 1151;
                Radiobutton1.SetBackgroundColor(Android.Graphics.Color.White);
                Radiobutton1.SetPadding(_padding[0], _padding[1], _padding[2], _padding[3]);
                Radiobutton1.SetImageResource(Resource.Drawable.Okayblue);
                Radiobutton1.Tag = "RembermeNextMonthButton";
                HeaderView.AddView(Radiobutton1); Radiobutton1.Visibility = ViewStates.Invisible;
                // Horizontal bar below the list that holds the two dismiss buttons, aligned to the
                // right.
                LinearLayout HeaderParentRightLeft;
                HeaderParentRightLeft = new LinearLayout(_Content);
                mainlayout.AddView(new InterfaceCreator.Droid.ViewCreator(_Content).CreateStandardLinearLayout(HeaderParentRightLeft, Android.Widget.Orientation.Horizontal, 1, -1, -2, new int[] { 5, 5, 5, 5 }, new int[] { 0, 5, 0, 5 }, Android.Graphics.Color.White, 0));
                HeaderParentRightLeft.Click += OnHideKeyBoard; HeaderParentRightLeft.Touch += OnHideKeyBoard;
                HeaderParentRightLeft.BaselineAligned = false;
                HeaderParentRightLeft.SetGravity(Android.Views.GravityFlags.Right);
                // The button held in _HeaderRight shows the ButtonLeft text in black and, through
                // the handler wired below, raises CloseLeft.
                Android.Widget.Button _HeaderRight = new Button(_Content);
                _HeaderRight.SetBackgroundResource(Resource.Drawable.CompductButton);
                HeaderParentRightLeft.AddView(new InterfaceCreator.Droid.ButtonCreator(_Content).CreateSubStandardButton(_HeaderRight, 9, -2, -2, new int[] { 5, 10, 15, 10 },
                new int[] { 20, -5, 20, -5 }, ButtonLeft, 16, Android.Graphics.Color.Black, Android.Graphics.Color.Transparent, 0)); _HeaderRight.Visibility = ViewStates.Visible;
                // The button held in _HeaderLeft shows the ButtonRight text in deep sky blue and
                // raises CloseRight. On screen it is added second, to the right of the other
                // button.
                Android.Widget.Button _HeaderLeft = new Button(_Content);
                _HeaderLeft.SetBackgroundResource(Resource.Drawable.CompductButton);
                HeaderParentRightLeft.AddView(new InterfaceCreator.Droid.ButtonCreator(_Content).CreateSubStandardButton(_HeaderLeft, 9, -2, -2, new int[] { 5, 10, 15, 10 },
                new int[] { 20, -5, 20, -5 }, ButtonRight, 16, Android.Graphics.Color.DeepSkyBlue, Android.Graphics.Color.Transparent, 0)); _HeaderLeft.Visibility = ViewStates.Visible; _HeaderLeft.Focusable = false;
                _HeaderLeft.Click += DissmissClassicDoubleAlertRight;
                _HeaderRight.Focusable = false;
                _HeaderRight.Click += DissmissClassicDoubleAlertLeft;
                // Attaching the finished tree is the last step, so the dialog only gets this
                // content if every earlier line succeeded.
                _dialog.SetContentView(mainlayout);
            }
            catch (System.Exception ex) { var exception = ex.Message; }
        }
        /// <summary>
        /// Shared Click and Touch handler for the containers. It passes
        /// HideSoftInputFlags.NotAlways to the helper's HideKeybyActivity and discards any
        /// exception.
        /// </summary>
        private void OnHideKeyBoard(object sender, EventArgs e)
        {
            try
            {
                new ObjectEvents.Droid.HiddenKeyboard(_Content).HideKeybyActivity(HideSoftInputFlags.NotAlways);
            }
            catch (System.Exception ex) { }
        }
        #endregion
        #region FuntionalityControler
        public void PresentView()
        {
        }
        /// <summary>
        /// Called by the button showing the ButtonLeft text. Subscribers run before Hide, so they
        /// can still read Answer and IsAnswer while the dialog is on screen. The null check covers
        /// the case of no subscribers, and any exception thrown by a subscriber skips the Hide
        /// call.
        /// </summary>
        void DissmissClassicDoubleAlertLeft(object sender, EventArgs e)
        {
            try
            {
                if (CloseLeft != null)
                {
                    CloseLeft(null, null);
                }
                _dialog.Hide();
            }
            catch (System.Exception ex) { }
        }
        /// <summary>
        /// Mirror of the handler above for the button showing the ButtonRight text: it raises
        /// CloseRight, then hides the dialog, and any exception skips the hide.
        /// </summary>
        void DissmissClassicDoubleAlertRight(object sender, EventArgs e)
        {
            try
            {
                if (CloseRight != null)
                {
                    CloseRight(null, null);
                }
                _dialog.Hide();
            }
            catch (System.Exception ex) { }
        }
        /// <summary>
        /// IsInvisible must run before IsVisible. Run in the other order, the images would be
        /// cleared after the tapped row's image was shown, leaving no row checked.
        /// </summary>
        void Allow(object sender, EventArgs e)
        {
            IsInvisible(sender);
            IsVisible(sender);
            Answer = "Allow";
            IsAnswer = true;
        }
        /// <summary>
        /// Same three steps as Allow. This handler and the seven after it differ only in the code
        /// written to Answer.
        /// </summary>
        void Remberme1hours(object sender, EventArgs e)
        {
            IsInvisible(sender);
            IsVisible(sender);
            Answer = "Remberme1hour";
            IsAnswer = true;
        }
        void Remberme3days(object sender, EventArgs e)
        {
            IsInvisible(sender);
            IsVisible(sender);
            Answer = "Remberme3days";
            IsAnswer = true;
        }
        void Remberme24hours(object sender, EventArgs e)
        {
            IsInvisible(sender);
            IsVisible(sender);
            Answer = "Remberme24hours";
            IsAnswer = true;
        }
        void Remberme5Days(object sender, EventArgs e)
        {
            IsInvisible(sender);
            IsVisible(sender);
            Answer = "Remberme5Days";
            IsAnswer = true;
        }
        void Remberme1week(object sender, EventArgs e)
        {
            IsInvisible(sender);
            IsVisible(sender);
            Answer = "Remberme1week";
            IsAnswer = true;
        }
        void Remberme2week(object sender, EventArgs e)
        {
            IsInvisible(sender);
            IsVisible(sender);
            Answer = "Remberme2weeks";
            IsAnswer = true;
        }
        void Remberme3week(object sender, EventArgs e)
        {
            IsInvisible(sender);
            IsVisible(sender);
            Answer = "Remberme3weeks";
            IsAnswer = true;
        }
        void RembermeNextMonth(object sender, EventArgs e)
        {
            IsInvisible(sender);
            IsVisible(sender);
            Answer = "RembermeNextMonth";
            IsAnswer = true;
        }
        /// <summary>
        /// Shows the check image in the tapped row. It returns true only when the sender is a
        /// Button whose parent is a LinearLayout with a Tag starting "FrameCover1". It returns
        /// false for any other sender, or when an exception such as a null Tag is caught.
        /// </summary>
        bool IsVisible(object sender)
        {
            try
            {
                if (sender != null && sender is Android.Widget.Button)
                {
                    var _Senderview = (sender as Button).Parent;
                    if (_Senderview != null && _Senderview is Android.Widget.LinearLayout)
                    {
                        // A parent with no Tag throws on ToString. The catch turns that into a
                        // false return, so no image is shown.
                        if (((_Senderview as Android.Widget.LinearLayout).Tag).ToString().StartsWith("FrameCover1"))
                        {
                            // The bound runs one past the last child. GetChildAt returns null at
                            // that index and the null check skips it. Only ImageView children are
                            // changed, so the row's button is left alone.
                            for (int i = 0; i <= (_Senderview as Android.Widget.LinearLayout).ChildCount; i++)
                            {
                                var _Inner = (_Senderview as Android.Widget.LinearLayout).GetChildAt(i);
                                if (_Inner != null && _Inner is ImageView) { (_Inner as ImageView).Visibility = ViewStates.Visible; }
                            }
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (System.Exception ex) { return false; }
        }
        /// <summary>
        /// Hides every row's check image. It first finds the "FrameChooser" container by going from
        /// the button to its "FrameCover1" row and then to that row's parent, and caches the
        /// container in SenderParentFrame. It returns true whenever a container is cached, even one
        /// found on an earlier call.
        /// </summary>
        bool IsInvisible(object sender)
        {
            try
            {
                if (sender != null && sender is Android.Widget.Button)
                {
                    var _Senderview = (sender as Button).Parent;
                    if (_Senderview != null && _Senderview is Android.Widget.LinearLayout)
                    {
                        if (((_Senderview as Android.Widget.LinearLayout).Tag).ToString().StartsWith("FrameCover1"))
                        {
                            var _ParentView = (_Senderview as Android.Widget.LinearLayout).Parent;
                            if (_ParentView != null && _ParentView is Android.Widget.LinearLayout)
                            {
                                if (((_ParentView as Android.Widget.LinearLayout).Tag).ToString().StartsWith("FrameChooser"))
                                { SenderParentFrame = _ParentView as Android.Widget.LinearLayout; }
                            }
                        }
                    }
                    // On the first call, if the parent chain does not match, nothing is cached and
                    // the method returns false without hiding anything.
                    if (SenderParentFrame != null)
                    {
                        // Walks each row of the container and then each child of that row, with
                        // the same inclusive bounds whose extra index yields null. Every ImageView
                        // found is made invisible, and buttons and non-LinearLayout children are
                        // skipped.
                        for (int i = 0; i <= SenderParentFrame.ChildCount; i++)
                        {
                            var _Inner = SenderParentFrame.GetChildAt(i);
                            if (_Inner != null && _Inner is LinearLayout)
                            {
                                for (int j = 0; j <= (_Inner as Android.Widget.LinearLayout).ChildCount; j++)
                                {
                                    var _Innertype = (_Inner as Android.Widget.LinearLayout).GetChildAt(j);
                                    if (_Innertype != null && _Innertype is ImageView)
                                    { (_Innertype as ImageView).Visibility = ViewStates.Invisible; }
                                }
                            }
                        }
                        return true;
                    }
                }
                return false;
            }
            catch (System.Exception ex) { return false; }
        }
        #endregion
    }
}
