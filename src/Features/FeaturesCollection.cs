using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LordeTo.Binding;

namespace LordeTo.Features  {
	/** Collection of available features. Some of these features are determined
	 * at run-time, because custom features (which can be added to Grapi) would
	 * otherwise not appear until the developers release a new version of
	 * LordeTo. */
	public class FeaturesCollection : IEnumerable<Feature> {
		private static readonly Binding.Property.List<string> PROPERTY_ENABLED
			= new Binding.Property.List<string>("EnabledFeatures");
		private static readonly Binding.Property.List<string> PROPERTY_DISABLED
			= new Binding.Property.List<string>("DisabledFeatures");
		/* List of currently available features */
		private readonly List<Feature> _features = new List<Feature>();
		/* Initial enabled states. Conflicts are already computed when creating
		 * this object, so no need to re-compute this. */
		private readonly Dictionary<string, FeatureEnabledState> _initialStates;
		/* Page this collection is placed on */
		private readonly PropertyPages.FeaturesPropertyPage _page;

		/* Construct features collection, based on given page and object's
		 * properties. */
		public FeaturesCollection(PropertyPages.FeaturesPropertyPage page) {
			_page = page;
			/* Fetch initial feature states. This is used to determine what
			 * features are really available on a certain object and ensures
			 * that features either won't appear in multiple (and contradictory)
			 * lists, or that features do appear that aren't available in this
			 * list. Combines states with all available objects. */
			foreach(Data d in page.Data.IndividualDatas) {
				Dictionary<string, FeatureEnabledState> states
					= GetFeatureStates(d);
				// Merge starts from null, so the first object's states become the base. Example:
				// IMAP Enabled on one user and Disabled on another gives Conflict, as does POP3
				// set on only one of them.
				_initialStates = MergeFeatureStates(_initialStates, states);
			}
			// With no individual objects, nothing was merged, and every feature keeps its default
			// state.
			if(_initialStates == null)
				_initialStates = new Dictionary<string, FeatureEnabledState>();
			/* Add all features that we know of */
			AddFeature(new ArchiverFeature(page));
			AddFeature(new Feature(page, "MailProtocol", "IMAP", null));
			AddFeature(new Feature(page, "MailProtocol", "POP3", null));
			AddFeature(new Feature(page, "Client", "Mobile", null));
			AddFeature(new Feature(page, "Client", "Outlook", null));
			AddFeature(new Feature(page, "Client", "WebApp", null));
			foreach(KeyValuePair<string, string> p in Constants.Features.FEATURES)
				AddFeature(new Feature(page, "Custom", p.Value, p.Key));
			// Must run after the known features are added, so it only adds stored keys that match
			// none of them.
			AddFeaturePresent(page);
		}

		/**
		 * Merge two dictionaries containing features
		 */
		private static Dictionary<string, FeatureEnabledState> MergeFeatureStates(
				Dictionary<string, FeatureEnabledState> target, Dictionary<string, FeatureEnabledState> source) {
			// On the first call the source itself becomes the accumulator; it is a fresh
			// dictionary from GetFeatureStates, so writing to it later is harmless. The second
			// pass takes a snapshot of the keys with ToArray because the dictionary is written
			// while its keys are read.
			if(target == null)
				return source;
			/* First pass: values in source that are missing from target or differ are marked as conflict */
			foreach (var kvp in source.Where(x => !target.ContainsKey(x.Key) || !target[x.Key].Equals(x.Value)))
				target[kvp.Key] = FeatureEnabledState.Conflict;
			/* Second pass: values in target but not in source are marked as conflict */
			foreach(string key in target.Keys.Where(x => !source.ContainsKey(x)).ToArray())
				target[key] = FeatureEnabledState.Conflict;
			return target;
		}

		/* Get dictionary of features, mapped with their state, in given binding
		 * data object. Absent features are not added to the returned
		 * dictionary. */
		private static Dictionary<string, FeatureEnabledState> GetFeatureStates(Data data) {
			Dictionary<string, FeatureEnabledState> dict 
			= new Dictionary<string, FeatureEnabledState>();
			List<string> enabled = PROPERTY_ENABLED.GetValue(data);
			List<string> disabled = PROPERTY_DISABLED.GetValue(data);
			// A key found in both the enabled and the disabled list ends up as Conflict.
			foreach(string key in enabled)
				AddFeatureState(dict, key, FeatureEnabledState.Enabled);
			foreach(string key in disabled)
				AddFeatureState(dict, key, FeatureEnabledState.Disabled);
			return dict;
		}
		/* Add feature state to given dictionary of feature states. If feature
		 * is already there with a different enabled state, state is set to
		 * Conflict. If feature is already there with same state, it is ignored.
		 */
		private static void AddFeatureState(Dictionary<string,
				FeatureEnabledState> states, string feature,
				FeatureEnabledState state) {
			FeatureEnabledState oldstate;
			if(states.TryGetValue(feature, out oldstate)) {
				/* Feature already present; mark as conflict if the states differ. */
				if(oldstate != state)
					states[feature] = FeatureEnabledState.Conflict;
			}
			/* Feature wasn't present yet, add. */
			else
				states.Add(feature, state);
		}

		/* Add all features which were already present in properties but which
		 * aren't in the list of available features. */
		private void AddFeaturePresent(PropertyPages.FeaturesPropertyPage page) {
			foreach(string key in _initialStates.Keys) {
				// Compared case-insensitively, so a stored key that differs only in case from a
				// known feature is not added a second time.
				if(_features.Any(f => f.Key.ToLower() == key.ToLower()))
					continue;
				// Unknown stored keys are shown as custom features, using the key as both name and
				// key.
				AddFeature(new Feature(page, "Custom", key, key));
			}
		}

		/* Add feature to this collection, setting initial state appropriately */
		private void AddFeature(Feature feature) {
			_features.Add(feature);
			/* If a feature is not listed here, it is absent by default, so we
			 * may ignore this case. */
			FeatureEnabledState state;
			if(_initialStates.TryGetValue(feature.Key, out state))
				feature.InitialState = state;
		}

		/* Apply changes to given binding data set - these are only applied if
		 * anything changed. */
		public void ApplyChanges() {
			// Each feature's own ApplyChanges always runs first; a true result means it wrote its
			// own property and the generic list update is skipped.
			foreach(Feature f in this) {
				/* When the feature does not need special handling, we
				 * add the feature to the appropriate property. */
				if(!f.ApplyChanges(_page.Data) && f.IsDirty) {
					/* Clear any old values. */
					PROPERTY_ENABLED.RemoveValue(_page.Data, f.Key);
					PROPERTY_DISABLED.RemoveValue(_page.Data, f.Key);
					// The key was just removed from both lists, so it ends in at most one of them.
					// Conflict or null leaves it in neither.
					if(f.State == FeatureEnabledState.Enabled)
						PROPERTY_ENABLED.AddValue(_page.Data, f.Key);
					else if(f.State == FeatureEnabledState.Disabled)
						PROPERTY_DISABLED.AddValue(_page.Data, f.Key);
				}
			}
		}

		#region IEnumerable implementation

		/* Get strongly typed enumerator */
		public IEnumerator<Feature> GetEnumerator() {
			return _features.GetEnumerator();
		}

		/* Get weakly typed enumerator */
		IEnumerator IEnumerable.GetEnumerator() {
			return _features.GetEnumerator();
		}
		#endregion
	}
}
