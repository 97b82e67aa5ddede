// Stand-in for the Android host (Android Support library v4): Android.Support.V4.View — ViewPager and
// its PagerAdapter, GravityCompat.
using Android.Content;
using Android.Views;

namespace Android.Support.V4.View
{
    public static class GravityCompat
    {
        public const int Start = 8388611;
    }

    /// <summary>Supplies the pages of a ViewPager.</summary>
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }
        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);

        public abstract Java.Lang.Object InstantiateItem(ViewGroup container, int position);
        public abstract void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object);
    }

    /// <summary>Shows one page of its adapter at a time; the current page is kept as a child.</summary>
    public class ViewPager : ViewGroup
    {
        private PagerAdapter adapter;
        private Java.Lang.Object currentPage;

        public ViewPager(Context context) : base(context) { }

        public int CurrentItem { get; private set; }

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                DestroyCurrent();
                adapter = value;
                CurrentItem = 0;
                ShowCurrent();
            }
        }

        /// <summary>
        /// smoothScroll is ignored: the page changes at once, where Android's ViewPager scrolls to
        /// it when true.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count == 0) { CurrentItem = item; return; }
            item = System.Math.Max(0, System.Math.Min(item, adapter.Count - 1));
            if (item == CurrentItem && currentPage != null) return;
            DestroyCurrent();
            CurrentItem = item;
            ShowCurrent();
        }

        /// <summary>
        /// Only the current page is built; Android's ViewPager also keeps the pages on each side of
        /// it (one each by default).
        /// </summary>
        private void ShowCurrent()
        {
            if (adapter != null && CurrentItem < adapter.Count) currentPage = adapter.InstantiateItem(this, CurrentItem);
        }

        private void DestroyCurrent()
        {
            if (adapter != null && currentPage != null) adapter.DestroyItem(this, CurrentItem, currentPage);
            currentPage = null;
        }
    }
}
