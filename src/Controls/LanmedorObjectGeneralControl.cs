/*
 * For objects other than users: an account check box and a hide-from-address-book check box, plus
 * a description row that can be hidden. The two check boxes bind to the static properties of
 * LanmedorGeneralControl, so both controls read and write the same attributes. Turning the account
 * box on or off enables or disables the hiding box and raises LanmedorEnabledChanged. The public
 * properties read and set the boxes directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using LordeTo.Binding;
using LordeTo.UI;

namespace LordeTo.Controls
{
	/// <summary>
	/// The Lanmedor switch and address book visibility of an object other than a user, with its
	/// description where HasDescription is set.
	/// </summary>
	public class LanmedorObjectGeneralControl : ControlBase, HasLanmedorSwitch
	{
		private static readonly Binding.Property.String PROPERTY_DESCRIPTION = new Binding.Property.String("description", null, null);

		private readonly CheckBox checkBoxLanmedor = new CheckBox { Name = "checkBoxLanmedor", Text = "Lanmedor account", AutoSize = true };
		private readonly CheckBox checkBoxAddressBookHidden = new CheckBox { Name = "checkBoxAddressBookHidden", Text = "Hide from address book", AutoSize = true };
		private readonly Label labelDescription = new Label { Text = "Description:", AutoSize = true, Anchor = AnchorStyles.Left };
		private bool _hasDescription;
		private readonly TextBox description = new TextBox { Name = "description", Dock = DockStyle.Fill };

		public LanmedorObjectGeneralControl()
		{
			var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
			layout.ColumnStyles.Add(new ColumnStyle());
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			layout.Controls.Add(checkBoxLanmedor, 0, 0);
			layout.SetColumnSpan(checkBoxLanmedor, 2);
			layout.Controls.Add(checkBoxAddressBookHidden, 0, 1);
			layout.SetColumnSpan(checkBoxAddressBookHidden, 2);
			layout.Controls.Add(labelDescription, 0, 2);
			layout.Controls.Add(description, 1, 2);
			Controls.Add(layout);
			// The row starts hidden until HasDescription is set to true.
			HasDescription = false;

			// The handler is attached before the bindings, so a loaded value that changes Checked
			// also updates the hiding box and notifies listeners.
			checkBoxLanmedor.CheckedChanged += (sender, e) =>
			{
				checkBoxAddressBookHidden.Enabled = checkBoxLanmedor.Checked;
				LanmedorEnabledChanged?.Invoke(this, EventArgs.Empty);
			};
			checkBoxLanmedor.Bind(this, LanmedorGeneralControl.PROPERTY_ACCOUNT);
			checkBoxAddressBookHidden.Bind(this, LanmedorGeneralControl.PROPERTY_HIDDEN_AB);
			// The description is bound whatever HasDescription says; hiding the row only changes
			// its visibility.
			description.Bind(this, PROPERTY_DESCRIPTION);
		}

		public event EventHandler LanmedorEnabledChanged;

		public bool LanmedorEnabled
		{
			get { return checkBoxLanmedor.Checked; }
			// Setting the value goes through CheckedChanged, so the event fires only when the
			// value actually changes.
			set { checkBoxLanmedor.Checked = value; }
		}

		public bool HideFromAB
		{
			get { return checkBoxAddressBookHidden.Checked; }
			set { checkBoxAddressBookHidden.Checked = value; }
		}

		[Category("Lanmedor")]
		public bool HasDescription
		{
			get { return _hasDescription; }
			// The chained assignment keeps the field, the text box and its label in step.
			set { _hasDescription = description.Visible = labelDescription.Visible = value; }
		}
	}
}
