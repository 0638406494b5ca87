/*
 * Lets a numeric spinner hold null by keeping a null flag beside the base decimal, and binds it to
 * an unsigned integer property. The Value setter, UpdateEditText and ValidateEditText hand state
 * to one another. A number is clamped into Minimum..Maximum. Blank text becomes null when
 * AllowNull is set or the value is already null. ValueChanged is raised by hand when only the null
 * flag flips, since the base raises it only when its decimal changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LordeTo.Binding;

namespace LordeTo.UI
{
	/// <summary>
	/// A NumericUpDown that can be empty: a null Value shows no text, and with AllowNull the user
	/// may clear the field to null.
	/// </summary>
	public class NullableNumericUpDown : NumericUpDown
	{
		/// <summary>
		/// While true, base.Value keeps its last number but is hidden from readers.
		/// </summary>
		private bool _isNull;

		public bool AllowNull { get; set; }

		public new decimal? Value
		{
			get
			{
				// Commits text still being typed, so a field cleared before the focus leaves
				// already reads as null.
				if (UserEdit)
					ValidateEditText();
				return _isNull ? (decimal?)null : base.Value;
			}
			set
			{
				var wasNull = _isNull;
				_isNull = value == null;
				if (value != null)
				{
					var old = base.Value;
					// Clamping keeps the base from throwing on out-of-range values: with Maximum
					// 100, setting 250 stores 100.
					base.Value = Math.Max(Minimum, Math.Min(Maximum, value.Value));
					// A changed decimal means the base already raised ValueChanged and redrew the
					// text. Example: null over a stored 5, then set to 5; nothing changed in the
					// base, so the text is redrawn here and the event is raised below.
					if (old != base.Value)
						return;
				}
				UpdateEditText();
				if (wasNull != _isNull)
					OnValueChanged(EventArgs.Empty);
			}
		}

		protected override void UpdateEditText()
		{
			if (UserEdit)
				ValidateEditText();
			else if (_isNull)
				Text = "";
			else
				base.UpdateEditText();
		}

		protected override void ValidateEditText()
		{
			if (string.IsNullOrWhiteSpace(Text) && (AllowNull || _isNull))
			{
				// Cleared first: otherwise the setter's UpdateEditText would call back into this
				// method and recurse endlessly.
				UserEdit = false;
				Value = null;
				return;
			}
			var wasNull = _isNull;
			// The flag is cleared before the base parses, so a typed number replaces null. The
			// base sees no change when the number equals the hidden one.
			_isNull = false;
			base.ValidateEditText();
			if (wasNull)
				OnValueChanged(EventArgs.Empty);
		}

		/// <summary>
		/// With AutoSize, wide enough for the largest value.
		/// </summary>
		public override Size GetPreferredSize(Size proposedSize)
		{
			var size = base.GetPreferredSize(proposedSize);
			if (AutoSize)
				size.Width = Math.Max(size.Width, TextRenderer.MeasureText(Maximum.ToString(ThousandsSeparator ? "N0" : "F0"), Font).Width + 24);
			return size;
		}

		public DataBinding Bind(ControlBase controlBase, Property.UInt property, Control showError = null)
		{
			var binding = new Binding(controlBase, this, property, showError);
			controlBase.AddBinding(binding);
			return binding;
		}

		/// <summary>
		/// Binds a UInt property; an empty field is a null value.
		/// </summary>
		private class Binding : DataBinding
		{
			private readonly NullableNumericUpDown _control;
			private readonly Property.UInt _property;
			private uint? _initialValue;

			public Binding(ControlBase owner, NullableNumericUpDown control, Property.UInt property, Control showError)
				: base(owner, control, property, showError)
			{
				_control = control;
				_property = property;
				control.ValueChanged += _control_ValueChanged;
			}

			public override void Unbind()
			{
				UnbindBase();
				_control.ValueChanged -= _control_ValueChanged;
			}

			protected override void Read(Data data)
			{
				_initialValue = _property.GetValue(data);
				_control.Value = _initialValue;
			}

			public override bool IsDirty
			{
				// A null compared with a null is clean; a null compared with a number is dirty.
				get { return _control.Value != _initialValue; }
			}

			public override object Value
			{
				get { return (int?)_control.Value; }
			}
		}
	}
}
