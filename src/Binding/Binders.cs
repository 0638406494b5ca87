/*
 * Extension methods that create a binding for a check box or text box, register it with the owning
 * control through AddBinding, and return it so calls such as DisallowMulti can be chained.
 */
using LordeTo.UI;
using System.Windows.Forms;

namespace LordeTo.Binding
{
    public static class Binders
    {
        public static DataBinding Bind(this CheckBox @this, ControlBase controlBase, Property.Bool property)
        {
            var binding = new DataBindingCheckBox(controlBase, @this, property);
            controlBase.AddBinding(binding);
            return binding;
        }

        /// <summary>
        /// Binds with the sense inverted, so a checked box stores false.
        /// </summary>
        public static DataBinding BindNot(this CheckBox @this, ControlBase controlBase, Property.Bool property)
        {
            var binding = new DataBindingCheckBoxNot(controlBase, @this, property);
            controlBase.AddBinding(binding);
            return binding;
        }

        public static DataBinding Bind(this TextBox @this, ControlBase controlBase, Property.String property, Control showError = null)
        {
            // showError is a label that turns red on invalid input and supplies the field name
            // used in messages.
            var binding = new DataBindingTextBox(controlBase, @this, property, showError);
            controlBase.AddBinding(binding);
            return binding;
        }
    }
}
