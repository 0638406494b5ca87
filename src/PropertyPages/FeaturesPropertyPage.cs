/*
 * Lists the user's features, each with its own state control. A FeaturesCollection built over this
 * page is recreated on every data change. Features report edits through OnFeatureChanged, IsDirty
 * combines the base state with each feature's, and applying the changes writes the features after
 * the base page.
 */
using System.Linq;
using System.Windows.Forms;

using LordeTo.Binding;
using LordeTo.Controls;
using LordeTo.Features;
using LordeTo.UI;

namespace LordeTo.PropertyPages
{
	/// <summary>
	/// The features of a user, each with its state, built from the page's data.
	/// </summary>
	public class FeaturesPropertyPage : PropertyPageBase
	{
		private readonly ControlListView listFeatures = new ControlListView { Name = "listFeatures", Dock = DockStyle.Fill, FullRowSelect = true };
		private FeaturesCollection _features;

		public FeaturesPropertyPage()
		{
			listFeatures.Columns.Add("Feature");
			listFeatures.Columns.Add("State");
			Controls.Add(listFeatures);
		}

		protected override void OnDataChanged(Data data)
		{
			base.OnDataChanged(data);
			// Cleared first, so null data leaves an empty list and nothing to apply.
			_features = null;
			listFeatures.ClearItems();
			if (data == null)
				return;
			var features = new FeaturesCollection(this);
			foreach (var feature in features)
				listFeatures.AddItem(feature.Name, feature.CreateControl());
			// Assigned only after every row has been added.
			_features = features;
		}

		public void OnFeatureChanged(Feature feature)
		{
			UpdateDirty();
		}

		public override bool IsDirty
		{
			get { return base.IsDirty || (_features != null && _features.Any(f => f.IsDirty)); }
		}

		protected override void OnApplyChanges(Data data)
		{
			base.OnApplyChanges(data);
			_features?.ApplyChanges();
		}
	}
}
