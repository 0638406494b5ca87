namespace LordeTo.Features
{
    public enum FeatureEnabledState
    {
        /// <summary>
        /// Conflict is the undecided third state besides yes and no.
        /// </summary>
        Enabled, // yes
        Disabled, // no
        Conflict // maybe - "Use strict Lanmedor features" is enabled
    }
}
