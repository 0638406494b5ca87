using static LordeTo.Binding.Property;
using LordeTo.UI;
using System;
namespace LordeTo.Controls
{
    partial class ServerGeneralControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerGeneralControl));
            this._layout = new System.Windows.Forms.TableLayoutPanel();
            this.checkPublicStore = new System.Windows.Forms.CheckBox();
            this.labelProxyURL = new System.Windows.Forms.Label();
            this.textProxyURL = new System.Windows.Forms.TextBox();
            this.labelFilePath = new System.Windows.Forms.Label();
            this.textFilePath = new System.Windows.Forms.TextBox();
            this.labelSSLPort = new System.Windows.Forms.Label();
            this.labelHTTPPort = new System.Windows.Forms.Label();
            this.checkLanmedorServer = new System.Windows.Forms.CheckBox();
            this.labelAddress = new System.Windows.Forms.Label();
            this.textAddress = new System.Windows.Forms.TextBox();
            this.numericHTTPPort = new LordeTo.UI.NullableNumericUpDown();
            this.numericSSLPort = new LordeTo.UI.NullableNumericUpDown();
            this._layout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericHTTPPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSSLPort)).BeginInit();
            this.SuspendLayout();
            // 
            // _layout
            // 
            resources.ApplyResources(this._layout, "_layout");
            this._layout.Controls.Add(this.checkPublicStore, 0, 6);
            this._layout.Controls.Add(this.labelProxyURL, 0, 5);
            this._layout.Controls.Add(this.textProxyURL, 1, 5);
            this._layout.Controls.Add(this.labelFilePath, 0, 4);
            this._layout.Controls.Add(this.textFilePath, 1, 4);
            this._layout.Controls.Add(this.labelSSLPort, 0, 3);
            this._layout.Controls.Add(this.labelHTTPPort, 0, 2);
            this._layout.Controls.Add(this.checkLanmedorServer, 0, 0);
            this._layout.Controls.Add(this.labelAddress, 0, 1);
            this._layout.Controls.Add(this.textAddress, 1, 1);
            this._layout.Controls.Add(this.numericHTTPPort, 1, 2);
            this._layout.Controls.Add(this.numericSSLPort, 1, 3);
            this._layout.Name = "_layout";
            // 
            // checkPublicStore
            // 
            resources.ApplyResources(this.checkPublicStore, "checkPublicStore");
            this._layout.SetColumnSpan(this.checkPublicStore, 2);
            this.checkPublicStore.Name = "checkPublicStore";
            this.checkPublicStore.UseVisualStyleBackColor = true;
            // 
            // labelProxyURL
            // 
            resources.ApplyResources(this.labelProxyURL, "labelProxyURL");
            this.labelProxyURL.Name = "labelProxyURL";
            // 
            // textProxyURL
            // 
            resources.ApplyResources(this.textProxyURL, "textProxyURL");
            this.textProxyURL.Name = "textProxyURL";
            // 
            // labelFilePath
            // 
            resources.ApplyResources(this.labelFilePath, "labelFilePath");
            this.labelFilePath.Name = "labelFilePath";
            // 
            // textFilePath
            // 
            resources.ApplyResources(this.textFilePath, "textFilePath");
            this.textFilePath.Name = "textFilePath";
            // 
            // labelSSLPort
            // 
            resources.ApplyResources(this.labelSSLPort, "labelSSLPort");
            this.labelSSLPort.Name = "labelSSLPort";
            // 
            // labelHTTPPort
            // 
            resources.ApplyResources(this.labelHTTPPort, "labelHTTPPort");
            this.labelHTTPPort.Name = "labelHTTPPort";
            // 
            // checkLanmedorServer
            // 
            resources.ApplyResources(this.checkLanmedorServer, "checkLanmedorServer");
            this._layout.SetColumnSpan(this.checkLanmedorServer, 2);
            this.checkLanmedorServer.Name = "checkLanmedorServer";
            this.checkLanmedorServer.UseVisualStyleBackColor = true;
            this.checkLanmedorServer.CheckedChanged += new System.EventHandler(this.checkLanmedorServer_CheckedChanged);
            // 
            // labelAddress
            // 
            resources.ApplyResources(this.labelAddress, "labelAddress");
            this.labelAddress.Name = "labelAddress";
            // 
            // textAddress
            // 
            resources.ApplyResources(this.textAddress, "textAddress");
            this.textAddress.Name = "textAddress";
            // 
            // numericHTTPPort
            // 
            resources.ApplyResources(this.numericHTTPPort, "numericHTTPPort");
            this.numericHTTPPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericHTTPPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericHTTPPort.Name = "numericHTTPPort";
            this.numericHTTPPort.Value = new decimal(new int[] {
            236,
            0,
            0,
            0});
            // 
            // numericSSLPort
            // 
            resources.ApplyResources(this.numericSSLPort, "numericSSLPort");
            this.numericSSLPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericSSLPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericSSLPort.Name = "numericSSLPort";
            this.numericSSLPort.Value = new decimal(new int[] {
            237,
            0,
            0,
            0});
            // 
            // ServerGeneralControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderVisible = LordeTo.UI.ControlBase.BorderVisibleMode.TextOnly;
            this.Controls.Add(this._layout);
            this.MinimumSize = new System.Drawing.Size(38, 16);
            this.Name = "ServerGeneralControl";
            this._layout.ResumeLayout(false);
            this._layout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericHTTPPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSSLPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _layout;
        private System.Windows.Forms.CheckBox checkPublicStore;
        private System.Windows.Forms.Label labelProxyURL;
        private System.Windows.Forms.TextBox textProxyURL;
        private System.Windows.Forms.Label labelFilePath;
        private System.Windows.Forms.TextBox textFilePath;
        private System.Windows.Forms.Label labelSSLPort;
        private System.Windows.Forms.Label labelHTTPPort;
        private System.Windows.Forms.CheckBox checkLanmedorServer;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.TextBox textAddress;
        private NullableNumericUpDown numericHTTPPort;
        private NullableNumericUpDown numericSSLPort;
    }
}
