/*
 * An adapter that shows a list of ItemPickModel in ListView rows built from Android's
 * SimpleListItemActivated2 layout. Position, count and item lookups read straight from the list
 * held by reference. GetView styles each row: Id in the first text view, Name in the second, on a
 * white background with a thin border.
 */
using Android.Widget;
using Model.Droid;
using System.Collections.Generic;
using Android.Views;
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Validation.Droid;

namespace InterfaceCreator.Droid
{
    public class ListViewAdapterCreator : BaseAdapter<ItemPickModel>
    {
        readonly Android.App.Activity _Activity;
        List<ItemPickModel> ITEMS { get; set; }
        int[] ScreenWidthAndHeight { get; set; }
        public ListViewAdapterCreator(Android.App.Activity Activity, List<ItemPickModel> items, int[] ScreenWidthAndHeight)
        {
            _Activity = Activity;
            ITEMS = items;
            this.ScreenWidthAndHeight = ScreenWidthAndHeight;
        }

        /// <summary>
        /// The id is the position, so an item's id changes when items before it are added or
        /// removed.
        /// </summary>
        public override long GetItemId(int position) { return position; }

        public override ItemPickModel this[int position] { get { return ITEMS[position]; } }

        /// <summary>
        /// Reads the live list, so items added to the passed list appear after
        /// NotifyDataSetChanged.
        /// </summary>
        public override int Count { get { return ITEMS.Count; } }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            try
            {
                var c = ITEMS[position];

                View row = convertView;
                // A fresh row is inflated on every call; the convertView assigned above is
                // replaced, so earlier rows are not reused.
                row = _Activity.LayoutInflater.Inflate(Android.Resource.Layout.SimpleListItemActivated2, null, true);

                row.FindViewById<TextView>(Android.Resource.Id.Text1).Text = c.Id;
                row.FindViewById<TextView>(Android.Resource.Id.Text1).Gravity = GravityFlags.Start;
                // A size of 0 px keeps the Id text from showing at a readable size, which leaves
                // Name as the visible line.
                row.FindViewById<TextView>(Android.Resource.Id.Text1).SetTextSize(Android.Util.ComplexUnitType.Px, 0);
                row.FindViewById<TextView>(Android.Resource.Id.Text1).SetTextColor(Color.White);
                row.FindViewById<TextView>(Android.Resource.Id.Text1).TextSize = 0;

                // Padding of 6 above and 9 below the name, converted the same way as the other
                // creators' margins.
                var paddingNormal = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, new int[] { 0, 6, 0, 9 });

                row.FindViewById<TextView>(Android.Resource.Id.Text2).Text = c.Name;
                row.FindViewById<TextView>(Android.Resource.Id.Text2).Gravity = GravityFlags.Start;
                row.FindViewById<TextView>(Android.Resource.Id.Text2).SetTextSize(Android.Util.ComplexUnitType.Px, 13);
                row.FindViewById<TextView>(Android.Resource.Id.Text2).SetTextColor(Color.Black);
                row.FindViewById<TextView>(Android.Resource.Id.Text2).SetPadding(paddingNormal[0], paddingNormal[1], paddingNormal[2], paddingNormal[3]);

                row.SetMinimumHeight(85);
                var shape = new GradientDrawable();
                shape.SetColor((int)Color.White);
                shape.SetStroke(1, Color.ParseColor("#efefef"));
                row.Background = shape;

                return row;
            }
            catch (Exception)
            {
                // On failure convertView is returned as given; it is null when ListView had no
                // recycled row.
                return convertView;
            }
        }
    }
}
