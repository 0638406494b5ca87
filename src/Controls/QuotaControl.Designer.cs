using LordeTo.Binding;
using static LordeTo.Binding.Property;
using LordeTo.UI;
namespace LordeTo.Controls
{
    partial class QuotaControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuotaControl));
            this._layout = new System.Windows.Forms.TableLayoutPanel();
            this.checkUseQuota = new System.Windows.Forms.CheckBox();
            this.sizeWarningAt = new LordeTo.Controls.StorageSizeInput();
            this.labelWarningAt = new System.Windows.Forms.Label();
            this.labelSoftLimit = new System.Windows.Forms.Label();
            this.sizeSoftLimit = new LordeTo.Controls.StorageSizeInput();
            this.labelHardLimit = new System.Windows.Forms.Label();
            this.sizeHardLimit = new LordeTo.Controls.StorageSizeInput();
            this._layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // _layout
            // 
            resources.ApplyResources(this._layout, "_layout");
            this._layout.Controls.Add(this.checkUseQuota, 0, 0);
            this._layout.Controls.Add(this.sizeWarningAt, 1, 1);
            this._layout.Controls.Add(this.labelWarningAt, 0, 1);
            this._layout.Controls.Add(this.labelSoftLimit, 0, 2);
            this._layout.Controls.Add(this.sizeSoftLimit, 1, 2);
            this._layout.Controls.Add(this.labelHardLimit, 0, 3);
            this._layout.Controls.Add(this.sizeHardLimit, 1, 3);
            this._layout.Name = "_layout";
            // 
            // checkUseQuota
            // 
            resources.ApplyResources(this.checkUseQuota, "checkUseQuota");
            this._layout.SetColumnSpan(this.checkUseQuota, 2);
            this.checkUseQuota.Name = "checkUseQuota";
            this.checkUseQuota.UseVisualStyleBackColor = true;
            this.checkUseQuota.CheckedChanged += new System.EventHandler(this.checkUseQuota_CheckedChanged);
            // 
            // sizeWarningAt
            // 
            resources.ApplyResources(this.sizeWarningAt, "sizeWarningAt");
            this.sizeWarningAt.Name = "sizeWarningAt";
            this.sizeWarningAt.Value = ((uint?)(0u));
            // 
            // labelWarningAt
            // 
            resources.ApplyResources(this.labelWarningAt, "labelWarningAt");
            this.labelWarningAt.Name = "labelWarningAt";
            // 
            // labelSoftLimit
            // 
            resources.ApplyResources(this.labelSoftLimit, "labelSoftLimit");
            this.labelSoftLimit.Name = "labelSoftLimit";
            // 
            // sizeSoftLimit
            // 
            resources.ApplyResources(this.sizeSoftLimit, "sizeSoftLimit");
            this.sizeSoftLimit.Name = "sizeSoftLimit";
            this.sizeSoftLimit.Value = ((uint?)(0u));
            // 
            // labelHardLimit
            // 
            resources.ApplyResources(this.labelHardLimit, "labelHardLimit");
            this.labelHardLimit.Name = "labelHardLimit";
            // 
            // sizeHardLimit
            // 
            resources.ApplyResources(this.sizeHardLimit, "sizeHardLimit");
            this.sizeHardLimit.Name = "sizeHardLimit";
            this.sizeHardLimit.Value = ((uint?)(0u));
            // 
            // QuotaControl
            // 
            this.Controls.Add(this._layout);
            this.Name = "QuotaControl";
            resources.ApplyResources(this, "$this");
            this._layout.ResumeLayout(false);
            this._layout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _layout;
        private System.Windows.Forms.CheckBox checkUseQuota;
        private StorageSizeInput sizeWarningAt;
        private System.Windows.Forms.Label labelWarningAt;
        private System.Windows.Forms.Label labelSoftLimit;
        private StorageSizeInput sizeSoftLimit;
        private System.Windows.Forms.Label labelHardLimit;
        private StorageSizeInput sizeHardLimit;
    }
}
