/*
 * Builds a property page for a dynamic distribution list, with a header, a general object control
 * and an email address editor in one table layout.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LordeTo.Controls;
using LordeTo.UI;

namespace LordeTo.PropertyPages
{
	public class DynamicDistListPropertyPage : PropertyPageBase {
		#region Generated Members
		private IContainer components = null;
		private TableLayoutPanel _layout;
		private LordeTo.Controls.GeneralHeaderControl generalHeaderControl1;
		private LordeTo.Controls.LanmedorObjectGeneralControl lanmedorObjectGeneralControl1;
		private LordeTo.Controls.EmailAddressesControl emailAddresses;

		public DynamicDistListPropertyPage() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Row 2 stays empty; the email list is required but not multi-edit.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynamicDistListPropertyPage));
			this._layout = new System.Windows.Forms.TableLayoutPanel();
			this.generalHeaderControl1 = new LordeTo.Controls.GeneralHeaderControl();
			this.lanmedorObjectGeneralControl1 = new LordeTo.Controls.LanmedorObjectGeneralControl();
			this.emailAddresses = new LordeTo.Controls.EmailAddressesControl();
			this._layout.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this._layout, "_layout");
			this._layout.Controls.Add(this.generalHeaderControl1, 0, 0);
			this._layout.Controls.Add(this.lanmedorObjectGeneralControl1, 0, 1);
			this._layout.Controls.Add(this.emailAddresses, 0, 3);
			this._layout.Name = "_layout";
			this.generalHeaderControl1.AutoEnable = true;
			resources.ApplyResources(this.generalHeaderControl1, "generalHeaderControl1");
			this.generalHeaderControl1.BorderVisible = LordeTo.UI.ControlBase.BorderVisibleMode.NotVisible;
			this.generalHeaderControl1.MultiEdit = true;
			this.generalHeaderControl1.Name = "generalHeaderControl1";
			this.lanmedorObjectGeneralControl1.AutoEnable = true;
			resources.ApplyResources(this.lanmedorObjectGeneralControl1, "lanmedorObjectGeneralControl1");
			this.lanmedorObjectGeneralControl1.BorderVisible = LordeTo.UI.ControlBase.BorderVisibleMode.TextOnly;
			this.lanmedorObjectGeneralControl1.HasDescription = true;
			this.lanmedorObjectGeneralControl1.HideFromAB = false;
			this.lanmedorObjectGeneralControl1.LanmedorEnabled = true;
			this.lanmedorObjectGeneralControl1.MultiEdit = true;
			this.lanmedorObjectGeneralControl1.Name = "lanmedorObjectGeneralControl1";
			this.emailAddresses.AutoEnable = true;
			resources.ApplyResources(this.emailAddresses, "emailAddresses");
			this.emailAddresses.BorderVisible = LordeTo.UI.ControlBase.BorderVisibleMode.TextOnly;
			this.emailAddresses.MultiEdit = false;
			this.emailAddresses.Name = "emailAddresses";
			this.emailAddresses.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.emailAddresses.Required = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._layout);
			this.Name = "DynamicDistListPropertyPage";
			this._layout.ResumeLayout(false);
			this._layout.PerformLayout();
			this.ResumeLayout(false);
		} 
		#endregion
	}
} 
