/*
 * Builds a quota property page with company and user-default quota controls side by side, and
 * beneath them two user pickers that bind the warning recipient properties as distinguished names.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LordeTo.UI;
using LordeTo.Controls;

namespace LordeTo.PropertyPages
{
	public class CompanyQuotaPropertyPage : PropertyPageBase {
		#region Generated Members
		private IContainer components = null;
		private TableLayoutPanel _layout;
		private LordeTo.Controls.QuotaControl quotaCompany;
		private LordeTo.Controls.QuotaControl quotaUserDefault;
		private LordeTo.Controls.ADObjectListControl adWarningRecipients;
		private LordeTo.Controls.ADObjectListControl adUserWarningRecipients;

		public CompanyQuotaPropertyPage() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Column 0 holds the company settings and column 1 the user settings.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompanyQuotaPropertyPage));
			this._layout = new System.Windows.Forms.TableLayoutPanel();
			this.quotaCompany = new LordeTo.Controls.QuotaControl();
			this.quotaUserDefault = new LordeTo.Controls.QuotaControl();
			this.adWarningRecipients = new LordeTo.Controls.ADObjectListControl();
			this.adUserWarningRecipients = new LordeTo.Controls.ADObjectListControl();
			this._layout.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this._layout, "_layout");
			this._layout.Controls.Add(this.quotaCompany, 0, 0);
			this._layout.Controls.Add(this.quotaUserDefault, 1, 0);
			this._layout.Controls.Add(this.adWarningRecipients, 0, 1);
			this._layout.Controls.Add(this.adUserWarningRecipients, 1, 1);
			this._layout.Name = "_layout";
			this.quotaCompany.AutoEnable = true;
			resources.ApplyResources(this.quotaCompany, "quotaCompany");
			this.quotaCompany.BorderVisible = LordeTo.UI.ControlBase.BorderVisibleMode.TextOnly;
			this.quotaCompany.Kind = LordeTo.Controls.QuotaControl.QuotaKind.Company;
			this.quotaCompany.MultiEdit = true;
			this.quotaCompany.Name = "quotaCompany";
			this.quotaUserDefault.AutoEnable = true;
			resources.ApplyResources(this.quotaUserDefault, "quotaUserDefault");
			this.quotaUserDefault.BorderVisible = LordeTo.UI.ControlBase.BorderVisibleMode.TextOnly;
			this.quotaUserDefault.Kind = LordeTo.Controls.QuotaControl.QuotaKind.UserDefault;
			this.quotaUserDefault.MultiEdit = true;
			this.quotaUserDefault.Name = "quotaUserDefault";
			resources.ApplyResources(this.adWarningRecipients, "adWarningRecipients");
			this.adWarningRecipients.AutoEnable = true;
			this.adWarningRecipients.BorderVisible = LordeTo.UI.ControlBase.BorderVisibleMode.TextOnly;
			this.adWarningRecipients.ErrorLabel = null;
			this.adWarningRecipients.Mode = LordeTo.Controls.ADObjectControlBase.PropertyMode.DistinguishedName;
			this.adWarningRecipients.MultiEdit = false;
			this.adWarningRecipients.Name = "adWarningRecipients";
			this.adWarningRecipients.ObjectType = LordeTo.Controls.ADObjectControlBase.BrowsableObjectType.Users;
			this.adWarningRecipients.PropertyName = "QuotaCompanyWarningRecipients";
			this.adWarningRecipients.Required = false;
			resources.ApplyResources(this.adUserWarningRecipients, "adUserWarningRecipients");
			this.adUserWarningRecipients.AutoEnable = true;
			this.adUserWarningRecipients.BorderVisible = LordeTo.UI.ControlBase.BorderVisibleMode.TextOnly;
			this.adUserWarningRecipients.ErrorLabel = null;
			this.adUserWarningRecipients.Mode = LordeTo.Controls.ADObjectControlBase.PropertyMode.DistinguishedName;
			this.adUserWarningRecipients.MultiEdit = false;
			this.adUserWarningRecipients.Name = "adUserWarningRecipients";
			this.adUserWarningRecipients.ObjectType = LordeTo.Controls.ADObjectControlBase.BrowsableObjectType.Users;
			this.adUserWarningRecipients.PropertyName = "QuotaUserWarningRecipients";
			this.adUserWarningRecipients.Required = false;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._layout);
			this.Name = "CompanyQuotaPropertyPage";
			this._layout.ResumeLayout(false);
			this._layout.PerformLayout();
			this.ResumeLayout(false);
		} 
		#endregion
	}
} 
