using System.Collections.Generic;
using System.Windows.Forms;
using LordeTo.Binding;

namespace LordeTo.Features {
	/* Although this name is a bit confusing, this is the feature for the
	 * Archiver plug-in, which has different semantics. */
	public class ArchiverFeature : Feature {
		private readonly List<string> _archiversInitial;
		private bool isConflict;

		private List<string> _archivers = new List<string>();
		private static readonly Binding.Property.List<string> PROPERTY_ARCHIVERS
			= new Binding.Property.List<string>("UserArchiveServers");
		public ArchiverFeature(PropertyPages.FeaturesPropertyPage page)
				: base(page, "Archiving", "Archiver", null) {
			_archiversInitial = PROPERTY_ARCHIVERS.GetValue(page.Data);
			// A separate list is kept, so IsDirty can compare edits against the initial values.
			if(_archiversInitial != null)
				foreach(string archiver in _archiversInitial)
					_archivers.Add(archiver);
			isConflict = PROPERTY_ARCHIVERS.GetValueRaw(page.Data).IsConflict;
			// Set after the list is loaded, since State derives from the server list and not from
			// the enabled or disabled lists.
			InitialState = State;
		}

		/* Getter overridden from base */
		public override FeatureEnabledState? State {
			get {
				if (isConflict)
					return FeatureEnabledState.Conflict;
				// At least one archive server means Enabled, and an empty list means Disabled.
				return _archivers.Count > 0 ?
					FeatureEnabledState.Enabled : FeatureEnabledState.Disabled;
			}

			// State always derives from the server list, so assigned values are ignored.
			set {
				/* Setter can't do anything. */
			}
		}
		/// <summary>
		/// Order is ignored: [a, b] against an initial [b, a] is not dirty.
		/// </summary>
		public override bool IsDirty {
			get {
				/* If counts differ, something definitely changed. */
				if(_archiversInitial.Count != _archivers.Count)
					return true;
				/* If all values are present in both collections, there are
				 * definitely no changes (the counts are the same). */
				foreach(string archiver in _archivers)
					if(!_archiversInitial.Contains(archiver))
						return true;
				return false;
			}
		}
		/* Apply changes to given binding data set - these are only applied if
		 * anything changed. */
		public override bool ApplyChanges(Data data) {
			if(IsDirty)
				PROPERTY_ARCHIVERS.SetValue(data, _archivers);
			// Always true, so FeaturesCollection never writes this feature to the enabled or
			// disabled lists.
			return true;
		}
		/* Create control for this feature, with our mandated controls
		 * methods as well. */
		public override Control CreateControl() {
			return CreateControl(SelectArchivers);
		}

		/* Select archivers in config */
		private void SelectArchivers() {
			using(ArchiverDialog editor = new ArchiverDialog(_archivers))
				if(editor.ShowDialog() == DialogResult.OK) {
					// The list is only replaced when the dialog returns OK; cancelling keeps the
					// current servers.
					_archivers.Clear();
					_archivers.AddRange(editor.Archivers);
					UpdateDirty();
				}
		}
	}
}
