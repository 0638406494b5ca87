/*
 * Edits a list of email addresses in a ListView, where one item, shown in bold, is the default
 * address. OnDataChanged fills the list from PROPERTY_MAIL (the default) and
 * PROPERTY_OTHER_MAILBOX (the rest) and keeps both values for comparison. The Add, Delete, Modify
 * and Set Default buttons change the list, the first and third through EmailAddressDialog, and
 * then call UpdateAll to refresh button states, the dirty flag and the column width.
 * OnApplyChanges writes the whole list back, splitting it by the _defaultItem reference. The dirty
 * checks read _othersOriginal, so OnDataChanged must have run with non-null data before any edit.
 */
using LordeTo.Binding;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LordeTo.Controls
{
	public partial class EmailAddressesControl : EmailAddressControlBase
	{
		/// <summary>
		/// When true, the default item cannot be deleted; both EnableButtons and buttonDelete_Click
		/// check this.
		/// </summary>
		private bool _required = true;
		/// <summary>
		/// Wheter this control requires a default email address to be chosen.
		/// </summary>
		[Category("Lanmedor")]
		public bool Required
		{
			get { return _required; }
			set { _required = value; }
		}

		private bool _checkUnique = true;
		/// <summary>
		/// Whether an email address is checked to be unique by this control.
		/// </summary>
		[Category("Lanmedor")]
		public bool CheckUnique
		{
			get { return _checkUnique; }
			set { _checkUnique = value; }
		}

		private Orientation _orientation = Orientation.Vertical;
		[EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Bindable(true), Localizable(false), Category("Lanmedor")]
		public Orientation Orientation
		{
			get { return _orientation; }
			set
			{
				// Returning on an unchanged value avoids clearing and rebuilding all table styles.
				if (_orientation == value)
					return;
				_orientation = value;
				Relayout();
			}
		}

		public EmailAddressesControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Gives the thickness of the button strip: in vertical mode the last auto-sized row
		/// (Modify and Set Default), in horizontal mode the last auto-sized column holding all four
		/// buttons.
		/// </summary>
		public int GetButtonSize()
		{
			if (_orientation == Orientation.Vertical)
				return _layout.GetRowHeights()[_layout.RowCount - 1];
			else
				return _layout.GetColumnWidths()[_layout.ColumnCount - 1];
		}

		private void ResizeColumns()
		{
			// Sizes the single, headerless column to its widest address so long entries are not
			// cut off.
			if (listAddresses != null)
				listAddresses.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
		}
		/// <summary>
		/// Vertical puts the list on top across both columns with a 2x2 button grid in two
		/// auto-sized rows below; horizontal puts the list in a stretching left column spanning
		/// four rows with the buttons stacked in an auto-sized right column.
		/// </summary>
		private void Relayout()
		{
			// Both collections are cleared first so styles left by the other orientation do not
			// remain alongside the new ones.
			_layout.RowStyles.Clear();
			_layout.ColumnStyles.Clear();
			if (_orientation == Orientation.Vertical)
			{
				_layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
				_layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
				_layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
				_layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
				_layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
				_layout.SetCellPosition(listAddresses, new TableLayoutPanelCellPosition(0, 0));
				// Spans are set explicitly in both branches because the other orientation may have
				// left a different span on the list.
				_layout.SetColumnSpan(listAddresses, 2);
				_layout.SetRowSpan(listAddresses, 1);
				_layout.SetCellPosition(buttonAdd, new TableLayoutPanelCellPosition(0, 1));
				_layout.SetCellPosition(buttonDelete, new TableLayoutPanelCellPosition(1, 1));
				_layout.SetCellPosition(buttonModify, new TableLayoutPanelCellPosition(0, 2));
				_layout.SetCellPosition(buttonSetDefault, new TableLayoutPanelCellPosition(1, 2));
				buttonAdd.Margin = new Padding(3);
				buttonDelete.Margin = new Padding(3);
				buttonModify.Margin = new Padding(3);
				buttonSetDefault.Margin = new Padding(3);
			}
			else
			{
				_layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
				_layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
				_layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
				_layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
				_layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
				_layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
				_layout.SetCellPosition(listAddresses, new TableLayoutPanelCellPosition(0, 0));
				_layout.SetRowSpan(listAddresses, 4);
				_layout.SetColumnSpan(listAddresses, 1);
				_layout.SetCellPosition(buttonAdd, new TableLayoutPanelCellPosition(1, 0));
				_layout.SetCellPosition(buttonDelete, new TableLayoutPanelCellPosition(1, 1));
				_layout.SetCellPosition(buttonModify, new TableLayoutPanelCellPosition(1, 2));
				_layout.SetCellPosition(buttonSetDefault, new TableLayoutPanelCellPosition(1, 3));
				// Stacked buttons are separated by their top margins only; the last keeps a bottom
				// margin to leave space at the panel edge.
				buttonAdd.Margin = new Padding(3, 3, 3, 0);
				buttonDelete.Margin = new Padding(3, 3, 3, 0);
				buttonModify.Margin = new Padding(3, 3, 3, 0);
				buttonSetDefault.Margin = new Padding(3, 3, 3, 3);
			}
		}

		#region binding
		/// <summary>
		/// Default address as loaded; CheckDefaultDirty compares against it.
		/// </summary>
		private string _mailOriginal;
		/// <summary>
		/// Email addresses (PROPERTY_OTHER_MAILBOX) as they where added/set. 
		/// </summary>
		private List<string> _othersOriginal;
		/// <summary>
		/// ListViewItem that represents the default email address.
		/// </summary>
		/// <remarks>
		/// Can only be one because this controls handles the default/other logic itself,
		/// unlike Data.PROPERTY_OTHER_MAILBOX.
		/// </remarks>
		private ListViewItem _defaultItem;

		/// <summary>
		/// Rebuilds the list from scratch. The list sorts ascending, so the default is identified
		/// by the _defaultItem reference, not by position. Example: mail "a@x" and others ["b@x"]
		/// give two items with "a@x" bold.
		/// </summary>
		protected override void OnDataChanged(Binding.Data data)
		{
			base.OnDataChanged(data);

			// Clearing before the null check means null data leaves an empty list and null
			// originals.
			listAddresses.Items.Clear();
			_mailOriginal = null;
			_othersOriginal = null;
			_defaultItem = null;

			if (data != null)
			{
				_mailOriginal = PROPERTY_MAIL.GetValue(data);
				_othersOriginal = PROPERTY_OTHER_MAILBOX.GetValue(data);

				if (!string.IsNullOrEmpty(_mailOriginal))
				{
					_defaultItem = new ListViewItem(_mailOriginal);
					_defaultItem.Font = new Font(Font, FontStyle.Bold);
					listAddresses.Items.Add(_defaultItem);
				}			
				foreach (string addr in _othersOriginal)
					listAddresses.Items.Add(new ListViewItem(addr));
			}

			ResizeColumns();
		}

		/// <summary>
		/// Rebuilds both properties from the current list instead of applying differences. Example:
		/// items "b" (default) and "c" give mail "b" and others ["c"]; with no default item, mail
		/// is set to null.
		/// </summary>
		public override void OnApplyChanges(Data data)
		{
			base.OnApplyChanges(data);

			//NOTE if someone wants to see a minimal-change implementation, be my guest, otherwise screw it
			string defaultNewAddr = null;
			List<string> othersNewAddr = new List<string>();
			foreach (ListViewItem item in listAddresses.Items)
			{
				if (item == _defaultItem)
					defaultNewAddr = item.Text;
				else
					othersNewAddr.Add(item.Text);
			}
			PROPERTY_MAIL.SetValue(data, defaultNewAddr);
			PROPERTY_OTHER_MAILBOX.SetValue(data, othersNewAddr);
		}
		#endregion
		#region widget control
		private void UpdateDirty()
		{
			bool dirty = CheckDefaultDirty() || CheckOtherDirty();
			UpdateDirty(this, dirty);
		}
		/// <summary>
		/// Compares the number of non-default items, then checks that each one's text is in the
		/// original list; order is ignored, so ["c","b"] against ["b","c"] counts as unchanged.
		/// </summary>
		private bool CheckOtherDirty()
		{
			int numOthers = listAddresses.Items.Count;
			if (_defaultItem != null)
				numOthers--;
			if (numOthers != _othersOriginal.Count)
				return true;
			foreach (ListViewItem item in listAddresses.Items)
				if (item != _defaultItem)
					if (!_othersOriginal.Contains(item.Text))
						return true;
			return false;
		}
		/// <summary>
		/// Clean when there is no default and none was loaded, or when the default's text equals
		/// the loaded one; renaming the default from "a" to "a2" makes it dirty.
		/// </summary>
		private bool CheckDefaultDirty()
		{
			if (_defaultItem == null && string.IsNullOrEmpty(_mailOriginal))
				return false;
			if (_defaultItem != null && _defaultItem.Text == _mailOriginal)
				return false;
			return true;
		}
		private void UpdateAll()
		{
			EnableButtons();
			UpdateDirty();
			ResizeColumns();
		}
		/// <summary>
		/// Modify needs any selection, Set Default needs a selection that is not already the
		/// default, and with Required on Delete follows Set Default so the default cannot be
		/// removed.
		/// </summary>
		private void EnableButtons()
		{
			if (listAddresses.SelectedItems.Count > 0)
			{
				buttonModify.Enabled = true;
				buttonSetDefault.Enabled = (listAddresses.SelectedItems[0] != _defaultItem);
				buttonDelete.Enabled = _required ? buttonSetDefault.Enabled : true;
			}
			else
			{
				buttonModify.Enabled = false;
				buttonDelete.Enabled = buttonSetDefault.Enabled = false;
			}
		}
		#endregion
		#region events
		private void listAddresses_SelectedIndexChanged(object sender, EventArgs e)
		{
			EnableButtons();
		}
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			//new empty default mail address
			string initEmailAddr = null;
			// Only an empty list gets a suggested address; passing a non-null value also sets the
			// dialog's third argument to true.
			if (listAddresses.Items.Count == 0)
				initEmailAddr = ADUtil.InitEmailAddress(Data, null, true);
			//dialog
			EmailAddressDialog dialog = new EmailAddressDialog(this, initEmailAddr, (initEmailAddr != null), listAddresses.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray());
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				listAddresses.Items.Add(new ListViewItem(dialog.Value));
				// A count of one right after adding means the list was empty, so the new address
				// becomes the default.
				if (listAddresses.Items.Count == 1)
					//any email address is better than no default, so make the first non-empty one default
					makeDefault(listAddresses.Items[0]);
				UpdateAll();
			}
		}
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (listAddresses.SelectedItems.Count < 1)
				return;
			ListViewItem item = listAddresses.SelectedItems[0];
			// Same rule as EnableButtons, checked again at the moment of removal.
			if (_required && item == _defaultItem)
				return;
			item.Remove();
			UpdateAll();
		}
		private void buttonModify_Click(object sender, EventArgs e)
		{
			if (listAddresses.SelectedItems.Count < 1)
				return;
			ListViewItem item = listAddresses.SelectedItems[0];
			// The dialog receives all current texts, including the one being edited.
			EmailAddressDialog dialog = new EmailAddressDialog(this, item.Text, false, listAddresses.Items.Cast<ListViewItem>().Select(item2 => item2.Text).ToArray());
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				item.Text = dialog.Value;
				UpdateAll();
			}
		}
		private void buttonSetDefault_Click(object sender, EventArgs e)
		{
			if (listAddresses.SelectedItems.Count < 1)
				return;
			ListViewItem item = listAddresses.SelectedItems[0];
			makeDefault(item);
			UpdateAll();
		}
		/// <summary>
		/// Bolds the new default and resets the previous one to the control's font before switching
		/// the reference; the early return skips the font changes when the item is already default.
		/// </summary>
		private void makeDefault(ListViewItem item)
		{
			if (item == _defaultItem)
				return;
			item.Font = new Font(Font, FontStyle.Bold);
			if (_defaultItem != null)
				_defaultItem.Font = Font;
			_defaultItem = item;
		}
		#endregion
	}
}
