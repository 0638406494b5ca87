/*
 * Inverts a check box binding: a stored true shows unchecked, and Value turns the check state back
 * into the stored sense, so the base dirty test and ApplyChanges work unchanged.
 */
using System.Windows.Forms;

using LordeTo.UI;

namespace LordeTo.Binding
{
    public class DataBindingCheckBoxNot : DataBindingCheckBox
    {
        public DataBindingCheckBoxNot(ControlBase owner, CheckBox control, Property.Bool property) : base(owner, control, property) { }

        public override object Value
        {
            get
            {
                var val = (bool?) base.Value;
                return val == null ? null : (bool?) !val;
            }
        }

        protected override CheckState GetCheckState(bool? value)
        {
            return base.GetCheckState(value == null ? null : (bool?) !value);
        }
    }
}
