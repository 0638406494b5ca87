using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using LordeTo.Binding;

namespace LordeTo.UI
{
	/// <summary>
	/// One page of a property sheet or wizard: hands the data to its controls, tells its host
	/// when it turns dirty or clean, and validates and applies its controls.
	/// </summary>
	public class PropertyPageBase : UserControl
	{
		private Data _data;
		private bool _isDirty;
		private List<HasLanmedorSwitch> _switches;

		public ToolTip ToolTip { get; } = new ToolTip();

		/// <summary>
		/// False disables the page's content when the data holds several objects.
		/// </summary>
		[Category("Lanmedor")]
		public bool MultiEdit { get; set; } = true;

		/// <summary>
		/// Raised when the page turns dirty or clean.
		/// </summary>
		public event EventHandler DirtyChanged;

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Data Data
		{
			get { return _data; }
			set
			{
				_data = value;
				if (_switches == null)
				{
					_switches = this.GetControlsWithType<HasLanmedorSwitch>().ToList();
					foreach (var lanmedorSwitch in _switches)
						lanmedorSwitch.LanmedorEnabledChanged += (sender, e) => UpdateAutoEnable();
				}
				foreach (var control in this.GetControlsOfType<ControlBase>())
					control.Data = value;
				if (!MultiEdit)
					foreach (Control control in Controls)
						control.Enabled = value == null || value.Kind != DataKind.Multi;
				UpdateAutoEnable();
				OnDataChanged(value);
				UpdateDirty();
			}
		}

		protected virtual void OnDataChanged(Data data)
		{
		}

		private void UpdateAutoEnable()
		{
			var enabled = _switches.All(s => s.LanmedorEnabled);
			foreach (var control in this.GetControlsOfType<ControlBase>())
				if (!(control is HasLanmedorSwitch))
					control.SetLanmedorEnabled(enabled);
		}

		public virtual bool IsDirty
		{
			get { return this.GetControlsOfType<ControlBase>().Any(c => c.IsDirty); }
		}

		public void UpdateDirty()
		{
			var dirty = IsDirty;
			if (dirty == _isDirty)
				return;
			_isDirty = dirty;
			DirtyChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Validates and applies every control; saves the data only when asked, so a new object
		/// keeps the values for the wizard to commit. Returns false when a field is refused.
		/// </summary>
		public bool ApplyChanges(bool save)
		{
			var controls = this.GetControlsOfType<ControlBase>().ToList();
			var valid = true;
			foreach (var control in controls)
				valid &= control.ValidateData();
			if (!valid)
				return false;

			foreach (var control in controls)
				control.ApplyChanges(_data);
			OnApplyChanges(_data);
			if (save)
			{
				_data.Save();
				// Read back, so the saved values are the page's new starting point.
				Data = _data;
			}
			return true;
		}

		protected virtual void OnApplyChanges(Data data)
		{
		}
	}
}
