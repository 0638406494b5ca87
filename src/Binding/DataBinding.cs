/*
 * Base class that ties one form control to one Property and tracks whether the user changed it.
 * The owner calls SetData to load; it first decides whether the control may be shown for the
 * current selection, then reads unless the object is new. Edits and enable changes call
 * UpdateDirty, which reports to the owner and validates dirty values, and ApplyChanges writes
 * Value back through the Property. Subclasses supply Read, Value and IsDirty and call UnbindBase
 * when unbinding.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using LordeTo.UI;
using LordeTo.Properties;

namespace LordeTo.Binding
{
    public abstract class DataBinding
    {
        private readonly ControlBase _owner;
        private readonly Control _control;
        private readonly Property _property;
        private readonly Control _showError;

        /// <summary>
        /// Multi-editing stays allowed until DisallowMulti is called; the effective flag below
        /// records whether the current data permits showing the control.
        /// </summary>
        private bool _allowMultiEditing = true;
        private bool _isMultiEditing = false;
        private bool _isMultiEditingEffectivelyAllowed;
        private Control[] _multiEditingAdditional;

        /// <summary>
        /// Controls hidden by ApplyMultiEdit, kept so they can be made visible again on the next
        /// allowed SetData.
        /// </summary>
        private List<Control> _multiEditHiddenControls = new List<Control>();

        protected DataBinding(ControlBase owner, Control control, Property property, Control showError)
        {
            _owner = owner;
            _control = control;
            _property = property;
            _showError = showError;

            _control.EnabledChanged += _control_EnabledChanged;
        }

        private void _control_EnabledChanged(object sender, System.EventArgs e)
        {
            // Enable changes only count when the owner sits inside a property page, which also
            // supplies the tooltip used for errors.
            var parentPage = _owner.FindAncestor<PropertyPageBase>();
            if (parentPage != null)
            {
                UpdateDirty();
            }
        }

        protected void _control_ValueChanged(object sender, System.EventArgs e)
        {
            UpdateDirty();
        }

        protected void UnbindBase()
        {
            _owner.RemoveBinding(this);
            _control.EnabledChanged -= _control_EnabledChanged;
        }

        protected ToolTip ToolTip
        {
            get
            {
                var propertyPage = _owner?.FindAncestor<PropertyPageBase>();
                return propertyPage?.ToolTip;
            }
        }

        public string Name { get { return _control.Name; } }

        public Property Property { get { return _property; } }

        public abstract void Unbind();

        public void SetData(Data data)
        {
            if (!CheckMultiEdit(data))
            {
                return;
            }

            // Read is skipped for new objects, so the control and the subclass's initial value
            // keep their prior state.
            if (data.Kind != DataKind.New)
            {
                Read(data);
            }
        }

        protected abstract void Read(Data data);

        public virtual void ApplyChanges(Data data)
        {
            _property.SetValue(data, Value);
        }

        public abstract object Value { get; }

        public void UpdateDirty()
        {
            _owner.UpdateDirty(this);
            if (IsDirty)
            {
                ValidateData();
            }
        }

        public abstract bool IsDirty { get; }

        public virtual bool ValidateData()
        {
            // A disabled control, or one hidden for a multi-selection, is never reported invalid
            // and loses any error shown.
            if (!IsInUse)
            {
                ClearError();
                return true;
            }

            string name;
            if (_showError != null)
            {
                // The label text names the field in messages, so "Display name:" becomes "Display
                // name".
                name = _showError.Text;
                if (name.EndsWith(":"))
                {
                    name = name.Substring(0, name.Length - 1).Trim();
                }
            }
            else
            {
                name = _property.Name;
            }

            var error = _property.ValidateData(name, Value, _isMultiEditing);
            if (error != null)
            {
                ShowError(error);
                return false;
            }

            ClearError();
            return true;
        }

        private void ShowError(string message)
        {
            if (_showError != null)
            {
                _showError.ForeColor = Color.Red;
            }

            ToolTip?.SetToolTip(_control, message);
        }

        private void ClearError()
        {
            if (_showError != null)
            {
                // Restoring the bound control's ForeColor, rather than a saved label colour, ends
                // the red error marking.
                _showError.ForeColor = _control.ForeColor;
            }

            ToolTip?.SetToolTip(_control, null);
        }

        public DataBinding DisallowMulti(params Control[] additional)
        {
            _allowMultiEditing = false;
            _multiEditingAdditional = additional;
            return this;
        }

        private bool CheckMultiEdit(Data data)
        {
            _isMultiEditing = data.Kind == DataKind.Multi;

            // Single, empty and new data always pass, while multi data passes only while
            // multi-editing is allowed. On failure the control and the extra controls from
            // DisallowMulti are hidden, and SetData skips Read.
            if (data.Kind != DataKind.Multi || _allowMultiEditing)
            {
                ApplyMultiEdit(true);
                return true;
            }
            else
            {
                ApplyMultiEdit(false);
                return false;
            }
        }

        private void ApplyMultiEdit(bool allow)
        {
            _isMultiEditingEffectivelyAllowed = allow;

            if (allow)
            {
                foreach (var ctrl in _multiEditHiddenControls)
                {
                    ctrl.Visible = true;
                }
                _multiEditHiddenControls.Clear();
            }
            else
            {
                _multiEditHiddenControls.Clear();

                _control.Visible = false;
                _multiEditHiddenControls.Add(_control);

                if (_multiEditingAdditional != null)
                {
                    foreach (var ctrl in _multiEditingAdditional)
                    {
                        ctrl.Visible = false;
                        _multiEditHiddenControls.Add(ctrl);
                    }
                }
            }
        }

        private bool IsInUse
        {
            get
            {
                if (!_control.Enabled)
                {
                    return false;
                }
                return _isMultiEditingEffectivelyAllowed;
            }
        }
    }
}
