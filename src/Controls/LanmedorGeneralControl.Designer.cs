using LordeTo.Binding;
using LordeTo.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace LordeTo.Controls
{
	partial class LanmedorGeneralControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanmedorGeneralControl));
			this._layout = new System.Windows.Forms.TableLayoutPanel();
			this.checkBoxLanmedor = new System.Windows.Forms.CheckBox();
			this.comboBoxUserClass = new System.Windows.Forms.ComboBox();
			this.labelCapacity = new System.Windows.Forms.Label();
			this.checkBoxAddressBookHidden = new System.Windows.Forms.CheckBox();
			this.numericCapacity = new LordeTo.UI.NullableNumericUpDown();
			this._layout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericCapacity)).BeginInit();
			this.SuspendLayout();
			// 
			// _layout
			// 
			resources.ApplyResources(this._layout, "_layout");
			this._layout.Controls.Add(this.checkBoxLanmedor, 0, 0);
			this._layout.Controls.Add(this.comboBoxUserClass, 0, 1);
			this._layout.Controls.Add(this.labelCapacity, 0, 2);
			this._layout.Controls.Add(this.checkBoxAddressBookHidden, 0, 3);
			this._layout.Controls.Add(this.numericCapacity, 1, 2);
			this._layout.Name = "_layout";
			// 
			// checkBoxLanmedor
			// 
			resources.ApplyResources(this.checkBoxLanmedor, "checkBoxLanmedor");
			this._layout.SetColumnSpan(this.checkBoxLanmedor, 2);
			this.checkBoxLanmedor.Name = "checkBoxLanmedor";
			this.checkBoxLanmedor.UseVisualStyleBackColor = true;
			this.checkBoxLanmedor.CheckedChanged += new System.EventHandler(this.checkBoxLanmedor_CheckedChanged);
			// 
			// comboBoxUserClass
			// 
			this._layout.SetColumnSpan(this.comboBoxUserClass, 2);
			resources.ApplyResources(this.comboBoxUserClass, "comboBoxUserClass");
			this.comboBoxUserClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxUserClass.FormattingEnabled = true;
			this.comboBoxUserClass.Items.AddRange(new object[] {
			resources.GetString("comboBoxUserClass.Items"),
			resources.GetString("comboBoxUserClass.Items1"),
			resources.GetString("comboBoxUserClass.Items2"),
			resources.GetString("comboBoxUserClass.Items3"),
			resources.GetString("comboBoxUserClass.Items4"),
			resources.GetString("comboBoxUserClass.Items5")});
			this.comboBoxUserClass.Name = "comboBoxUserClass";
			this.comboBoxUserClass.SelectedIndexChanged += new System.EventHandler(this.comboBoxUserClass_SelectedIndexChanged);
			// 
			// labelCapacity
			// 
			resources.ApplyResources(this.labelCapacity, "labelCapacity");
			this.labelCapacity.Name = "labelCapacity";
			// 
			// checkBoxAddressBookHidden
			// 
			resources.ApplyResources(this.checkBoxAddressBookHidden, "checkBoxAddressBookHidden");
			this._layout.SetColumnSpan(this.checkBoxAddressBookHidden, 2);
			this.checkBoxAddressBookHidden.Name = "checkBoxAddressBookHidden";
			this.checkBoxAddressBookHidden.UseVisualStyleBackColor = true;
			// 
			// numericCapacity
			// 
			resources.ApplyResources(this.numericCapacity, "numericCapacity");
			this.numericCapacity.Maximum = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.numericCapacity.Name = "numericCapacity";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._layout);
			this.Name = "LanmedorGeneralControl";
			this._layout.ResumeLayout(false);
			this._layout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericCapacity)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TableLayoutPanel _layout;
		private System.Windows.Forms.CheckBox checkBoxLanmedor;
		private System.Windows.Forms.ComboBox comboBoxUserClass;
		private System.Windows.Forms.CheckBox checkBoxAddressBookHidden;
		private System.Windows.Forms.Label labelCapacity;
		private NullableNumericUpDown numericCapacity;
		#endregion
	}
}
