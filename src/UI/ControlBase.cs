using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using LordeTo.Binding;

namespace LordeTo.UI
{
	/// <summary>
	/// Base of every control on a page: holds the control's bindings, tracks their dirty state,
	/// validates and applies them, and tells the page when its dirty state changes.
	/// </summary>
	public class ControlBase : UserControl
	{
		public enum BorderVisibleMode
		{
			NotVisible,
			TextOnly
		}

		private readonly List<DataBinding> _bindings = new List<DataBinding>();
		private readonly Dictionary<object, bool> _dirty = new Dictionary<object, bool>();
		private Data _data;
		private BorderVisibleMode _borderVisible = BorderVisibleMode.NotVisible;
		private bool _autoEnable = true;
		private bool _multiEdit = true;
		private bool _lanmedorEnabled = true;

		/// <summary>
		/// TextOnly shows the control's Text as a caption above its content.
		/// </summary>
		[Category("Lanmedor")]
		public BorderVisibleMode BorderVisible
		{
			get { return _borderVisible; }
			set
			{
				_borderVisible = value;
				Padding = new Padding(0, value == BorderVisibleMode.TextOnly ? Font.Height + 2 : 0, 0, 0);
				Invalidate();
			}
		}

		/// <summary>
		/// Enabled only while the Lanmedor switch on the same page is on.
		/// </summary>
		[Category("Lanmedor")]
		public bool AutoEnable
		{
			get { return _autoEnable; }
			set { _autoEnable = value; UpdateEnabled(); }
		}

		/// <summary>
		/// False disables the control when the data holds several objects.
		/// </summary>
		[Category("Lanmedor")]
		public bool MultiEdit
		{
			get { return _multiEdit; }
			set { _multiEdit = value; UpdateEnabled(); }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Data Data
		{
			get { return _data; }
			set
			{
				_data = value;
				_dirty.Clear();
				foreach (var binding in _bindings.ToArray())
				{
					binding.SetData(value);
					_dirty[binding] = binding.IsDirty;
				}
				OnDataChanged(value);
				UpdateEnabled();
			}
		}

		public bool IsDirty
		{
			get { return _dirty.Values.Any(d => d); }
		}

		internal void SetLanmedorEnabled(bool enabled)
		{
			_lanmedorEnabled = enabled;
			UpdateEnabled();
		}

		private void UpdateEnabled()
		{
			Enabled = (!_autoEnable || _lanmedorEnabled) && (_multiEdit || _data == null || _data.Kind != DataKind.Multi);
		}

		public void AddBinding(DataBinding binding)
		{
			_bindings.Add(binding);
		}

		public void RemoveBinding(DataBinding binding)
		{
			_bindings.Remove(binding);
			_dirty.Remove(binding);
		}

		public void UpdateDirty(DataBinding binding)
		{
			UpdateDirty(binding, binding.IsDirty);
		}

		/// <summary>
		/// Records the dirty state of one part of the control, keyed by that part.
		/// </summary>
		public void UpdateDirty(object key, bool dirty)
		{
			_dirty[key] = dirty;
			this.FindAncestor<PropertyPageBase>()?.UpdateDirty();
		}

		/// <summary>
		/// Validates every binding, so each failing field shows its error.
		/// </summary>
		public virtual bool ValidateData()
		{
			var valid = true;
			foreach (var binding in _bindings)
				valid &= binding.ValidateData();
			return valid;
		}

		/// <summary>
		/// Writes the changed bindings, then whatever the control handles itself.
		/// </summary>
		public void ApplyChanges(Data data)
		{
			foreach (var binding in _bindings.ToArray())
				if (binding.IsDirty)
					binding.ApplyChanges(data);
			OnApplyChanges(data);
		}

		protected virtual void OnDataChanged(Data data)
		{
		}

		public virtual void OnApplyChanges(Data data)
		{
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_borderVisible == BorderVisibleMode.TextOnly)
				using (var font = new Font(Font, FontStyle.Bold))
					TextRenderer.DrawText(e.Graphics, Text, font, Point.Empty, Enabled ? ForeColor : SystemColors.GrayText);
		}
	}
}
