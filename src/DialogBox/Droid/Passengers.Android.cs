/*
 * Builds the passenger-entry cards for a booking page in code. Each public method creates a
 * vertical LinearLayout holding a seat heading and EditText rows, wires their events to handlers
 * on the Passengers page, and returns the card. SetMainPassenger builds the first card with
 * contact and next-of-kin fields, plus a checkbox row when SeatCount exceeds 1. SetOtherPassenger
 * repeats those fields for further adults, and SetChildPassenger builds a shorter name, gender and
 * age card. The later cards add IdCount to each base Id and append it to each Tag. Layout and
 * styling go through ViewCreator, DisplayCreator and InputTextCreator, and any exception while
 * building sends the page back and yields null.
 */
using System;
using System.Net.Http;
using Android.OS;
using Android.Support.V7.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Locations;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android.Content;
using Android.Graphics;
using Newtonsoft.Json;
using Validation.Droid;
using InterfaceCreator.Droid;
using Android.Graphics.Drawables.Shapes;
using Android.Text;
using PELVETEC.OnlineBooking.Android;
using Android.Views.InputMethods;

namespace DialogBox.Droid
{
    /// <summary>
    /// Holds no state apart from Linecolor. Each call returns a new view tree bound to the given
    /// page, and like any Android view that tree can have only one parent at a time.
    /// </summary>
    public class ClassicPassengers
    {
        /// <summary>
        /// Light gray, parsed from a hex string when the instance is constructed. A malformed
        /// string would throw there, outside the methods' catch blocks. In SetMainPassenger it
        /// fills the seat heading's background, the Next-of-Kin heading row and the checkbox row.
        /// </summary>
        Android.Graphics.Color Linecolor = Android.Graphics.Color.ParseColor("#efefef");
        //SetMainPassenger
        public LinearLayout SetMainPassenger(Passengers Page, double SeatNumber, int TxtSize, double SeatCount)
        {
            // SeatNumber feeds only the heading text and the heading's Tag. TxtSize is passed
            // through to InputTextCreator for every input, and SeatCount only decides whether the
            // checkbox row is added. Ids and Tags here carry no IdCount suffix: for example, the
            // phone input is Id 33333111 with Tag "Phonenumber", and the root is tagged
            // "MainFrame".
            try
            {
                // Gives a white fill, a white 3-px stroke and a 1-px corner radius, so the card's
                // border matches its fill. GradientDrawable sizes are raw pixels.
                var d = new GradientDrawable();
                d.SetColor(Color.White);
                d.SetStroke(3, Android.Graphics.Color.White);
                d.SetCornerRadius(1);
                var LayOut = new LinearLayout(Page);
                // The return value of this call is not used. LayOut itself is the object being
                // configured, and it is the one returned at the end. The -1 and -2 values passed
                // throughout equal Android's MatchParent and WrapContent constants.
                new ViewCreator(Page).CreateStandardLinearLayout(LayOut, Orientation.Vertical, 105, -1, -2, new[] { 10, 20, 10, 0 }, new[] { 0, 10, 0, 10 }, Android.Graphics.Color.White, 0);
                LayOut.Id = 99999;
                LayOut.Tag = "MainFrame";
                // Set after CreateStandardLinearLayout has run, so this drawable is the root's
                // final background, whatever that call applied.
                LayOut.Background = d;
                // Taps, focus changes and touches on the card's own area all reach
                // Page.OnHideKeyBoard. That single handler is therefore bound to three event types
                // with different argument classes.
                LayOut.Click += Page.OnHideKeyBoard;
                LayOut.FocusChange += Page.OnHideKeyBoard;
                LayOut.Touch += Page.OnHideKeyBoard;
                var LayOut1 = new LinearLayout(Page);
                // The root is vertical, so the order of these AddView calls is the top-to-bottom
                // order of the rows on screen. Each call passes the configured row straight to
                // AddView.
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut1, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOut1.Id = 11111;
                LayOut1.Tag = "LayOut1";
                var Blankspace = new TextView(Page);
                // SeatNumber is a double joined into the text with the current culture's format.
                // For example, 12 shows as "Passenger Details - Seat (12)" and 12.5 as "Seat
                // (12.5)".
                LayOut1.AddView(new DisplayCreator(Page).SetSubStandardTextView(Blankspace, 111111, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 10, 6, 10, 6 }, Android.Graphics.Color.Black, 18, Linecolor, 0, "Passenger Details - Seat (" + SeatNumber + ")", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
                // Stores the seat number again as a plain string Tag, for example "12", so it can
                // be read from the view without parsing the heading text.
                Blankspace.Tag = SeatNumber.ToString();

                // LayOut2, LayOut7 and LayOut9 are empty rows placed between sections. They are
                // white here, while SetOtherPassenger gives the same rows LightGray.
                var LayOut2 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut2, Orientation.Horizontal, 1, -1, -2, new[] { 5, 18, 5, 5 }, new[] { 0, 1, 0, 1 }, Android.Graphics.Color.White, 0));
                LayOut2.Id = 22222;
                LayOut2.Tag = "LayOut2";
                // One rounded light-gray rectangle is assigned as the background of every input in
                // this card. Because the instance is shared, a later change to d0 shows on all of
                // them at once.
                var d0 = new GradientDrawable();
                d0.SetColor(Color.LightGray);
                d0.SetStroke(4, Android.Graphics.Color.LightGray);
                d0.SetCornerRadius(6);
                d0.SetShape(ShapeType.Rectangle);

                var LayOutPhonenumber = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOutPhonenumber, Orientation.Horizontal, 1, -1, -2, new[] { 5, 15, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOutPhonenumber.Id = 33333;
                LayOutPhonenumber.Tag = "LayOutPhonenumber";
                var Phonenumber = new EditText(Page);
                // Each input starts with empty text and shows its hint, here "Phone number". The
                // long argument list is the same for every input in this file, except for the hint
                // and the true/false value in eleventh position.
                LayOutPhonenumber.AddView(new InputTextCreator(Page).SetInputText(Phonenumber, 5, new[] { -1, -2 }, new[] { 5, 0, 5, 0 }, "", TextAlignment.TextStart, Android.Graphics.Color.Gray, TxtSize, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, true, Android.Graphics.Color.Transparent, TxtSize, "Phone number", Android.Graphics.Color.Gray, 1, TxtSize, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                Phonenumber.Background = d0;
                // ClassNumber selects a digits-only keyboard and key listener, so characters such
                // as a plus sign or spaces cannot be typed into this field.
                Phonenumber.InputType = Android.Text.InputTypes.ClassNumber;
                // Typing and the keyboard action key both reach Page.PhoneNumber_change. Only this
                // first phone field also has a focus-change handler, PhoneValidate_change, and an
                // After_change handler for after each edit.
                Phonenumber.TextChanged += Page.PhoneNumber_change;
                Phonenumber.EditorAction += Page.PhoneNumber_change;
                Phonenumber.FocusChange += Page.PhoneValidate_change;
                Phonenumber.AfterTextChanged += Page.After_change;
                // For the four contact fields, the input Id is its row Id followed by 111: row
                // 33333 holds 33333111, row 44444 holds 44444111, and so on. The next-of-kin
                // inputs use 101011 and 333111 instead.
                Phonenumber.Id = 33333111;
                Phonenumber.Tag = "Phonenumber";
                // Shows the cursor, lets a touch give focus and raises the soft keyboard on focus.
                // The same steps are repeated for each text input in this card.
                Phonenumber.SetCursorVisible(true);
                Phonenumber.FocusableInTouchMode = true;
                Phonenumber.ShowSoftInputOnFocus = true;
                Phonenumber.SetCursorVisible(true);

                var LayOutFullname = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOutFullname, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOutFullname.Id = 44444;
                LayOutFullname.Tag = "LayOutFullname";
                var Fullname = new EditText(Page);
                LayOutFullname.AddView(new InputTextCreator(Page).SetInputText(Fullname, 5, new[] { -1, -2 }, new[] { 5, 0, 5, 0 }, "", TextAlignment.TextStart, Android.Graphics.Color.Gray, TxtSize, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, true, Android.Graphics.Color.Transparent, TxtSize, "Fullname", Android.Graphics.Color.Gray, 1, TxtSize, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                Fullname.Background = d0;
                Fullname.Id = 44444111;
                Fullname.Tag = "Fullname";
                // Every main-card input except the first phone field sends FocusChange to
                // Page.GetFoucus. The checkbox further down does the same.
                Fullname.FocusChange += Page.GetFoucus;
                Fullname.SetCursorVisible(true);
                Fullname.FocusableInTouchMode = true;
                Fullname.ShowSoftInputOnFocus = true;
                Fullname.SetCursorVisible(true);

                var LayOutGender = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOutGender, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOutGender.Id = 55555;
                LayOutGender.Tag = "LayOutGender";
                var Gender = new EditText(Page);
                // Gender is the only input in this file that passes false in eleventh position
                // where the others pass true. It also takes a Click handler, Page.Gender_Event,
                // which none of the text fields have.
                LayOutGender.AddView(new InputTextCreator(Page).SetInputText(Gender, 5, new[] { -1, -2 }, new[] { 5, 0, 5, 0 }, "", TextAlignment.TextStart, Android.Graphics.Color.Gray, TxtSize, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, false, Android.Graphics.Color.Transparent, TxtSize, "Gender", Android.Graphics.Color.Gray, 1, TxtSize, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                Gender.Background = d0;
                Gender.Click += Page.Gender_Event;
                Gender.Id = 55555111;
                Gender.Tag = "Gender";
                Gender.FocusChange += Page.GetFoucus;
                Gender.ShowSoftInputOnFocus = true;
                Gender.SetCursorVisible(true);

                var LayOutEmailAddress = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOutEmailAddress, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOutEmailAddress.Id = 66666;
                LayOutEmailAddress.Tag = "LayOutEmailAddress";
                var EmailAddress = new EditText(Page);
                LayOutEmailAddress.AddView(new InputTextCreator(Page).SetInputText(EmailAddress, 5, new[] { -1, -2 }, new[] { 5, 0, 5, 0 }, "", TextAlignment.TextStart, Android.Graphics.Color.Gray, TxtSize, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, true, Android.Graphics.Color.Transparent, TxtSize, "Email Address", Android.Graphics.Color.Gray, 1, TxtSize, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                EmailAddress.Background = d0;
                EmailAddress.Id = 66666111;
                EmailAddress.Tag = "EmailAddress";
                EmailAddress.FocusChange += Page.GetFoucus;
                EmailAddress.SetCursorVisible(true);
                EmailAddress.FocusableInTouchMode = true;
                EmailAddress.ShowSoftInputOnFocus = true;
                // Takes its input type from UIValidation().NoSuggestions(), replacing whatever
                // SetInputText left. In this card only the email and next-of-kin name fields get
                // it.
                EmailAddress.InputType = new UIValidation().NoSuggestions();
                EmailAddress.SetCursorVisible(true);

                var LayOut7 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut7, Orientation.Horizontal, 1, -1, -2, new[] { 5, 13, 5, 5 }, new[] { 0, 1, 0, 1 }, Android.Graphics.Color.White, 0));
                LayOut7.Id = 77777;
                LayOut7.Tag = "LayOut7";

                var LayOut8 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut8, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Linecolor, 0));
                LayOut8.Id = 88888;
                LayOut8.Tag = "LayOut8";
                // The Next-of-Kin heading is a plain text view with Id 8888811 on a Linecolor row.
                // Unlike the seat heading, it gets no Tag.
                LayOut8.AddView(new DisplayCreator(Page).SetSubStandardTextView(new TextView(Page), 8888811, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 10, 6, 10, 6 }, Android.Graphics.Color.Black, 18, Android.Graphics.Color.Transparent, 0, "Next-of-Kin", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

                var LayOut9 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut9, Orientation.Horizontal, 1, -1, -2, new[] { 5, 10, 5, 5 }, new[] { 0, 1, 0, 1 }, Android.Graphics.Color.White, 0));
                LayOut9.Id = 99999;
                LayOut9.Tag = "LayOut9";

                var LayOutNextFullname = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOutNextFullname, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                // The next-of-kin rows use Ids 1010 and 1111, outside the 11111-to-88888 series of
                // the rows above. Their inputs are 101011 and 333111.
                LayOutNextFullname.Id = 1010;
                LayOutNextFullname.Tag = "LayOutNextFullname";
                var NextFullname = new EditText(Page);
                LayOutNextFullname.AddView(new InputTextCreator(Page).SetInputText(NextFullname, 5, new[] { -1, -2 }, new[] { 5, 0, 5, 0 }, "", TextAlignment.TextStart, Android.Graphics.Color.Gray, TxtSize, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, true, Android.Graphics.Color.Transparent, TxtSize, "Fullname", Android.Graphics.Color.Gray, 1, TxtSize, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                NextFullname.Background = d0;
                NextFullname.Id = 101011;
                NextFullname.Tag = "NextFullname";
                NextFullname.FocusChange += Page.GetFoucus;
                NextFullname.SetCursorVisible(true);
                NextFullname.FocusableInTouchMode = true;
                NextFullname.ShowSoftInputOnFocus = true;
                NextFullname.InputType = new UIValidation().NoSuggestions();
                NextFullname.SetCursorVisible(true);

                var LayOutNextPhonenumber = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOutNextPhonenumber, Orientation.Horizontal, 1, -1, -2, new[] { 5, 15, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOutNextPhonenumber.Id = 1111;
                LayOutNextPhonenumber.Tag = "LayOutNextPhonenumber";
                var NextPhonenumber = new EditText(Page);
                LayOutNextPhonenumber.AddView(new InputTextCreator(Page).SetInputText(NextPhonenumber, 5, new[] { -1, -2 }, new[] { 5, 0, 5, 0 }, "", TextAlignment.TextStart, Android.Graphics.Color.Gray, TxtSize, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, true, Android.Graphics.Color.Transparent, TxtSize, "Phone number", Android.Graphics.Color.Gray, 1, TxtSize, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                NextPhonenumber.Background = d0;
                // Like the first phone field, this is limited to digits and sends typing and the
                // action key to PhoneNumber_change. It has no PhoneValidate_change or After_change
                // handler.
                NextPhonenumber.InputType = Android.Text.InputTypes.ClassNumber;
                NextPhonenumber.TextChanged += Page.PhoneNumber_change;
                NextPhonenumber.EditorAction += Page.PhoneNumber_change;
                NextPhonenumber.Id = 333111;
                NextPhonenumber.Tag = "NextPhonenumber";
                NextPhonenumber.FocusChange += Page.GetFoucus;
                NextPhonenumber.SetCursorVisible(true);
                NextPhonenumber.FocusableInTouchMode = true;
                NextPhonenumber.ShowSoftInputOnFocus = true;
                // The Done IME option with a custom label makes the keyboard's action key show
                // that label on this last field. Pressing it raises EditorAction, which reaches
                // PhoneNumber_change.
                NextPhonenumber.SetImeActionLabel("Procced", ImeAction.Done);
                NextPhonenumber.ImeOptions = ImeAction.Done;
                NextPhonenumber.SetCursorVisible(true);

                // The checkbox row is built only when SeatCount is greater than 1. With SeatCount
                // 1 the card ends at the next-of-kin phone; with 2 or more the "Apply To Other
                // Users" row is appended. Being a double, 1.5 would also pass.
                if (SeatCount > 1)
                {
                var LayOut12 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut12, Orientation.Horizontal, 1, -1, -2, new[] { 5, 15, 5, 5 }, new[] { 0, 0, 0, 0 }, Linecolor, 0));
                LayOut12.Id = 1212;
                LayOut12.Tag = "LayOut12";

                var LayOutCheck = new LinearLayout(Page);
                // LayOutCheck passes -2 where LayOutLabel passes -1, so within the horizontal row
                // the checkbox cell keeps its own width and the label cell takes the full width.
                LayOut12.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOutCheck, Orientation.Horizontal, 1, -2, -2, new[] { 0, 0, 0, 0 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOutCheck.Id = 121211;
                LayOutCheck.Tag = "LayOutL";

                var LayOutLabel = new LinearLayout(Page);
                LayOut12.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOutLabel, Orientation.Horizontal, 1, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOutLabel.Id = 121211;
                LayOutLabel.Tag = "LayOutR";
                var d75 = new GradientDrawable();
                d75.SetColor(Color.LightCyan);
                d75.SetStroke(4, Android.Graphics.Color.Black);
                d75.SetCornerRadius(6);
                // LayoutParams sizes are raw pixels, so the 50 by 50 box and its 10/5 margins do
                // not scale with screen density.
                var param = new LinearLayout.LayoutParams(50, 50);
                param.SetMargins(10, 5, 10, 5);
                var Checkbox = new CheckBox(Page);
                Checkbox.Checked = false;
                Checkbox.SetPadding(0, 0, 0, 0);
                Checkbox.LayoutParameters = param;
                // The drawable assigned on the next line replaces this white color. The box ends
                // up with a light cyan fill, a 4-px black border and 6-px corners.
                Checkbox.SetBackgroundColor(Android.Graphics.Color.White);
                Checkbox.Background = d75;
                // The handler is attached after Checked is set to false, so the initial state
                // raises no event, and Page.isCheckBox_Event receives only later changes.
                Checkbox.CheckedChange += Page.isCheckBox_Event;
                LayOutCheck.AddView(Checkbox);
                Checkbox.FocusChange += Page.GetFoucus;
                // The label uses text size 15, against 18 for the headings, and sits in the
                // full-width cell beside the checkbox.
                LayOutLabel.AddView(
                    new DisplayCreator(Page).SetSubStandardTextView(new TextView(Page), 1288811, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 5, 10, 5, 10 }, Android.Graphics.Color.Black, 15, Android.Graphics.Color.Transparent, 0, "Apply To Other Users", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
                }

                // The card is not attached to any parent at this point.
                return LayOut;
            }
            catch (Exception)
            {
                // Any exception while building drops the partly built views, triggers the page's
                // back handling and returns null. A caller must check for null before adding the
                // result to a parent.
                Page.OnBackPressed();
                return null;
            }
        }
        //SetOtherPassenger
        public LinearLayout SetOtherPassenger(Passengers Page, double SeatNumber, int IdCount, int TxtSize)
        {
            // Builds the card for a further adult. The third parameter is IdCount here but TxtSize
            // in SetMainPassenger, and both are ints, so swapped arguments still compile. IdCount
            // is added to every base Id and appended to every Tag: with IdCount 2 the root is Id
            // 100001 and Tag "ChildMainFrame2", and the phone input is Id 33333113 and Tag
            // "Phonenumber2". Unlike the main card, its inputs get no FocusChange handlers, no
            // ShowSoftInputOnFocus and no NoSuggestions input type, and there is no checkbox row.
            try
            {
                var d = new GradientDrawable();
                d.SetColor(Color.White);
                d.SetStroke(3, Android.Graphics.Color.White);
                d.SetCornerRadius(1);
                var LayOut = new LinearLayout(Page);
                new ViewCreator(Page).CreateStandardLinearLayout(LayOut, Orientation.Vertical, 105, -1, -2, new[] { 10, 20, 10, 0 }, new[] { 0, 10, 0, 10 }, Android.Graphics.Color.White, 0);
                // The root follows the same base-plus-IdCount rule as its children. The Tag prefix
                // "ChildMainFrame" separates an adult card from a child card, which uses
                // "ChildrenMainFrame".
                LayOut.Id = 99999 + IdCount;
                LayOut.Tag = "ChildMainFrame" + IdCount;
                LayOut.Background = d;
                LayOut.Click += Page.OnHideKeyBoard;
                LayOut.FocusChange += Page.OnHideKeyBoard;
                LayOut.Touch += Page.OnHideKeyBoard;
                var LayOut1 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut1, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOut1.Id = 11111 + IdCount;
                LayOut1.Tag = "LayOut1" + IdCount;
                var Blankspace = new TextView(Page);
                // The heading text is the same as on the main card, but it has a transparent
                // background instead of Linecolor. The seat number is again copied into the Tag.
                LayOut1.AddView(new DisplayCreator(Page).SetSubStandardTextView(Blankspace, 111111 + IdCount, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 10, 6, 10, 6 }, Android.Graphics.Color.Black, 18, Android.Graphics.Color.Transparent, 0, "Passenger Details - Seat (" + SeatNumber + ")", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
                Blankspace.Tag = SeatNumber.ToString();

                var LayOut2 = new LinearLayout(Page);
                // An empty LightGray row; LayOut7 and LayOut9 below repeat it between sections.
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut2, Orientation.Horizontal, 1, -1, -2, new[] { 5, 18, 5, 5 }, new[] { 0, 1, 0, 1 }, Android.Graphics.Color.LightGray, 0));
                LayOut2.Id = 22222 + IdCount;
                LayOut2.Tag = "LayOut2" + IdCount;
                // A shared background for every input in this card, built fresh for each call, so
                // cards do not share the drawable instance.
                var d0 = new GradientDrawable();
                d0.SetColor(Color.LightGray);
                d0.SetStroke(4, Android.Graphics.Color.LightGray);
                d0.SetCornerRadius(6);
                d0.SetShape(ShapeType.Rectangle);

                var LayOut3 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut3, Orientation.Horizontal, 1, -1, -2, new[] { 5, 15, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOut3.Id = 33333 + IdCount;
                LayOut3.Tag = "LayOut3" + IdCount;
                var Phonenumber = new EditText(Page);
                // The row Tags here are generic numbered names such as "LayOut3" plus IdCount. The
                // input Tags reuse the main card's field names, for example "Phonenumber2".
                LayOut3.AddView(new InputTextCreator(Page).SetInputText(Phonenumber, 5, new[] { -1, -2 }, new[] { 5, 0, 5, 0 }, "", TextAlignment.TextStart, Android.Graphics.Color.Gray, TxtSize, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, true, Android.Graphics.Color.Transparent, TxtSize, "Phone number", Android.Graphics.Color.Gray, 1, TxtSize, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                Phonenumber.Background = d0;
                Phonenumber.InputType = Android.Text.InputTypes.ClassNumber;
                // Typing and the action key go to PhoneNumber_change, as on the main card. There
                // is no focus validation or After_change handler on this field.
                Phonenumber.TextChanged += Page.PhoneNumber_change;
                Phonenumber.EditorAction += Page.PhoneNumber_change;
                Phonenumber.Id = 33333111 + IdCount;
                Phonenumber.Tag = "Phonenumber" + IdCount;
                Phonenumber.SetCursorVisible(true);
                Phonenumber.FocusableInTouchMode = true;
                Phonenumber.SetCursorVisible(true);

                var LayOut4 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut4, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOut4.Id = 44444 + IdCount;
                LayOut4.Tag = "LayOut4" + IdCount;
                var Fullname = new EditText(Page);
                LayOut4.AddView(new InputTextCreator(Page).SetInputText(Fullname, 5, new[] { -1, -2 }, new[] { 5, 0, 5, 0 }, "", TextAlignment.TextStart, Android.Graphics.Color.Gray, TxtSize, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, true, Android.Graphics.Color.Transparent, TxtSize, "Fullname", Android.Graphics.Color.Gray, 1, TxtSize, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                Fullname.Background = d0;
                Fullname.Id = 44444111 + IdCount;
                Fullname.Tag = "Fullname" + IdCount;
                Fullname.SetCursorVisible(true);
                Fullname.FocusableInTouchMode = true;
                Fullname.SetCursorVisible(true);

                var LayOut5 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut5, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOut5.Id = 55555 + IdCount;
                LayOut5.Tag = "LayOut5" + IdCount;
                var Gender = new EditText(Page);
                // As on the main card, Gender passes false in eleventh position and opens through
                // Click to Page.Gender_Event. It has no focus handler.
                LayOut5.AddView(new InputTextCreator(Page).SetInputText(Gender, 5, new[] { -1, -2 }, new[] { 5, 0, 5, 0 }, "", TextAlignment.TextStart, Android.Graphics.Color.Gray, TxtSize, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, false, Android.Graphics.Color.Transparent, TxtSize, "Gender", Android.Graphics.Color.Gray, 1, TxtSize, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                Gender.Background = d0;
                Gender.Click += Page.Gender_Event;
                Gender.Id = 55555111 + IdCount;
                Gender.Tag = "Gender" + IdCount;
                Gender.SetCursorVisible(true);

                var LayOut6 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut6, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOut6.Id = 66666 + IdCount;
                LayOut6.Tag = "LayOut6" + IdCount;
                var EmailAddress = new EditText(Page);
                LayOut6.AddView(new InputTextCreator(Page).SetInputText(EmailAddress, 5, new[] { -1, -2 }, new[] { 5, 0, 5, 0 }, "", TextAlignment.TextStart, Android.Graphics.Color.Gray, TxtSize, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, true, Android.Graphics.Color.Transparent, TxtSize, "Email Address", Android.Graphics.Color.Gray, 1, TxtSize, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                EmailAddress.Background = d0;
                EmailAddress.Id = 66666111 + IdCount;
                EmailAddress.Tag = "EmailAddress" + IdCount;
                EmailAddress.SetCursorVisible(true);
                EmailAddress.FocusableInTouchMode = true;

                var LayOut7 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut7, Orientation.Horizontal, 1, -1, -2, new[] { 5, 13, 5, 5 }, new[] { 0, 1, 0, 1 }, Android.Graphics.Color.LightGray, 0));
                LayOut7.Id = 77777 + IdCount;
                LayOut7.Tag = "LayOut7" + IdCount;

                var LayOut8 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut8, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOut8.Id = 88888 + IdCount;
                LayOut8.Tag = "LayOut8" + IdCount;
                // The Next-of-Kin heading gets a transparent row here, where the main card used
                // Linecolor, and its text view Id is 8888811 plus IdCount.
                LayOut8.AddView(new DisplayCreator(Page).SetSubStandardTextView(new TextView(Page), 8888811 + IdCount, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 10, 6, 10, 6 }, Android.Graphics.Color.Black, 18, Android.Graphics.Color.Transparent, 0, "Next-of-Kin", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));

                var LayOut9 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut9, Orientation.Horizontal, 1, -1, -2, new[] { 5, 10, 5, 5 }, new[] { 0, 1, 0, 1 }, Android.Graphics.Color.LightGray, 0));
                LayOut9.Id = 99999 + IdCount;
                LayOut9.Tag = "LayOut9" + IdCount;

                var LayOut10 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut10, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOut10.Id = 1010 + IdCount;
                LayOut10.Tag = "LayOut10" + IdCount;
                var Fullname1 = new EditText(Page);
                LayOut10.AddView(new InputTextCreator(Page).SetInputText(Fullname1, 5, new[] { -1, -2 }, new[] { 5, 0, 5, 0 }, "", TextAlignment.TextStart, Android.Graphics.Color.Gray, TxtSize, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, true, Android.Graphics.Color.Transparent, TxtSize, "Fullname", Android.Graphics.Color.Gray, 1, TxtSize, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                Fullname1.Background = d0;
                Fullname1.Id = 101011 + IdCount;
                // The Tag matches the main card's next-of-kin name Tag plus the suffix, for
                // example "NextFullname2". It is this Tag, not the local variable name, that
                // identifies the field in the view tree.
                Fullname1.Tag = "NextFullname" + IdCount;
                Fullname1.SetCursorVisible(true);
                Fullname1.FocusableInTouchMode = true;

                var LayOut11 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut11, Orientation.Horizontal, 1, -1, -2, new[] { 5, 15, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOut11.Id = 1111 + IdCount;
                LayOut11.Tag = "LayOut11" + IdCount;
                var Phonenumber1 = new EditText(Page);
                LayOut11.AddView(new InputTextCreator(Page).SetInputText(Phonenumber1, 5, new[] { -1, -2 }, new[] { 5, 0, 5, 0 }, "", TextAlignment.TextStart, Android.Graphics.Color.Gray, TxtSize, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, true, Android.Graphics.Color.Transparent, TxtSize, "Phone number", Android.Graphics.Color.Gray, 1, TxtSize, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                Phonenumber1.Background = d0;
                Phonenumber1.InputType = Android.Text.InputTypes.ClassNumber;
                Phonenumber1.TextChanged += Page.PhoneNumber_change;
                Phonenumber1.EditorAction += Page.PhoneNumber_change;
                Phonenumber1.Id = 333111 + IdCount;
                // Tagged like the main card's next-of-kin phone, for example "NextPhonenumber2",
                // with Id 333111 plus IdCount.
                Phonenumber1.Tag = "NextPhonenumber" + IdCount;
                Phonenumber1.SetCursorVisible(true);
                Phonenumber1.FocusableInTouchMode = true;
                Phonenumber1.SetImeActionLabel("Procced", ImeAction.Done);
                Phonenumber1.ImeOptions = ImeAction.Done;
                // This field's action key is bound to two handlers, PhoneNumber_change and
                // Page.onEditAction. Only this builder attaches onEditAction.
                Phonenumber1.EditorAction += Page.onEditAction;

                return LayOut;
            }
            catch (Exception)
            {
                // On failure the page goes back and null is returned, as in SetMainPassenger.
                Page.OnBackPressed();
                return null;
            }
        }
        //SetChildPassenger
        public LinearLayout SetChildPassenger(Passengers Page, double SeatNumber, int IdCount, int TxtSize)
        {
            // Builds a shorter card for a child: a "Child Details - Seat (n)" heading, then full
            // name, gender and age inputs, with no phone, email or next-of-kin section. Ids use
            // the same base-plus-IdCount scheme and several of the same offsets as
            // SetOtherPassenger, so a child card and an adult card with the same IdCount differ
            // only by their Tag prefixes. For example, IdCount 4 gives the age input Id 333115 and
            // Tag "NextAge4".
            try
            {
                var d = new GradientDrawable();
                d.SetColor(Color.White);
                d.SetStroke(3, Android.Graphics.Color.White);
                d.SetCornerRadius(1);
                var LayOut = new LinearLayout(Page);
                // The last value of the first array is 20 here, where both adult builders pass 0.
                new ViewCreator(Page).CreateStandardLinearLayout(LayOut, Orientation.Vertical, 105, -1, -2, new[] { 10, 20, 10, 20 }, new[] { 0, 10, 0, 10 }, Android.Graphics.Color.White, 0);
                LayOut.Id = 99999 + IdCount;
                // With IdCount 1 this Tag is "ChildrenMainFrame1", against "ChildMainFrame1" for
                // an adult card with the same count.
                LayOut.Tag = "ChildrenMainFrame" + IdCount;
                LayOut.Background = d;
                LayOut.Click += Page.OnHideKeyBoard;
                LayOut.FocusChange += Page.OnHideKeyBoard;
                LayOut.Touch += Page.OnHideKeyBoard;
                var LayOut1 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut1, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOut1.Id = 11111 + IdCount;
                LayOut1.Tag = "ChildChildrenLayOut1" + IdCount;
                var Blankspace = new TextView(Page);
                LayOut1.AddView(new DisplayCreator(Page).SetSubStandardTextView(Blankspace, 111111 + IdCount, -1, -2, new[] { 0, 0, 0, 0 }, new[] { 10, 6, 10, 6 }, Android.Graphics.Color.Black, 18, Android.Graphics.Color.Transparent, 0, "Child Details - Seat (" + SeatNumber + ")", TextAlignment.Center, PaintFlags.LinearText, GravityFlags.Left));
                Blankspace.Tag = SeatNumber.ToString();

                var LayOut2 = new LinearLayout(Page);
                // The only empty LightGray row in a child card, placed under the heading.
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut2, Orientation.Horizontal, 1, -1, -2, new[] { 5, 18, 5, 5 }, new[] { 0, 1, 0, 1 }, Android.Graphics.Color.LightGray, 0));
                LayOut2.Id = 22222 + IdCount;
                LayOut2.Tag = "ChildChildrenLayOut2" + IdCount;
                var d0 = new GradientDrawable();
                d0.SetColor(Color.LightGray);
                d0.SetStroke(4, Android.Graphics.Color.LightGray);
                d0.SetCornerRadius(6);
                d0.SetShape(ShapeType.Rectangle);

                // The Ids jump from the 22222 row to 44444, because no phone row is built for a
                // child.
                var LayOut4 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut4, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOut4.Id = 44444 + IdCount;
                LayOut4.Tag = "ChildLayOut4" + IdCount;
                var Fullname = new EditText(Page);
                LayOut4.AddView(new InputTextCreator(Page).SetInputText(Fullname, 5, new[] { -1, -2 }, new[] { 5, 0, 5, 0 }, "", TextAlignment.TextStart, Android.Graphics.Color.Gray, TxtSize, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, true, Android.Graphics.Color.Transparent, TxtSize, "Fullname", Android.Graphics.Color.Gray, 1, TxtSize, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                Fullname.Background = d0;
                Fullname.Id = 44444111 + IdCount;
                // The "Child" prefix keeps this Tag apart from an adult card's "Fullname" plus the
                // same count.
                Fullname.Tag = "ChildFullname" + IdCount;
                Fullname.SetCursorVisible(true);
                Fullname.FocusableInTouchMode = true;
                Fullname.SetCursorVisible(true);

                var LayOut5 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut5, Orientation.Horizontal, 1, -1, -2, new[] { 5, 5, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOut5.Id = 55555 + IdCount;
                LayOut5.Tag = "ChildLayOut5" + IdCount;
                var Gender = new EditText(Page);
                LayOut5.AddView(new InputTextCreator(Page).SetInputText(Gender, 5, new[] { -1, -2 }, new[] { 5, 0, 5, 0 }, "", TextAlignment.TextStart, Android.Graphics.Color.Gray, TxtSize, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, false, Android.Graphics.Color.Transparent, TxtSize, "Gender", Android.Graphics.Color.Gray, 1, TxtSize, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                Gender.Background = d0;
                // Gender works as on the adult cards, through Click to Page.Gender_Event, and is
                // tagged "ChildGender" plus IdCount.
                Gender.Click += Page.Gender_Event;
                Gender.Id = 55555111 + IdCount;
                Gender.Tag = "ChildGender" + IdCount;
                Gender.SetCursorVisible(true);

                var LayOut11 = new LinearLayout(Page);
                LayOut.AddView(new ViewCreator(Page).CreateStandardLinearLayout(LayOut11, Orientation.Horizontal, 1, -1, -2, new[] { 5, 15, 5, 5 }, new[] { 0, 0, 0, 0 }, Android.Graphics.Color.Transparent, 0));
                LayOut11.Id = 1111 + IdCount;
                LayOut11.Tag = "ChildLayOut11" + IdCount;
                var NextAge = new EditText(Page);
                LayOut11.AddView(new InputTextCreator(Page).SetInputText(NextAge, 5, new[] { -1, -2 }, new[] { 5, 0, 5, 0 }, "", TextAlignment.TextStart, Android.Graphics.Color.Gray, TxtSize, new[] { 10, 10, 10, 10 }, new[] { -1, -2 }, true, Android.Graphics.Color.Transparent, TxtSize, "Age", Android.Graphics.Color.Gray, 1, TxtSize, Android.Graphics.Color.Transparent, Android.Graphics.TypefaceStyle.Normal, Android.Graphics.Color.Transparent, Android.Graphics.Color.Transparent));
                NextAge.Background = d0;
                // The age field accepts digits only and shows the custom Done label on its action
                // key. No text or editor handlers are attached, so the value entered is not read
                // in this file.
                NextAge.InputType = Android.Text.InputTypes.ClassNumber;
                NextAge.Id = 333111 + IdCount;
                NextAge.Tag = "NextAge" + IdCount;
                NextAge.SetCursorVisible(true);
                NextAge.SetImeActionLabel("Procced", ImeAction.Done);
                NextAge.ImeOptions = ImeAction.Done;
                // Click on the age field goes to Page.onChildAge. This is the only input in the
                // child card with a handler besides Gender.
                NextAge.Click += Page.onChildAge;

                // The returned child card has no FocusChange handlers on its inputs, unlike the
                // main card.
                return LayOut;
            }
            catch (Exception)
            {
                // On failure the page goes back and null is returned, as in the other two
                // builders.
                Page.OnBackPressed();
                return null;
            }
        }
    }
}
