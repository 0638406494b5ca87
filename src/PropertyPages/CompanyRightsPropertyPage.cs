/*
 * Builds a rights page with two stacked lists, binding the view privilege to organizational units
 * and the admin privilege to users, by distinguished name.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LordeTo.UI;
using LordeTo.Controls;

namespace LordeTo.PropertyPages
{
	public class CompanyRightsPropertyPage : PropertyPageBase {
		#region Generated Members
		private IContainer components = null;
		private TableLayoutPanel _layout;
		private LordeTo.Controls.ADObjectListControl adRemoteView;
		private LordeTo.Controls.ADObjectListControl adRemoteAdministrators;

		public CompanyRightsPropertyPage() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The page itself is set to single-edit, although both lists allow multi-edit.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompanyRightsPropertyPage));
			this._layout = new System.Windows.Forms.TableLayoutPanel();
			this.adRemoteView = new LordeTo.Controls.ADObjectListControl();
			this.adRemoteAdministrators = new LordeTo.Controls.ADObjectListControl();
			this._layout.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this._layout, "_layout");
			this._layout.Controls.Add(this.adRemoteView, 0, 0);
			this._layout.Controls.Add(this.adRemoteAdministrators, 0, 1);
			this._layout.Name = "_layout";
			resources.ApplyResources(this.adRemoteView, "adRemoteView");
			this.adRemoteView.AutoEnable = true;
			this.adRemoteView.BorderVisible = LordeTo.UI.ControlBase.BorderVisibleMode.TextOnly;
			this.adRemoteView.ErrorLabel = null;
			this.adRemoteView.Mode = LordeTo.Controls.ADObjectControlBase.PropertyMode.DistinguishedName;
			this.adRemoteView.MultiEdit = true;
			this.adRemoteView.Name = "adRemoteView";
			this.adRemoteView.ObjectType = LordeTo.Controls.ADObjectControlBase.BrowsableObjectType.OrganizationalUnits;
			this.adRemoteView.PropertyName = "ViewPrivilege";
			this.adRemoteView.Required = false;
			resources.ApplyResources(this.adRemoteAdministrators, "adRemoteAdministrators");
			this.adRemoteAdministrators.AutoEnable = true;
			this.adRemoteAdministrators.BorderVisible = LordeTo.UI.ControlBase.BorderVisibleMode.TextOnly;
			this.adRemoteAdministrators.ErrorLabel = null;
			this.adRemoteAdministrators.Mode = LordeTo.Controls.ADObjectControlBase.PropertyMode.DistinguishedName;
			this.adRemoteAdministrators.MultiEdit = true;
			this.adRemoteAdministrators.Name = "adRemoteAdministrators";
			this.adRemoteAdministrators.ObjectType = LordeTo.Controls.ADObjectControlBase.BrowsableObjectType.Users;
			this.adRemoteAdministrators.PropertyName = "AdminPrivilege";
			this.adRemoteAdministrators.Required = false;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._layout);
			this.MultiEdit = false;
			this.Name = "CompanyRightsPropertyPage";
			this._layout.ResumeLayout(false);
			this._layout.PerformLayout();
			this.ResumeLayout(false);
		} 
		#endregion
	}
} 
