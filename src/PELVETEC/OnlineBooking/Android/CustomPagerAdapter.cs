using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Validating.Droid;

namespace PELVETEC.OnlineBooking.Android
{
    /// <summary>
    /// Pages of the advert slider: one ImageView per downloaded image, decoded from its bytes when
    /// the page is created and removed from the pager when the page is dropped. Pager, the
    /// ViewPager the pages belong to, is not kept: it comes back as the container of each call.
    /// </summary>
    public class CustomPagerAdapter : PagerAdapter
    {
        readonly Context _context;
        readonly Activity _activity;
        readonly List<byte[]> Images;

        public CustomPagerAdapter(Context context, Activity activity, List<byte[]> Images, ViewPager Pager)
        {
            _context = context;
            _activity = activity;
            this.Images = Images;
        }

        public override int Count
        {
            get { return Images.Count; }
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object)
        {
            return view == @object;
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            ImageView Image = new ImageView(_context);
            new MapOutBitmapImage(_activity).GetBitmap(Image, Images[position]);
            container.AddView(Image);
            return Image;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            container.RemoveView((View)@object);
        }
    }
}
