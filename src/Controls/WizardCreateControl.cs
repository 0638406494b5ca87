/*
 * A single check box, checked at first and bound to Account. Every change raises
 * LanmedorEnabledChanged, and SummaryInfo provides a line for the wizard summary only while the
 * box is checked.
 */
using System;
using System.Windows.Forms;

using LordeTo.Binding;
using LordeTo.Properties;
using LordeTo.UI;

namespace LordeTo.Controls
{
	/// <summary>
	/// The new object's Lanmedor switch.
	/// </summary>
	public class WizardCreateControl : ControlBase, HasLanmedorSwitch
	{
		private static readonly Binding.Property.Bool PROPERTY_ACCOUNT = new Binding.Property.Bool("Account");

		/// <summary>
		/// Starts checked, so a new object begins switched on unless data bound through Account
		/// changes it.
		/// </summary>
		private readonly CheckBox checkBoxLanmedor = new CheckBox { Name = "checkBoxLanmedor", Dock = DockStyle.Top, Checked = true };

		public WizardCreateControl()
		{
			checkBoxLanmedor.Text = Resources.WizardCreate_Switch;
			// Forwards every change, including one made by the binding.
			checkBoxLanmedor.CheckedChanged += (sender, e) => LanmedorEnabledChanged?.Invoke(this, EventArgs.Empty);
			Controls.Add(checkBoxLanmedor);
			checkBoxLanmedor.Bind(this, PROPERTY_ACCOUNT);
		}

		public event EventHandler LanmedorEnabledChanged;

		public bool LanmedorEnabled => checkBoxLanmedor.Checked;

		/// <summary>
		/// The wizard's summary line; none while the switch is off.
		/// </summary>
		public string SummaryInfo => LanmedorEnabled ? Resources.WizardCreate_Summary : null;
	}
}
