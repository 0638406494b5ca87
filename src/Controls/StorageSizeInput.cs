/*
 * Lets the user enter a storage size as a number plus a unit (Mb or Gb) and exposes it as a
 * nullable count of Mb. Reading Value multiplies the number by the unit's factor; writing it picks
 * the largest unit that divides the size exactly. Either inner control's change surfaces as
 * ValueChanged. Bind wraps the control in a nested DataBinding that loads a UInt property and
 * tracks edits.
 */
using LordeTo.Binding;
using static LordeTo.Binding.Property;
using LordeTo.UI;
using System;
using System.Windows.Forms;

namespace LordeTo.Controls
{
    public partial class StorageSizeInput : UserControl
    {
        private class DataBinding : Binding.DataBinding
        {
            private readonly StorageSizeInput _control;
            private readonly Binding.Property.UInt _property;
            private uint? _initialValue;

            public DataBinding(ControlBase controlBase, StorageSizeInput control, Binding.Property.UInt property)
                : base(controlBase, control, property, null)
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

            public override bool IsDirty
            {
                get
                {
                    // Dirty means the current size differs from what Read last loaded; null equals
                    // only null.
                    return (_control.Value != _initialValue);
                }
            }

            protected override void Read(Data data)
            {
                _initialValue = this._property.GetValue(data);
                _control.Value = this._initialValue;
            }

            public override bool ValidateData()
            {
                return true;
            }

            public override object Value
            {
                get
                {
                    return (int?)_control.Value;
                }
            }
        }



        public StorageSizeInput()
        {
            InitializeComponent();
            // DisplayMember Name and ValueMember Value come from the designer; index 0 makes Mb
            // the starting unit.
            this.comboBoxUnit.DataSource = UNITS;
            this.comboBoxUnit.Width = UIUtil.DropDownWidth(this.comboBoxUnit) + 18;
            this.comboBoxUnit.SelectedIndex = 0;
        }

        public Binding.DataBinding Bind(ControlBase controlBase, Binding.Property.UInt property)
        {
            DataBinding dataBinding = new DataBinding(controlBase, this, property);
            // Returned so the caller can Unbind it later, as QuotaControl does when rebinding.
            controlBase.AddBinding(dataBinding);
            return dataBinding;
        }

        struct Unit
        {
            public string Name { get; set; }
            public uint Value { get; set; }
        }

        /// <summary>
        /// Factors are in Mb and must stay ascending, because the Value setter scans upward and
        /// stops at the first unit that fails to divide.
        /// </summary>
        static readonly Unit[] UNITS = new[] { 
            new Unit { Name = "Mb", Value = 1 },
            new Unit { Name = "Gb", Value = 1024 } };

        public uint? Value
        {
            get
            {
                // For example 3 with Gb selected yields 3 * 1024 = 3072.
                int? value = (int?) numericValue.Value;
                if (value == null)
                    return null;
                else
                    return (uint)value * ((Unit)comboBoxUnit.SelectedItem).Value;
            }
            set
            {
                if (value == null)
                {
                    this.numericValue.Value = null;
                    this.comboBoxUnit.SelectedIndex = 0;
                }
                else
                {
                    int i = 0;
                    // Zero stays in Mb; 2048 passes the Gb test (2048 / 1024 * 1024 = 2048) and
                    // shows as 2 Gb, while 1500 fails it (1024) and stays 1500 Mb.
                    if (value != 0)
                    {
                        for (; i + 1 < UNITS.Length; i++)
                        {
                            if (((value / UNITS[i + 1].Value) * UNITS[i + 1].Value) != value)
                                break;
                        }
                    }
                    // The unit is set before the number, so one assignment can raise ValueChanged
                    // twice, first with the old number and new unit.
                    this.comboBoxUnit.SelectedIndex = i;
                    this.numericValue.Value = (int)value.Value / UNITS[i].Value;
                }
            }
        }

        public event EventHandler ValueChanged;

        void numericValue_ValueChanged(object sender, EventArgs e)
        {
            if (this.ValueChanged != null)
                this.ValueChanged(sender, e);
        }

        void comboBoxUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ValueChanged != null)
                this.ValueChanged(sender, e);
        }
    }
}
