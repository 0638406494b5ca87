/// <summary>
/// Holds the build's version and revision as compile-time string constants.
/// </summary>
public static class BuildVersions {
public const string VERSION = "0.1";
public const string REVISION = "abcdef0123456789abcdef0123456789abcdef01";
}
