using LordeTo.UI;
namespace LordeTo.Controls
{
    partial class StorageSizeInput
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
            if (disposing && (components != null))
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
            this._layout = new System.Windows.Forms.TableLayoutPanel();
            this.numericValue = new LordeTo.UI.NullableNumericUpDown();
            this.comboBoxUnit = new System.Windows.Forms.ComboBox();
            this._layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericValue)).BeginInit();
            this.SuspendLayout();
            // 
            // _layout
            // 
            this._layout.AutoSize = true;
            this._layout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._layout.ColumnCount = 2;
            this._layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._layout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._layout.Controls.Add(this.numericValue, 0, 0);
            this._layout.Controls.Add(this.comboBoxUnit, 1, 0);
            this._layout.Dock = System.Windows.Forms.DockStyle.Fill;
            this._layout.Location = new System.Drawing.Point(0, 0);
            this._layout.Margin = new System.Windows.Forms.Padding(0);
            this._layout.Name = "_layout";
            this._layout.RowCount = 1;
            this._layout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._layout.Size = new System.Drawing.Size(115, 21);
            this._layout.TabIndex = 0;
            // 
            // numericValue
            // 
            this.numericValue.AllowNull = true;
            this.numericValue.AutoSize = true;
            this.numericValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericValue.Location = new System.Drawing.Point(0, 0);
            this.numericValue.Margin = new System.Windows.Forms.Padding(0);
            this.numericValue.Maximum = new decimal(new int[] {
            10240,
            0,
            0,
            0});
            this.numericValue.Name = "numericValue";
            this.numericValue.Size = new System.Drawing.Size(56, 20);
            this.numericValue.TabIndex = 0;
            this.numericValue.ThousandsSeparator = true;
            this.numericValue.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericValue.ValueChanged += new System.EventHandler(this.numericValue_ValueChanged);
            // 
            // comboBoxUnit
            // 
            this.comboBoxUnit.DisplayMember = "Name";
            this.comboBoxUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnit.FormattingEnabled = true;
            this.comboBoxUnit.Location = new System.Drawing.Point(59, 0);
            this.comboBoxUnit.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.comboBoxUnit.Name = "comboBoxUnit";
            this.comboBoxUnit.Size = new System.Drawing.Size(56, 21);
            this.comboBoxUnit.TabIndex = 1;
            this.comboBoxUnit.ValueMember = "Value";
            this.comboBoxUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnit_SelectedIndexChanged);
            // 
            // StorageSizeInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._layout);
            this.Name = "StorageSizeInput";
            this.Size = new System.Drawing.Size(115, 21);
            this._layout.ResumeLayout(false);
            this._layout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _layout;
        private NullableNumericUpDown numericValue;
        private System.Windows.Forms.ComboBox comboBoxUnit;
    }
}
