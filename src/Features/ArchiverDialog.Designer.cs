namespace LordeTo.Features
{
	partial class ArchiverDialog
	{
		/**
		 * Required designer variable.
		 */
		private System.ComponentModel.IContainer components = null;

		/**
		 * Clean up any resources being used.
		 */
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchiverDialog));
			this.SuspendLayout();
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ArchiverDialog";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
