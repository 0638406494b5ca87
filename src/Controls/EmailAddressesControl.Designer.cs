using LordeTo.Binding;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LordeTo.Controls
{
	partial class EmailAddressesControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailAddressesControl));
			this._layout = new System.Windows.Forms.TableLayoutPanel();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonModify = new System.Windows.Forms.Button();
			this.buttonSetDefault = new System.Windows.Forms.Button();
			this.listAddresses = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this._layout.SuspendLayout();
			this.SuspendLayout();
			// 
			// _layout
			// 
			resources.ApplyResources(this._layout, "_layout");
			this._layout.Controls.Add(this.buttonAdd, 0, 1);
			this._layout.Controls.Add(this.buttonDelete, 1, 1);
			this._layout.Controls.Add(this.buttonModify, 0, 2);
			this._layout.Controls.Add(this.buttonSetDefault, 1, 2);
			this._layout.Controls.Add(this.listAddresses, 0, 0);
			this._layout.Name = "_layout";
			// 
			// buttonAdd
			// 
			resources.ApplyResources(this.buttonAdd, "buttonAdd");
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonDelete
			// 
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.UseVisualStyleBackColor = true;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonModify
			// 
			resources.ApplyResources(this.buttonModify, "buttonModify");
			this.buttonModify.Name = "buttonModify";
			this.buttonModify.UseVisualStyleBackColor = true;
			this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
			// 
			// buttonSetDefault
			// 
			resources.ApplyResources(this.buttonSetDefault, "buttonSetDefault");
			this.buttonSetDefault.Name = "buttonSetDefault";
			this.buttonSetDefault.UseVisualStyleBackColor = true;
			this.buttonSetDefault.Click += new System.EventHandler(this.buttonSetDefault_Click);
			// 
			// listAddresses
			// 
			this.listAddresses.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1});
			this._layout.SetColumnSpan(this.listAddresses, 2);
			resources.ApplyResources(this.listAddresses, "listAddresses");
			this.listAddresses.FullRowSelect = true;
			this.listAddresses.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listAddresses.HideSelection = false;
			this.listAddresses.MultiSelect = false;
			this.listAddresses.Name = "listAddresses";
			this.listAddresses.ShowGroups = false;
			this.listAddresses.ShowItemToolTips = true;
			this.listAddresses.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listAddresses.UseCompatibleStateImageBehavior = false;
			this.listAddresses.View = System.Windows.Forms.View.Details;
			this.listAddresses.SelectedIndexChanged += new System.EventHandler(this.listAddresses_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderVisible = LordeTo.UI.ControlBase.BorderVisibleMode.TextOnly;
			this.Controls.Add(this._layout);
			this.MinimumSize = new System.Drawing.Size(67, 25);
			this.Name = "EmailAddressesControl";
			this._layout.ResumeLayout(false);
			this._layout.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.Windows.Forms.TableLayoutPanel _layout;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonModify;
		private System.Windows.Forms.Button buttonSetDefault;
		private System.Windows.Forms.ListView listAddresses;
		private System.Windows.Forms.ColumnHeader columnHeader1;

		#endregion
	}
}
