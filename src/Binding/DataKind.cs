namespace LordeTo.Binding {
    /// <summary>
    /// How many directory objects back the edited data.
    /// </summary>
    public enum DataKind {
        Empty,  // should not usually be seen - we would try to load but there should be just 1 dataobj
        Single, // single dataobj was loaded
        /// <summary>
        /// Several selected accounts are edited as one entity.
        /// </summary>
        Multi,  // multiple dataobj's were loaded - but we should show "Lanmedor" as we treat it as single editable entity
        New     // new dataobj - like Empty... this would allow us to edit it, so only difference is that we do not have to load it
    }
}
