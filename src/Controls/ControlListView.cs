/*
 * Shows a details-mode list whose subitems each host a live Windows Forms control, with each
 * control added as a child of the list. AddItem widens every control column to its widest control
 * and raises the shared row height to the tallest one. The row height is set through the height of
 * one-pixel-wide state images. Owner drawing lays each control over its subitem bounds and hides
 * controls whose rows are scrolled out of view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LordeTo.Controls {
	public class ControlListView : ListView {
		public Padding ControlMargin { get; set; }

		/// <summary>
		/// The row height follows the state image height, so raising it here makes every row
		/// taller; values are clamped to the range 1 to 256.
		/// </summary>
		private int _lineHeight {
			get { return StateImageList.ImageSize.Height; }
			set {
				var h = Math.Max(1, Math.Min(256, value));
				StateImageList.ImageSize = new Size(1, h);
			}
		}

		/// <summary>
		/// Widest control width plus margin for each control position; entry 0 belongs to list
		/// column 1, because column 0 shows the item text.
		/// </summary>
		private readonly List<int> _columnSizes = new List<int>();

		public ControlListView() {
			View = View.Details;
			ControlMargin = new Padding(5, 2, 5, 2);
			OwnerDraw = true;
			StateImageList = new ImageList();
			StateImageList.ImageSize = new Size(1, 1);
		}

		public void ClearItems() {
			Items.Clear();
			_columnSizes.Clear();
			// The children are copied into a list first, since disposing a child removes it from
			// the collection being enumerated.
			foreach (var control in Controls.Cast<Control>().ToList())
				control.Dispose();
			Controls.Clear();
		}

		public void AddItem(string text, params Control[] controls) {
			var item = new ListViewItem(text);
			var controlIndex = 0;
			foreach (var control in controls) {
				var subItem = new ControlSubItem(item, control);
				item.SubItems.Add(subItem);
				// Adds zero-width entries until this control's position has one.
				while (_columnSizes.Count <= controlIndex)
					_columnSizes.Add(0);
				Controls.Add(subItem.Control);
				var size = subItem.Control.GetPreferredSize(Size);
				// A control preferring 80 pixels with the default 5 + 5 horizontal margin needs a
				// column of 90.
				_columnSizes[controlIndex] = Math.Max(_columnSizes[controlIndex], size.Width + ControlMargin.Horizontal);
				_lineHeight = Math.Max(_lineHeight, size.Height + ControlMargin.Vertical);

				controlIndex++;
			}
			Items.Add(item);

			SetColumnSizes();
		}

		private void SetColumnSizes() {
			for (var i = 0; i < _columnSizes.Count; ++i) {
				if (Columns.Count > i + 1)
					Columns[i + 1].Width = _columnSizes[i];
			}
			if (Columns.Count > 0)
				Columns[0].Width = Width - _columnSizes.Sum() - 10;
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);

			SetColumnSizes();
		}

		protected override void OnDrawItem(DrawListViewItemEventArgs e) {
			// A scroll paints only the rows that come into view, so the controls of the rows out of
			// view are hidden here.
			foreach (ListViewItem item in Items)
				if (!InView(item))
					foreach (var subItem in item.SubItems.OfType<ControlSubItem>())
						subItem.Control.Visible = false;
		}

		private bool InView(ListViewItem item) {
			// A row counts as visible when it is not above the top row and its top edge lies
			// within the client area.
			return item.Index >= TopItem.Index && item.Bounds.Top < ClientSize.Height;
		}

		protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e) {
			// The subitem is drawn the default way first, then the hosted control is moved over
			// it, inset by ControlMargin.
			e.DrawDefault = true;

			base.OnDrawSubItem(e);

			var control = e.SubItem as ControlSubItem;
			if (control != null) {
				control.Control.SetBounds(e.Bounds.X + ControlMargin.Left, e.Bounds.Y + ControlMargin.Top, e.Bounds.Width - ControlMargin.Horizontal, e.Bounds.Height - ControlMargin.Vertical);
				control.Control.Visible = InView(e.Item);
			}
		}

		private class ControlSubItem : ListViewItem.ListViewSubItem {
			public readonly Control Control;

			public ControlSubItem(ListViewItem owner, Control control) : base(owner, "") {
				Control = control;
			}
		}
	}
}
