// Stand-in for the Android host (Mono.Android): Android.Widget — layouts, text views, buttons, images,
// lists, pickers, popup menus and toasts, with only the members the app calls.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }

    public enum ToastLength { Short = 0, Long = 1 }

    public enum ChoiceMode { None = 0, Single = 1 }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
    }

    public class AbsoluteLayout : ViewGroup
    {
        public AbsoluteLayout(Context context) : base(context) { }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
    }

    public class GridLayout : ViewGroup
    {
        public GridLayout(Context context) : base(context) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams() : base(WrapContent, WrapContent) { }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public const int Vertical = 1;

        public LinearLayout(Context context) : base(context) { }

        /// <summary>The style attribute is kept; styles are not applied.</summary>
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context) { DefStyleAttr = defStyleAttr; }

        public int DefStyleAttr { get; }
        public Orientation Orientation { get; set; } = Orientation.Horizontal;
        public bool BaselineAligned { get; set; } = true;
        public GravityFlags Gravity { get; private set; } = GravityFlags.Start | GravityFlags.Top;

        public void SetGravity(GravityFlags gravity) { Gravity = gravity; }

        protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams() =>
            Orientation == Orientation.Horizontal
                ? new LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
                : new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

        internal override ViewGroup.LayoutParams GenerateLayoutParams(int width, int height, float weight, GravityFlags? gravity)
        {
            var layoutParams = new LayoutParams(width, height, weight);
            if (gravity != null) layoutParams.Gravity = gravity.Value;
            return layoutParams;
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }

            public GravityFlags Gravity { get; set; } = (GravityFlags)(-1);
            public float Weight { get; set; }
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
    }

    public class TextView : View
    {
        private string text = "";

        public TextView(Context context) : base(context) { }

        /// <summary>Never null (as on Android, where an unset text reads as ""). Setting it raises TextChanged and AfterTextChanged.</summary>
        public string Text
        {
            get => text;
            set
            {
                var old = text;
                text = value ?? "";
                TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, old.Length, text.Length));
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(text));
            }
        }

        public string Hint { get; set; }
        public GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;
        public ImeAction ImeOptions { get; set; }
        public InputTypes InputType { get; set; } = InputTypes.ClassText;
        public IMovementMethod MovementMethod { get; set; }
        public PaintFlags PaintFlags { get; set; }
        public string PrivateImeOptions { get; set; }
        public bool ShowSoftInputOnFocus { get; set; } = true;
        public float TextSize { get; set; } = 14;
        public ITransformationMethod TransformationMethod { get; set; }
        public BufferType TextBufferType { get; private set; } = BufferType.Normal;
        public bool CursorVisible { get; private set; } = true;
        public int Ems { get; private set; }
        public int MaxLines { get; private set; } = int.MaxValue;
        public Color CurrentTextColor { get; private set; } = Color.Black;
        public Color CurrentHintTextColor { get; private set; } = Color.Gray;
        public string ImeActionLabel { get; private set; }
        public ImeAction ImeActionId { get; private set; }
        public int TextAppearanceResource { get; private set; }
        public ComplexUnitType TextSizeUnit { get; private set; } = ComplexUnitType.Sp;
        public Typeface Typeface { get; private set; }
        public TypefaceStyle TypefaceStyle { get; private set; }
        public float ShadowRadius { get; private set; }
        public float ShadowDx { get; private set; }
        public float ShadowDy { get; private set; }
        public Color ShadowColor { get; private set; }

        /// <summary>The text as a person sees it: through the TransformationMethod (password dots) if one is set.</summary>
        public string DisplayedText => TransformationMethod?.GetTransformation(Text) ?? Text;

        /// <summary>
        /// Types text as a person with the keyboard would: the view takes the focus (FocusChange), its text is
        /// cleared, then the characters go in one at a time (TextChanged and AfterTextChanged for each).
        /// </summary>
        public void TypeText(string text)
        {
            TakeFocus();
            if (Text.Length > 0) Text = "";
            // Each character goes through the Text setter, so TextChanged reports the whole text
            // replaced (start 0, before the old length) rather than one character inserted at the
            // end, as typing on Android reports.
            foreach (var c in text ?? "") Text += c;
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>Raises EditorAction (the keyboard's action key); returns whether a handler marked it handled.</summary>
        public bool PerformEditorAction(ImeAction actionId, KeyEvent keyEvent = null)
        {
            var handler = EditorAction;
            if (handler == null) return false;
            var args = new EditorActionEventArgs(true, actionId, keyEvent);
            handler(this, args);
            return args.Handled;
        }

        /// <summary>The drawable resource ids shown left, top, right and bottom of the text (0 for none).</summary>
        public int[] CompoundDrawableResources { get; private set; } = new int[4];

        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom)
        {
            CompoundDrawableResources = new[] { left, top, right, bottom };
        }

        public void SetText(string text, BufferType type) { TextBufferType = type; Text = text; }
        public void SetCursorVisible(bool visible) { CursorVisible = visible; }
        public void SetEms(int ems) { Ems = ems; }
        public void SetMaxLines(int maxLines) { MaxLines = maxLines; }
        public void SetTextColor(Color color) { CurrentTextColor = color; }
        public void SetHintTextColor(Color color) { CurrentHintTextColor = color; }
        public void SetImeActionLabel(string label, ImeAction actionId) { ImeActionLabel = label; ImeActionId = actionId; }
        /// <summary>
        /// Only the id is kept; Android also applies the style's color, size and typeface to the
        /// text.
        /// </summary>
        public void SetTextAppearance(Context context, int resId) { TextAppearanceResource = resId; }
        /// <summary>
        /// TextSize keeps the number in the unit given; Android's TextSize reads back in pixels,
        /// converted from that unit.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) { TextSizeUnit = unit; TextSize = size; }
        public void SetTypeface(Typeface tf, TypefaceStyle style) { Typeface = tf; TypefaceStyle = style; }

        public void SetShadowLayer(float radius, float dx, float dy, Color color)
        {
            ShadowRadius = radius; ShadowDx = dx; ShadowDy = dy; ShadowColor = color;
        }

        public enum BufferType { Normal = 0 }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Focusable = true; FocusableInTouchMode = true; Clickable = true; }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Focusable = true; Clickable = true; }
    }

    public class CompoundButton : Button
    {
        private bool isChecked;

        public CompoundButton(Context context) : base(context) { }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>A click toggles the check, then goes to the Click handlers.</summary>
        public override bool PerformClick()
        {
            Checked = !Checked;
            return base.PerformClick();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        /// <summary>The resource id last shown (0 when a bitmap was set instead).</summary>
        public int ImageResource { get; private set; }
        public Bitmap ImageBitmap { get; private set; }

        public void SetImageResource(int resId) { ImageResource = resId; ImageBitmap = null; }
        public void SetImageBitmap(Bitmap bm) { ImageBitmap = bm; ImageResource = 0; }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Focusable = true; Clickable = true; }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
    }

    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context) : base(context)
        {
            var today = DateTime.Today;
            Year = today.Year; Month = today.Month - 1; DayOfMonth = today.Day;
        }

        public int Year { get; private set; }
        /// <summary>0-based, as on Android.</summary>
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }
        /// <summary>Milliseconds since the epoch.</summary>
        public long MinDate { get; set; }
        public long MaxDate { get; set; }

        /// <summary>
        /// The date is stored as given: it is not clamped to MinDate and MaxDate and no
        /// date-changed listener is called, where Android's DatePicker does both.
        /// </summary>
        public void UpdateDate(int year, int month, int dayOfMonth) { Year = year; Month = month; DayOfMonth = dayOfMonth; }

        public interface IOnDateChangedListener
        {
            void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth);
        }
    }

    public interface IListAdapter
    {
        int Count { get; }
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }

        public int SelectedItemPosition { get; private set; } = -1;

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public virtual void SetSelection(int position)
        {
            SelectedItemPosition = position;
            // ItemSelected is raised at once, with no view and the position as the id; Android
            // raises it after layout, with the row's view and the adapter's item id, and not when
            // the position is unchanged.
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, position, position));
        }

        /// <summary>Raises ItemClick for a row; returns whether a handler was attached.</summary>
        public bool PerformItemClick(View view, int position, long id)
        {
            var handler = ItemClick;
            if (handler == null) return false;
            handler(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public class AbsListView : AdapterView
    {
        private readonly HashSet<int> checkedPositions = new HashSet<int>();

        public AbsListView(Context context) : base(context) { }

        public bool FastScrollEnabled { get; set; }
        public ChoiceMode ChoiceMode { get; set; }

        public bool IsItemChecked(int position) => checkedPositions.Contains(position);

        public void SetItemChecked(int position, bool value)
        {
            // Positions are recorded in any choice mode, None included, where Android's
            // setItemChecked does nothing in that mode.
            if (!value) { checkedPositions.Remove(position); return; }
            if (ChoiceMode == ChoiceMode.Single) checkedPositions.Clear();
            checkedPositions.Add(position);
        }
    }

    /// <summary>A list whose rows, its children, come from its adapter's GetView (row i is GetChildAt(i)).</summary>
    public class ListView : AbsListView
    {
        private IListAdapter adapter;

        public ListView(Context context) : base(context) { }

        /// <summary>Setting the adapter builds the rows.</summary>
        public IListAdapter Adapter
        {
            get => adapter;
            set { adapter = value; RefreshRows(); }
        }

        /// <summary>Builds the rows again through Adapter.GetView(i, null, this), as a layout pass does.</summary>
        public void RefreshRows()
        {
            RemoveAllViews();
            // Every row is built, each with a null convertView; Android builds only the rows on
            // screen and passes recycled rows back in.
            for (var i = 0; adapter != null && i < adapter.Count; i++)
                AddView(adapter.GetView(i, null, this) ?? throw new InvalidOperationException("The adapter returned no view for row " + i + "."));
        }

        /// <summary>A tap on row N: raises ItemClick with the row, N and the adapter's item id; false if there is no such row.</summary>
        public bool PickRow(int position)
        {
            var row = GetChildAt(position);
            if (row == null) return false;
            if (ChoiceMode == ChoiceMode.Single) SetItemChecked(position, true);
            PerformItemClick(row, position, adapter.GetItemId(position));
            return true;
        }

        internal override bool OnChildTapped(View child) => PickRow(IndexOfChild(child));

        public int DividerHeight { get; set; } = 1;
        public bool FooterDividersEnabled { get; private set; } = true;

        public void SetFooterDividersEnabled(bool footerDividersEnabled) { FooterDividersEnabled = footerDividersEnabled; }
    }

    /// <summary>A menu shown over its anchor; while shown it is <see cref="Open"/>, the one the host chooses from.</summary>
    public class PopupMenu : Java.Lang.Object
    {
        private readonly List<IMenuItem> items = new List<IMenuItem>();

        public PopupMenu(Context context, View anchor) { Context = context; Anchor = anchor; }

        public Context Context { get; }
        public View Anchor { get; }
        /// <summary>The items read from the menu XML given to Inflate, in order.</summary>
        public IList<IMenuItem> Items => items;
        public bool Showing => Open == this;

        /// <summary>The popup menu on screen, or null.</summary>
        public static PopupMenu Open { get; private set; }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        /// <summary>Adds the items of a menu resource, or of a layout resource whose root is &lt;menu&gt;.</summary>
        public void Inflate(int menuRes)
        {
            // Only each item's title is kept; ids, icons and groups are dropped, and the items of
            // a submenu join this list flat instead of forming a submenu.
            foreach (var title in LayoutInflater.MenuTitles(Context, menuRes)) items.Add(new MenuItem(title));
        }

        /// <summary>
        /// Android can show several popup menus at once; here showing one replaces any other as
        /// Open without dismissing it.
        /// </summary>
        public void Show() { Open = this; }

        public void Dismiss() { if (Open == this) Open = null; }

        /// <summary>Chooses the item with that title (see PerformMenuItemClick); false if there is none.</summary>
        public bool Choose(string title)
        {
            var item = items.Find(i => i.TitleFormatted.ToString() == title);
            if (item == null) return false;
            PerformMenuItemClick(item);
            return true;
        }

        /// <summary>Chooses an item: the menu closes and MenuItemClick is raised.</summary>
        public bool PerformMenuItemClick(IMenuItem item)
        {
            Dismiss();
            var args = new MenuItemClickEventArgs(true, item);
            MenuItemClick?.Invoke(this, args);
            return args.Handled;
        }

        private sealed class MenuItem : Java.Lang.Object, IMenuItem
        {
            public MenuItem(string title) { TitleFormatted = new Java.Lang.String(title); }
            public Java.Lang.ICharSequence TitleFormatted { get; }
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item) { Handled = handled; Item = item; }
            public bool Handled { get; set; }
            public IMenuItem Item { get; }
        }
    }

    public class Toast : Java.Lang.Object
    {
        public Toast(Context context) { Context = context; }

        public Context Context { get; }
        public ToastLength Duration { get; set; }
        public View View { get; set; }
        public string Text { get; private set; }
        public GravityFlags Gravity { get; private set; }
        public int XOffset { get; private set; }
        public int YOffset { get; private set; }
        public bool Cancelled { get; private set; }

        private static readonly List<string> shown = new List<string>();

        public static Toast MakeText(Context context, string text, ToastLength duration) =>
            new Toast(context) { Text = text, Duration = duration };

        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { Gravity = gravity; XOffset = xOffset; YOffset = yOffset; }

        /// <summary>Shows the toast: its text (for a custom view, the texts of its TextViews) joins the record.</summary>
        public void Show()
        {
            Cancelled = false;
            var text = View == null ? Text : string.Join(" ", Texts(View));
            lock (shown) shown.Add(text);
        }

        /// <summary>The texts of the toasts shown since the last call.</summary>
        public static IList<string> TakeShown()
        {
            lock (shown)
            {
                var taken = shown.ToArray();
                shown.Clear();
                return taken;
            }
        }

        private static IEnumerable<string> Texts(View view)
        {
            if (view.Visibility != ViewStates.Visible) yield break;
            if (view is TextView textView && textView.Text.Length > 0) yield return textView.Text;
            if (view is ViewGroup group)
                for (var i = 0; i < group.ChildCount; i++)
                    foreach (var text in Texts(group.GetChildAt(i))) yield return text;
        }

        public void Cancel() { Cancelled = true; }
    }
}
