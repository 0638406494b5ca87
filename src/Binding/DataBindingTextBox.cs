/*
 * Binds a TextBox to a Property.String and takes the loaded text as the baseline for IsDirty.
 */
using System.Windows.Forms;

using LordeTo.UI;

namespace LordeTo.Binding
{
    public class DataBindingTextBox : DataBinding
    {
        private readonly TextBox _control;
        private readonly Property.String _property;

        private string _initialValue;

        public DataBindingTextBox(ControlBase owner, TextBox control, Property.String property, Control showError) : base(owner, control, property, showError)
        {
            _control = control;
            _property = property;

            control.TextChanged += _control_ValueChanged;
        }

        public override void Unbind()
        {
            UnbindBase();
            _control.TextChanged -= _control_ValueChanged;
        }

        protected override void Read(Data data)
        {
            _initialValue = _property.GetValue(data);
            // A missing value shows as an empty box and counts as unchanged while the box stays
            // empty.
            _control.Text = InitialValueEffective;
        }

        protected string InitialValueEffective => _initialValue ?? "";

        public override bool IsDirty
        {
            get
            {
                return _control.Text != InitialValueEffective;
            }
        }

        public override object Value
        {
            get
            {
                // Value is the raw text, so an empty box passes "" on; DataDirectoryEntry.SetValue
                // turns that into null, which clears the attribute.
                return _control.Text;
            }
        }
    }
}
