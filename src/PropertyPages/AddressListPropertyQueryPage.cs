/*
 * Builds a property page that places a general header above a dynamic list control in one table
 * layout, taking sizes, text and placement from the page's resources.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LordeTo.UI;
using LordeTo.Controls;

namespace LordeTo.PropertyPages
{
	public class AddressListPropertyQueryPage : PropertyPageBase {
		#region Generated Members
		private IContainer components = null;
		private TableLayoutPanel _layout;
		private LordeTo.Controls.GeneralHeaderControl generalHeaderControl1;
		private LordeTo.Controls.DynamicListControl dynamicListControl1;

		public AddressListPropertyQueryPage() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only rows 0 and 2 of the layout are filled; layout is suspended while the children are
		/// set up, then resumed once.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddressListPropertyQueryPage));
			this._layout = new System.Windows.Forms.TableLayoutPanel();
			this.generalHeaderControl1 = new LordeTo.Controls.GeneralHeaderControl();
			this.dynamicListControl1 = new LordeTo.Controls.DynamicListControl();
			this._layout.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this._layout, "_layout");
			this._layout.Controls.Add(this.generalHeaderControl1, 0, 0);
			this._layout.Controls.Add(this.dynamicListControl1, 0, 2);
			this._layout.Name = "_layout";
			this.generalHeaderControl1.AutoEnable = true;
			resources.ApplyResources(this.generalHeaderControl1, "generalHeaderControl1");
			this.generalHeaderControl1.BorderVisible = LordeTo.UI.ControlBase.BorderVisibleMode.NotVisible;
			this.generalHeaderControl1.Name = "generalHeaderControl1";
			this.dynamicListControl1.AutoEnable = true;
			resources.ApplyResources(this.dynamicListControl1, "dynamicListControl1");
			this.dynamicListControl1.BorderVisible = LordeTo.UI.ControlBase.BorderVisibleMode.TextOnly;
			this.dynamicListControl1.Name = "dynamicListControl1";
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._layout);
			this.Name = "AddressListPropertyQueryPage";
			this._layout.ResumeLayout(false);
			this._layout.PerformLayout();
			this.ResumeLayout(false);
		} 
		#endregion
	}
} 
