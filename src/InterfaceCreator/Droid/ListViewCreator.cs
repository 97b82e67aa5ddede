/*
 * Sets up an existing ListView with layout, choice mode and scrolling, and attaches a
 * ListViewAdapterCreator over the items passed to the constructor. It returns null if any step
 * throws. Margins and padding are converted by ClassicGlobalLayout.GlobalDirectMarginPx, while
 * width and height are used as given.
 */
using Android.Widget;
using Model.Droid;
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Content.Res;
using DeviceInterface.Droid;
using Android.Graphics;
using Validation.Droid;

namespace InterfaceCreator.Droid
{
    public class ListViewCreator
    {
        readonly Android.App.Activity _Activity;
        /// <summary>
        /// The list handed to every adapter this class creates, held by reference from the
        /// constructor.
        /// </summary>
        List<ItemPickModel> ITEMS { get; set; }
        int CustomView { get; set; }
        public ListViewCreator(Android.App.Activity Activity, List<ItemPickModel> items)
        {
            _Activity = Activity;
            ITEMS = items;
        }
        public ListView SetSubStandardTextView(object ListView, int Id, int viewWidth, int ViewHeight, int[] ViewMargins, int[] ViewPadding, Color TxtColor, int? TxtSize, 
            Color TxtBKColor, int? BackgroundImage, string Txt, TextAlignment TxtAlignment, PaintFlags TxtStrickOut, bool fastScrolling, Android.Widget.ChoiceMode ChoiceMode,
            int ItemChecked, bool IsItemChecked)
        {
            try
            {
                var iPadding = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, ViewPadding);
                var _ViewMargins = new ClassicGlobalLayout().GlobalDirectMarginPx(_Activity, ViewMargins);
                var _ListView = ListView as ListView;
                var LayoutParams = new LinearLayout.LayoutParams(viewWidth, ViewHeight);
                LayoutParams.SetMargins(_ViewMargins[0], _ViewMargins[1], _ViewMargins[2], _ViewMargins[3]);
                LayoutParams.Width = viewWidth;
                LayoutParams.Height = ViewHeight;
                _ListView.LayoutParameters = LayoutParams;
                _ListView.TextAlignment = TxtAlignment;
                _ListView.Id = Id;
                _ListView.SetFooterDividersEnabled(true);
                // A height of 0 hides the dividers; each row draws its own 1-pixel border in the
                // adapter.
                _ListView.DividerHeight=0;
                _ListView.SetScrollContainer(true);
                _ListView.AlwaysDrawnWithCacheEnabled = true;
                _ListView.ScrollBarStyle = ScrollbarStyles.OutsideOverlay;

                // The choice mode is set before the adapter is attached; the check after it.
                _ListView.ChoiceMode = ChoiceMode;
                _ListView.FastScrollEnabled = fastScrolling;
                _ListView.SetBackgroundColor(TxtBKColor);
                _ListView.SetPadding(iPadding[0], iPadding[1], iPadding[2], iPadding[3]);
                // A new adapter is attached on each call, with the screen width and height read
                // from two DeviceScreen instances.
                _ListView.Adapter = new ListViewAdapterCreator(_Activity, ITEMS, new int[] { new DeviceScreen(_Activity).FScreenWith, new DeviceScreen(_Activity).FScreenHeight });
                // Checks the row at index ItemChecked; 2 with true marks the third row. This has
                // an effect only in single or multiple choice mode.
                _ListView.SetItemChecked(ItemChecked, IsItemChecked);
                // Scrolls back to the first row.
                _ListView.SetSelection(0);

                // A nonzero resource id replaces the background colour set above.
                if (BackgroundImage != null && BackgroundImage != 0)
                {
                    _ListView.SetBackgroundResource(int.Parse(BackgroundImage.ToString()));
                }

                return _ListView;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
