// Stand-in for the Android host (Mono.Android): Android.Views — the view tree (View, ViewGroup, layout
// parameters), Window/Display and the view enums, with only the members the app calls (LayoutInflater is in
// Android.Views.LayoutInflater.cs).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0, CenterHorizontal = 1, Left = 3, Right = 5, CenterVertical = 16, Center = 17,
        Top = 48, Bottom = 80, Start = 8388611
    }

    public enum TextAlignment { Inherit = 0, Gravity = 1, TextStart = 2, Center = 4 }

    public enum ScrollbarStyles { InsideOverlay = 0, OutsideOverlay = 33554432 }

    [Flags]
    public enum SoftInput { StateUnspecified = 0, StateVisible = 4, AdjustNothing = 48 }

    public enum WindowFeatures { NoTitle = 1 }

    [Flags]
    public enum WindowManagerFlags { Fullscreen = 1024 }

    public enum Keycode { Unknown = 0, Back = 4, Enter = 66 }

    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }

    /// <summary>A key press; the host sets its key code.</summary>
    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(Keycode keyCode) { KeyCode = keyCode; }
        public Keycode KeyCode { get; }
    }

    /// <summary>A touch; the host sets its action.</summary>
    public class MotionEvent : Java.Lang.Object
    {
        public MotionEvent(MotionEventActions action) { Action = action; }
        public MotionEventActions Action { get; }
    }

    /// <summary>Returned by View.Animate(); the app configures nothing on it, animations are inert.</summary>
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        internal ViewPropertyAnimator(View view) { View = view; }
        internal View View { get; }
    }

    public interface IMenuItem
    {
        Java.Lang.ICharSequence TitleFormatted { get; }
    }

    public class View : Java.Lang.Object
    {
        private Drawable background;

        public View(Context context) { Context = context; }

        public Context Context { get; }

        public const int NoId = -1;

        public int Id { get; set; } = NoId;
        public Java.Lang.Object Tag { get; set; }
        public string ContentDescription { get; set; }
        public ViewStates Visibility { get; set; } = ViewStates.Visible;
        public bool Enabled { get; set; } = true;
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public bool FitsSystemWindows { get; set; }
        public bool VerticalScrollBarEnabled { get; set; } = true;
        public ScrollbarStyles ScrollBarStyle { get; set; }
        public TextAlignment TextAlignment { get; set; } = TextAlignment.Gravity;
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public ViewGroup Parent { get; internal set; }

        /// <summary>The background drawable; setting it replaces a background given by resource id.</summary>
        public Drawable Background
        {
            get => background;
            set { background = value; BackgroundResource = 0; }
        }
        public Android.Views.Animations.Animation Animation { get; set; }

        /// <summary>The window token: present while the view is shown in a window (the host attaches it).</summary>
        public IBinder WindowToken { get; set; }

        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public int MinimumHeight { get; private set; }
        public int ScrollX { get; private set; }
        public int ScrollY { get; private set; }
        /// <summary>The bottom edge relative to the parent, in pixels, as the host lays the view out (0 before).</summary>
        public int Bottom { get; set; }
        public bool ScrollContainer { get; private set; }
        public GravityFlags ForegroundGravity { get; private set; }
        public bool HasFocus { get; private set; }

        /// <summary>Whether a tap on the view is its own (a click) rather than its parent's; a Click handler makes it so.</summary>
        public bool Clickable { get; set; }

        private EventHandler click;
        public event EventHandler Click
        {
            add { click += value; Clickable = true; }
            remove { click -= value; }
        }
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public event EventHandler<TouchEventArgs> Touch;

        public virtual bool PerformClick()
        {
            var handler = click;
            if (handler == null) return false;
            handler(this, EventArgs.Empty);
            return true;
        }

        /// <summary>Gives or takes the focus and raises FocusChange when it changes.</summary>
        public void PerformFocusChange(bool hasFocus)
        {
            if (HasFocus == hasFocus) return;
            HasFocus = hasFocus;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(hasFocus));
        }

        /// <summary>
        /// A finger tap on this view, delivered as Android does: from the view up through its parents, the first
        /// one that takes it. An enabled view with Touch handlers gets a Down then an Up event (a handled Down ends
        /// the tap, no click); a clickable view takes the tap: nothing when disabled, else it takes the focus if
        /// focusable in touch mode (EditText: FocusChange) and is clicked (PerformClick); a row of a list raises the
        /// list's ItemClick. Returns false when no view took the tap.
        /// </summary>
        public bool PerformTap()
        {
            for (var view = this; view != null; view = view.Parent)
            {
                if (view.Enabled && view.Touch != null)
                {
                    if (view.PerformTouch(new MotionEvent(MotionEventActions.Down)))
                    {
                        view.PerformTouch(new MotionEvent(MotionEventActions.Up));
                        return true;
                    }
                    if (view.Clickable && view.PerformTouch(new MotionEvent(MotionEventActions.Up))) return true;
                }
                if (view.Clickable)
                {
                    if (!view.Enabled) return true;
                    if (view.FocusableInTouchMode) view.TakeFocus();
                    view.PerformClick();
                    return true;
                }
                if (view.Parent != null && view.Parent.OnChildTapped(view)) return true;
            }
            return false;
        }

        /// <summary>Gives this view the focus of its window: the view that had it loses it (FocusChange on both).</summary>
        internal void TakeFocus()
        {
            if (HasFocus) return;
            var root = this;
            while (root.Parent != null) root = root.Parent;
            root.FindFocused()?.PerformFocusChange(false);
            PerformFocusChange(true);
        }

        internal virtual View FindFocused() => HasFocus ? this : null;

        /// <summary>Offers a key to the view tree before the activity gets it; true if a view used it
        /// (an open DrawerLayout closes on Back).</summary>
        public virtual bool DispatchKeyEvent(KeyEvent e) => false;

        /// <summary>Raises Touch; returns whether a handler marked it handled.</summary>
        public bool PerformTouch(MotionEvent e)
        {
            var handler = Touch;
            if (handler == null) return false;
            var args = new TouchEventArgs(true, e);
            handler(this, args);
            return args.Handled;
        }

        /// <summary>This view or the first view of its subtree with the id; null for View.NoId (-1).</summary>
        public View FindViewById(int id) => id == NoId ? null : FindViewTraversal(id);

        /// <summary>As FindViewById; a view of another type fails the cast, as on Android.</summary>
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

        public void Invalidate() { }
        public void RefreshDrawableState() { }

        public void SetBackgroundColor(Color color) { Background = new ColorDrawable(color); }
        public void SetBackgroundDrawable(Drawable drawable) { Background = drawable; }

        /// <summary>The resource id of the background when it was given by SetBackgroundResource, else 0 (the drawable itself is not loaded).</summary>
        public int BackgroundResource { get; private set; }
        public void SetBackgroundResource(int resid) { background = null; BackgroundResource = resid; }

        public void SetFitsSystemWindows(bool fitSystemWindows) { FitsSystemWindows = fitSystemWindows; }
        public void SetForegroundGravity(GravityFlags gravity) { ForegroundGravity = gravity; }
        public void SetMinimumHeight(int minHeight) { MinimumHeight = minHeight; }
        public void SetScrollContainer(bool isScrollContainer) { ScrollContainer = isScrollContainer; }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom;
        }

        public virtual void ScrollTo(int x, int y) { ScrollX = x; ScrollY = y; }
        public virtual void ScrollBy(int x, int y) { ScrollTo(ScrollX + x, ScrollY + y); }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public int ChildCount => children.Count;
        public bool AlwaysDrawnWithCacheEnabled { get; set; } = true;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public int IndexOfChild(View child) => children.IndexOf(child);

        public virtual void AddView(View child) { AddView(child, -1); }

        public virtual void AddView(View child, int index)
        {
            if (child == null) throw new ArgumentNullException(nameof(child));
            if (child.Parent != null)
                throw new InvalidOperationException("The specified child already has a parent. You must call RemoveView() on the child's parent first.");
            if (child.LayoutParameters == null) child.LayoutParameters = GenerateDefaultLayoutParams();
            if (index > children.Count) throw new ArgumentOutOfRangeException(nameof(index), "index=" + index + " count=" + children.Count);
            if (index < 0) children.Add(child); else children.Insert(index, child);
            child.Parent = this;
        }

        public virtual void RemoveView(View view)
        {
            if (view != null && children.Remove(view)) view.Parent = null;
        }

        public virtual void RemoveAllViews()
        {
            foreach (var child in children) child.Parent = null;
            children.Clear();
        }

        protected virtual LayoutParams GenerateDefaultLayoutParams() =>
            new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);

        /// <summary>The layout parameters a layout file's android:layout_* attributes give a child of this group.</summary>
        internal virtual LayoutParams GenerateLayoutParams(int width, int height, float weight, GravityFlags? gravity) =>
            new MarginLayoutParams(width, height);

        /// <summary>A tap that no view of the child's subtree took; a list takes it as a row tap.</summary>
        internal virtual bool OnChildTapped(View child) => false;

        public override bool DispatchKeyEvent(KeyEvent e)
        {
            foreach (var child in children.ToArray())
                if (child.DispatchKeyEvent(e)) return true;
            return false;
        }

        internal override View FindFocused()
        {
            if (HasFocus) return this;
            foreach (var child in children)
            {
                var found = child.FindFocused();
                if (found != null) return found;
            }
            return null;
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id) return this;
            foreach (var child in children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null) return found;
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1;
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public LayoutParams(LayoutParams source) : this(source.Width, source.Height) { }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }
            public MarginLayoutParams(LayoutParams source) : base(source) { }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom;
            }
        }
    }

    /// <summary>The screen, described by the device's display metrics.</summary>
    public class Display : Java.Lang.Object
    {
        private readonly DisplayMetrics metrics;

        public Display(DisplayMetrics metrics) { this.metrics = metrics; }

        public int Width => metrics.WidthPixels;
        public int Height => metrics.HeightPixels;

        public void GetSize(Point outSize) { outSize.X = Width; outSize.Y = Height; }

        public void GetMetrics(DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = metrics.WidthPixels;
            outMetrics.HeightPixels = metrics.HeightPixels;
            outMetrics.Density = metrics.Density;
            outMetrics.ScaledDensity = metrics.ScaledDensity;
            outMetrics.Xdpi = metrics.Xdpi;
            outMetrics.Ydpi = metrics.Ydpi;
        }
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public class Window : Java.Lang.Object
    {
        public Window(IWindowManager windowManager) { WindowManager = windowManager; }

        public IWindowManager WindowManager { get; }
        public WindowManagerFlags Flags { get; private set; }
        public WindowFeatures Features { get; private set; }
        public SoftInput SoftInputMode { get; private set; }

        public void AddFlags(WindowManagerFlags flags) { Flags |= flags; }
        public bool RequestFeature(WindowFeatures featureId) { Features |= featureId; return true; }
        public void SetSoftInputMode(SoftInput mode) { SoftInputMode = mode; }
    }
}
