using LordeTo.Controls;
using System.Collections.Generic;

namespace LordeTo.Features
{
	/**
	 * Dialog displaying archive servers and allowing a user to edit the archive
	 * servers
	 */
	public partial class ArchiverDialog : ADObjectListDialog {
		private List<string> archivers;

		public ArchiverDialog(List<string> archivers) : base(null) {
			InitializeComponent(); 
			this.archivers = archivers;
			
			list.InitObjectListDialogExplicit(archivers, ADObjectControlBase.BrowsableObjectType.Computers, ADObjectControlBase.PropertyMode.Name);
			// Below the Value check level, the caption, text box and add button are hidden, so
			// servers cannot be typed in by name.
			if (Constants.Global.OBJECT_REFERENCE_CHECK < ADObjectControlBase.ObjectReferenceCheck.Value) {
				labelCaption.Visible = textBoxValue.Visible = buttonAdd.Visible = false;
			}
		}

		/**
		 * Get list of archive servers
		 */
		public IEnumerable<string> Archivers => list.GetItems();
	}
}
