/*
 * Shows a modal Android dialog that lets the user pick one item from a list. The dialog has a navy
 * header holding a close button and the title, and a white body holding a list view. The caller
 * constructs the picker, calls SetPickerItems to build the dialog's content, and then calls
 * PresentPicker to show it. Tapping an item copies its Name and Id into ItemPick, raises
 * PickerPickItem and closes the dialog. The close button raises ClosePicker and then closes the
 * dialog.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.OS;
using Android.Views;
using Android.Widget;
using DeviceInterface.Droid;
using Model.Droid;
using InterfaceCreator.Droid;

namespace DialogPicker.Droid
{
	public class ItemPicker
	{
		protected DeviceScreen _DeviceInterface;
		protected List<ItemPickModel> ListItemPick { get; set; }
		/// <summary>
		/// One instance is kept and its fields are overwritten on each pick, so a caller holding
		/// this reference always sees the latest selection.
		/// </summary>
		public ItemPickModel ItemPick { get; set; } = new ItemPickModel();
		public delegate void ChangedEventHandler(object sender, EventArgs e);
		public event EventHandler PickerPickItem;
		public event EventHandler PickerPresentation;
		public event EventHandler ClosePicker;
		protected readonly Activity _content;

		LinearLayout HeaderView, BodyView;
		Dialog _dialog;
		int FontSize;
		ListView PickListView;
		string Title;
		/// <summary>
		/// RequestFeature must come before SetContentView on a window. This flag keeps the request
		/// to a single call, so SetPickerItems can be called again to rebuild the content.
		/// </summary>
		bool _noTitleRequested;

		public ItemPicker(Activity content, string _Title)
		{
			_content = content;
			_DeviceInterface = new DeviceScreen(_content);
			Title = _Title;
			// The dialog is created once and reused, and each call to SetDialogInterface replaces
			// its content view.
			_dialog = new Dialog(_content);

		}

		/// <summary>
		/// Call this before PresentPicker, because the dialog's content is only built from here.
		/// </summary>
		public void SetPickerItems(List<ItemPickModel> ListItemPick)
		{
			// The list is kept by reference, and click positions index straight into it, so it
			// must match the items the list view shows.
			this.ListItemPick = ListItemPick;
			IntanciateDialog();

		}

		protected void IntanciateDialog()
		{
			try
			{
				if (!_noTitleRequested)
				{
					_dialog.Window.RequestFeature(WindowFeatures.NoTitle); // Set Title in View
					_noTitleRequested = true;
				}
				SetDialogInterface();
			}
			catch (Exception ex)
			{
				var msg = ex.Message;
			}
		}

		protected void SetDialogInterface()
		{
			try
			{
				HeaderView = new LinearLayout(_content);
				PickListView = new ListView(_content);
				BodyView = new LinearLayout(_content);

				// Screen widths up to 720 give a font size of 18 and wider screens give 34. For
				// example, a width of 1080 gives 34.
				if (_DeviceInterface.FScreenWith <= 720)
				{
					FontSize = 18;
				}

				if (_DeviceInterface.FScreenWith > 720)
				{
					FontSize = 34;
				}

				// A white shape with rounded corners of radius 15, used below as the background of
				// both LLMaster and BodyView.
				GradientDrawable gd = new GradientDrawable();
				gd.SetCornerRadius(15);
				gd.SetColor(Color.White);
				gd.SetSize(GridLayout.LayoutParams.MatchParent,
						   GridLayout.LayoutParams.MatchParent);

				LinearLayout LLMaster = new LinearLayout(_content);
                new ViewCreator(_content).CreateStandardLinearLayout(LLMaster, Orientation.Vertical, 1,
                                	GridLayout.LayoutParams.MatchParent, GridLayout.LayoutParams.MatchParent,
                                	new int[] { 50, 50, 50, 50 }, new int[] { 0, 0, 0, 0 }, Color.Transparent, 0);

                LLMaster.AddView(new ViewCreator(_content).CreateStandardLinearLayout(HeaderView, Orientation.Horizontal,
															1, GridLayout.LayoutParams.MatchParent, GridLayout.LayoutParams.WrapContent,
															new int[] { 0, 0, 0, 0 }, new int[] { 0, 15, 0, 15 }, Color.Navy, 0));
				HeaderView.SetBackgroundResource(Resource.Drawable.top_rounded_border);

				ImageButton imageButton = new ImageButton(_content);
				HeaderView.AddView(new ButtonCreator(_content).CreateSubStandardImageButton(imageButton, 2, GridLayout.LayoutParams.WrapContent, GridLayout.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 },
															new int[] { 20, 8, 20, 8 }, "", 1, Color.Transparent, Color.Transparent, 0, Resource.Drawable.close_64px));
                HeaderView.AddView(new DisplayCreator(_content).SetSubStandardTextView(new TextView(_content), 3, GridLayout.LayoutParams.MatchParent,
                                   GridLayout.LayoutParams.WrapContent, new int[] { 0, 0, 0, 0 }, new int[] { 15, 8, 10, 8 }, Color.White, 20, Color.Transparent,
                                   0, Title, TextAlignment.Gravity, PaintFlags.LinearText, GravityFlags.Left));

                LLMaster.AddView(new ViewCreator(_content).CreateStandardLinearLayout(BodyView, Orientation.Vertical, 4,
                                GridLayout.LayoutParams.MatchParent, GridLayout.LayoutParams.MatchParent,
                                new int[] { 0, 0, 0, 0 }, new int[] { 0, 0, 0, 0 }, Color.White, 0));

                // The list's width is set to the device's screen width, and its height fills the
                // body.
                BodyView.AddView(new ListViewCreator(_content, ListItemPick).SetSubStandardTextView(PickListView, 5,
                                                                            _DeviceInterface.FScreenWith, GridLayout.LayoutParams.MatchParent,
                                                                            new int[] { 1, 2, 5, 30 }, new int[] { 0, 0, 0, 0 }, Color.Black, 25,
                                                                            Color.White, 0, "", TextAlignment.TextStart, PaintFlags.LinearText,
                                                                              true, ChoiceMode.Single, 0, false));

				LLMaster.Background = gd;
				BodyView.Background = gd;

				_dialog.SetContentView(LLMaster);
				// The handlers are attached to the views created in this call, so a rebuild wires
				// the new button and list rather than the old ones.
				imageButton.Click += OnClose;
				PickListView.ItemSelected += OnListItemSelected;
				PickListView.ItemClick += OnListItemClick;
			}
			catch (Exception ex)
			{
				var msg = ex.Message;
			}
		}

		protected void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			try
			{
				// e.Position indexes ListItemPick directly, so the order of the items must match
				// the order in the list view.
				ItemPickModel Selected = ListItemPick[e.Position];
				ItemPick.Name = Selected.Name;
				ItemPick.Id = Selected.Id;

				// Subscribers receive the picker as sender and read ItemPick for the chosen Name
				// and Id.
				if (PickerPickItem != null)
				{
					PickerPickItem(this, e);
				}

				// The dialog is closed only after the subscribers have run.
				OnDismissPicker(sender, e);
				_dialog.Dismiss();
			}
			catch (Exception ex)
			{
				var msg = ex.Message;
			}

		}

		void OnListItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
		{

		}

		void OnDismissPicker(object sender, EventArgs e)
		{
			try
			{
				if (_dialog != null)
				{
					_dialog.Dismiss();

				}
			}
			catch (Exception)
			{
			}
		}

		void OnClose(object sender, EventArgs e)
		{
			// ClosePicker is raised only from the close button, before the dialog is dismissed,
			// and not when an item is picked.
			if (ClosePicker != null)
			{
				ClosePicker(this, e);
			}

			try
			{
				if (_dialog != null)
				{
					_dialog.Dismiss();

				}
			}
			catch (Exception)
			{
			}

		}

		void OnPresentPicker(object sender, EventArgs e)
        {
			if (PickerPresentation != null)
            {
                PickerPresentation(sender, e);
            }
        }

		/// <summary>
		/// Shows the dialog and then raises PickerPresentation with the picker as sender.
		/// </summary>
		public void PresentPicker()
		{
			try
			{
				if (_dialog != null)
				{
					_dialog.Show();
					OnPresentPicker(this, EventArgs.Empty);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
