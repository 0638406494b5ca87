/*
 * Builds a wizard page that holds a single create control in a table layout, sized and placed from
 * resources.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LordeTo.UI;

namespace LordeTo.PropertyPages {
	public class AddressListWizardCreatePage : WizardCreatePageBase {
		#region Generated Members
		private IContainer components = null;
		private TableLayoutPanel _layout;
		private LordeTo.Controls.WizardCreateControl wizardCreateControl1;

		public AddressListWizardCreatePage() {
			InitializeComponent();
			// Must come after InitializeComponent, since the control field is null until that call
			// creates it.
			this.CreateControl = wizardCreateControl1;
		}
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddressListWizardCreatePage));
			this._layout = new System.Windows.Forms.TableLayoutPanel();
			this.wizardCreateControl1 = new LordeTo.Controls.WizardCreateControl();
			this._layout.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this._layout, "_layout");
			this._layout.Controls.Add(this.wizardCreateControl1, 0, 0);
			this._layout.Name = "_layout";
			this.wizardCreateControl1.AutoEnable = true;
			resources.ApplyResources(this.wizardCreateControl1, "wizardCreateControl1");
			this.wizardCreateControl1.BorderVisible = LordeTo.UI.ControlBase.BorderVisibleMode.TextOnly;
			this.wizardCreateControl1.Name = "wizardCreateControl1";
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._layout);
			this.Name = "AddressListWizardCreatePage";
			this._layout.ResumeLayout(false);
			this._layout.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		} 
		#endregion
	}
} 
