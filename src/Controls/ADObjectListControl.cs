/*
 * Shows directory object references in a one-column ListView, with Add and Remove buttons under
 * it. When PropertyName is set, OnPropertyChanged creates a list property. OnDataChanged loads
 * that property's values and keeps them as the clean snapshot. Each edit compares the items with
 * the snapshot and reports the dirty state to the base, and OnApplyChanges writes the list back
 * only while it is dirty. Without a property, InitObjectListDialogExplicit fills the list and
 * callers read it back through GetItems.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using LordeTo.Binding;
using LordeTo.Properties;
using LordeTo.UI;

namespace LordeTo.Controls
{
	/// <summary>
	/// A list of directory object references, stored in the property PropertyName, or filled
	/// explicitly where there is no property.
	/// </summary>
	public class ADObjectListControl : ADObjectControlBase
	{
		/// <summary>
		/// HideSelection is false, so the selected rows stay marked while focus is on the Remove
		/// button.
		/// </summary>
		private readonly ListView list = new ListView { Name = "listObjects", View = View.Details, HeaderStyle = ColumnHeaderStyle.None, FullRowSelect = true, HideSelection = false, Dock = DockStyle.Fill };
		private Binding.Property.List<string> _property;
		/// <summary>
		/// Snapshot of the last loaded items. The list counts as dirty whenever its items differ
		/// from this in content or order.
		/// </summary>
		private List<string> _initial = new List<string>();

		public ADObjectListControl()
		{
			var buttonAdd = new Button { Name = "buttonPick", Text = "Add..." };
			var buttonRemove = new Button { Name = "buttonRemove", Text = "Remove" };
			var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
			buttons.Controls.AddRange(new Control[] { buttonAdd, buttonRemove });
			list.Columns.Add("", 400);
			Controls.Add(list);
			Controls.Add(buttons);

			// A cancelled picker returns null, which AddItems ignores.
			buttonAdd.Click += (sender, e) => AddItems(ShowPickerMulti());
			buttonRemove.Click += (sender, e) =>
			{
				foreach (ListViewItem item in list.SelectedItems)
					item.Remove();
				// One dirty and validation update runs after all the selected rows are gone.
				OnItemsChanged();
			};
		}

		protected override void OnPropertyChanged()
		{
			base.OnPropertyChanged();
			// An empty name leaves no property, so data changes and apply never touch the list.
			_property = string.IsNullOrEmpty(PropertyName) ? null : new Binding.Property.List<string>(PropertyName);
		}

		/// <summary>
		/// Fills the list for use without a property.
		/// </summary>
		public void InitObjectListDialogExplicit(IEnumerable<string> items, BrowsableObjectType type, PropertyMode mode)
		{
			ObjectType = type;
			Mode = mode;
			// SetItems also resets the snapshot, so explicitly given items are the clean state.
			SetItems(items);
		}

		public IEnumerable<string> GetItems()
		{
			// Copied into a new list, so the result does not follow later edits.
			return list.Items.Cast<ListViewItem>().Select(item => item.Text).ToList();
		}

		/// <summary>
		/// Adds the values that are not listed yet; null (a cancelled picker) adds nothing.
		/// </summary>
		public void AddItems(string[] values)
		{
			if (values == null)
				return;
			// Empty strings are skipped before they reach the list.
			foreach (var value in values.Where(v => !string.IsNullOrEmpty(v)))
				list.Items.AddIfNotExists(value);
			OnItemsChanged();
		}

		private void SetItems(IEnumerable<string> items)
		{
			list.Items.Clear();
			foreach (var item in items)
				list.Items.Add(item);
			_initial = items.ToList();
		}

		private void OnItemsChanged()
		{
			// The comparison is order-sensitive. From [A, B], removing B and adding it back gives
			// [A, B], which is clean. Removing A and adding it back gives [B, A], which is dirty.
			UpdateDirty(this, !GetItems().SequenceEqual(_initial));
			ValidateData();
		}

		protected override void OnDataChanged(Data data)
		{
			base.OnDataChanged(data);
			// Null data keeps whatever the list shows.
			if (_property != null && data != null)
				SetItems(_property.GetValue(data));
		}

		public override void OnApplyChanges(Data data)
		{
			base.OnApplyChanges(data);
			if (_property != null && IsDirty)
				_property.SetValue(data, GetItems().ToList());
		}

		public override bool ValidateData()
		{
			// An error needs Required, Enabled and an empty list. The caption comes from the label
			// with its colon trimmed ("Members:" becomes "Members"), or from PropertyName when
			// there is no label.
			var error = Required && Enabled && list.Items.Count == 0 ? string.Format(Resources.Validate_Empty, ErrorLabel?.Text.TrimEnd(':') ?? PropertyName) : null;
			if (ErrorLabel != null)
				ErrorLabel.ForeColor = error == null ? ForeColor : Color.Red;
			// A null error clears the tooltip.
			this.FindAncestor<PropertyPageBase>()?.ToolTip.SetToolTip(list, error);
			// The base bindings are validated first, so their errors show even when this list
			// fails.
			return base.ValidateData() && error == null;
		}
	}
}
