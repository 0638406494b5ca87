/*
 * Edits one quota as an on/off switch plus three storage sizes (warning, soft limit, hard limit),
 * each bound to a named property of the owning ControlBase. Kind picks the property set:
 * UserDefault uses the UserDefault-prefixed names, while User and Company share the plain ones.
 * Rebind tears down and recreates all four bindings; it runs in the constructor and on every Kind
 * assignment.
 */
using LordeTo.Binding;
using static LordeTo.Binding.Property;
using LordeTo.UI;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LordeTo.Controls
{
    public partial class QuotaControl : ControlBase
    {
        static readonly Bool PROPERTY_QUOTA_OVERRIDE = new Bool("QuotaOverride");
        static readonly UInt PROPERTY_QUOTA_WARN = new UInt("QuotaWarn", null);
        static readonly UInt PROPERTY_QUOTA_HARD = new UInt("QuotaHard", null);
        static readonly UInt PROPERTY_QUOTA_SOFT = new UInt("QuotaSoft", null);

        /// <summary>
        /// The same four settings under separate names, used only when Kind is UserDefault.
        /// </summary>
        static readonly Bool PROPERTY_QUOTA_OVERRIDE_UD = new Bool("UserDefaultQuotaOverride");
        static readonly UInt PROPERTY_QUOTA_WARN_UD = new UInt("UserDefaultQuotaWarn", null);
        static readonly UInt PROPERTY_QUOTA_HARD_UD = new UInt("UserDefaultQuotaHard", null);
        static readonly UInt PROPERTY_QUOTA_SOFT_UD = new UInt("UserDefaultQuotaSoft", null);

        QuotaKind _quotaKind;

        public enum QuotaKind
        {
            User,
            UserDefault,
            Company
        }

        [Category("Lanmedor"), Localizable(true)]
        public string SwitchText
        {
            get { return checkUseQuota.Text; }
            set { checkUseQuota.Text = value; }
        }

        [Category("Lanmedor")]
        public QuotaKind Kind
        {
            get { return _quotaKind; }
            // Any assignment, even of the current value, rebuilds every binding so the control
            // reads and writes the matching property set.
            set { _quotaKind = value; Rebind(); }
        }

        /// <summary>
        /// Kept so Rebind can unbind each old binding before making its replacement; they are null
        /// only before the first Rebind.
        /// </summary>
        DataBinding _bindingCheckUseQuota;
        DataBinding _bindingSizeWarningAt;
        DataBinding _bindingSizeSoftLimit;
        DataBinding _bindingSizeHardLimit;

        public QuotaControl()
        {
            InitializeComponent();

            // CheckedChanged fires only on a change, so this call matches the rows' Enabled state
            // to the switch's starting state.
            checkUseQuota_CheckedChanged(checkUseQuota, null);
            Rebind();
        }

        void checkUseQuota_CheckedChanged(Object sender, EventArgs e)
        {
            labelWarningAt.Enabled = sizeWarningAt.Enabled = checkUseQuota.Checked;
            labelSoftLimit.Enabled = sizeSoftLimit.Enabled = checkUseQuota.Checked;
            labelHardLimit.Enabled = sizeHardLimit.Enabled = checkUseQuota.Checked;
        }

        void Rebind()
        {
            // Unbinding first means a Kind change leaves no earlier binding attached to a control.
            if (_bindingCheckUseQuota != null)
                _bindingCheckUseQuota.Unbind();
            _bindingCheckUseQuota = Binders.Bind(checkUseQuota, this, (Kind == QuotaKind.UserDefault) ? PROPERTY_QUOTA_OVERRIDE_UD : PROPERTY_QUOTA_OVERRIDE);
            if (_bindingSizeWarningAt != null)
                _bindingSizeWarningAt.Unbind();
            _bindingSizeWarningAt = sizeWarningAt.Bind(this, (Kind == QuotaKind.UserDefault) ? PROPERTY_QUOTA_WARN_UD : PROPERTY_QUOTA_WARN);
            if (_bindingSizeSoftLimit != null)
                _bindingSizeSoftLimit.Unbind();
            _bindingSizeSoftLimit = sizeSoftLimit.Bind(this, (Kind == QuotaKind.UserDefault) ? PROPERTY_QUOTA_SOFT_UD : PROPERTY_QUOTA_SOFT);
            if (_bindingSizeHardLimit != null)
                _bindingSizeHardLimit.Unbind();
            _bindingSizeHardLimit = sizeHardLimit.Bind(this, (Kind == QuotaKind.UserDefault) ? PROPERTY_QUOTA_HARD_UD : PROPERTY_QUOTA_HARD);
        }
    }
}
