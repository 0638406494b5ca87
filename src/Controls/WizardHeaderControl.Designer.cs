using LordeTo.Properties;
namespace LordeTo.Controls
{
    partial class WizardHeaderControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardHeaderControl));
            this._layout = new System.Windows.Forms.TableLayoutPanel();
            this.icon = new System.Windows.Forms.PictureBox();
            this.labelCreateIn = new System.Windows.Forms.Label();
            this.labelCreateInValue = new System.Windows.Forms.Label();
            this.labelLine = new System.Windows.Forms.Label();
            this._layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.icon)).BeginInit();
            this.SuspendLayout();
            // 
            // _layout
            // 
            resources.ApplyResources(this._layout, "_layout");
            this._layout.Controls.Add(this.icon, 0, 0);
            this._layout.Controls.Add(this.labelCreateIn, 1, 0);
            this._layout.Controls.Add(this.labelCreateInValue, 2, 0);
            this._layout.Controls.Add(this.labelLine, 0, 1);
            this._layout.Name = "_layout";
            // 
            // icon
            // 
            this.icon.Image = Resources.Lanmedor;
            this.icon.InitialImage = Resources.Lanmedor;
            resources.ApplyResources(this.icon, "icon");
            this.icon.Name = "icon";
            this.icon.TabStop = false;
            // 
            // labelCreateIn
            // 
            resources.ApplyResources(this.labelCreateIn, "labelCreateIn");
            this.labelCreateIn.Name = "labelCreateIn";
            // 
            // labelCreateInValue
            // 
            resources.ApplyResources(this.labelCreateInValue, "labelCreateInValue");
            this.labelCreateInValue.Name = "labelCreateInValue";
            // 
            // labelLine
            // 
            this.labelLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._layout.SetColumnSpan(this.labelLine, 3);
            resources.ApplyResources(this.labelLine, "labelLine");
            this.labelLine.Name = "labelLine";
            // 
            // WizardHeaderControl
            // 
            this.AutoEnable = false;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._layout);
            this.Name = "WizardHeaderControl";
            this._layout.ResumeLayout(false);
            this._layout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.icon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _layout;
        private System.Windows.Forms.PictureBox icon;
        private System.Windows.Forms.Label labelCreateIn;
        private System.Windows.Forms.Label labelCreateInValue;
        private System.Windows.Forms.Label labelLine;
    }
}
