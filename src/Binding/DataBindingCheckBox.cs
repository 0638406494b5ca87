/*
 * Binds a CheckBox to a Property.Bool; the box gets a third, indeterminate state only when several
 * selected objects disagree on the value. Read records the loaded value, IsDirty compares the
 * current state with it, and ApplyChanges writes 1 or 0.
 */
using System.Windows.Forms;

using LordeTo.UI;

namespace LordeTo.Binding
{
    public class DataBindingCheckBox : DataBinding
    {
        private readonly CheckBox _control;
        private readonly Property.Bool _property;

        private bool? _initialValue;

        public DataBindingCheckBox(ControlBase owner, CheckBox control, Property.Bool property) : base(owner, control, property, null)
        {
            _control = control;
            _property = property;

            control.CheckStateChanged += _control_ValueChanged;
        }

        public override void Unbind()
        {
            UnbindBase();
            _control.CheckStateChanged -= _control_ValueChanged;
        }

        protected override void Read(Data data)
        {
            _initialValue = _property.GetValue(data);
            // When GetValue yields null for a multi-selection, the box shows indeterminate;
            // otherwise a missing value shows as unchecked.
            _control.ThreeState = (data.Kind == DataKind.Multi && _initialValue == null);
            _control.CheckState = GetCheckState(InitialValueEffective);
        }
        
        /// <summary>
        /// Outside three-state mode null counts as false, so a single object with no value is not
        /// dirty while the box is unchecked.
        /// </summary>
        protected virtual bool? InitialValueEffective => _control.ThreeState ? _initialValue : (_initialValue ?? false);

        public override bool IsDirty
        {
            get
            {
                var value = (bool?) Value;

                var initialValueEffective = InitialValueEffective;

                // Example: with null loaded in three-state mode and the box now unchecked, this
                // compares false with false, but the HasValue test below still reports dirty.
                if (value.GetValueOrDefault() != initialValueEffective.GetValueOrDefault())
                {
                    return true;
                }

                // The value also changed if only one of both has a value.
                return value.HasValue != initialValueEffective.HasValue;
            }
        }

        public override bool ValidateData()
        {
            // Nothing to validate.
            return true;
        }

        public override void ApplyChanges(Data data)
        {
            // Stores 1 for true and 0 for false rather than a bool.
            _property.SetValue(data, (bool) Value ? 1 : 0);
        }

        public override object Value
        {
            get
            {
                if (_control.CheckState == CheckState.Indeterminate)
                {
                    return null;
                }
                return _control.Checked;
            }
        }

        protected virtual CheckState GetCheckState(bool? value)
        {
            if (value == null)
            {
                return CheckState.Indeterminate;
            }

            if (!value.Value)
            {
                return CheckState.Unchecked;
            }

            return CheckState.Checked;
        }
    }
}
