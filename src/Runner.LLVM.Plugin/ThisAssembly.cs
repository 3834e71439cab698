/// <summary>
/// Holds build metadata as internal compile-time constants, plus one static readonly UTC timestamp,
/// so code inside this assembly can read its configuration, name, version strings, commit
/// identifier and release flags as plain values; AssemblyTitle simply reuses AssemblyName.
/// </summary>
internal static class ThisAssembly
{
    internal const string AssemblyConfiguration = "Release";
    internal const string AssemblyFileVersion = "1.5.4647.36012";
    internal const string AssemblyInformationalVersion = "1.5.4647+ac8c06c92a";
    internal const string AssemblyName = "LLVM.Runner.CliPlugin";
    internal static readonly global::System.DateTime GitCommitDate = new global::System.DateTime(637837313780000000, global::System.DateTimeKind.Utc);
    internal const string GitCommitId = "ac8c06c92a2754350ba350107823b60d28d6390e";
    internal const bool IsPrerelease = false;
    internal const bool IsPublicRelease = true;
    internal const string RootNamespace = "LLVM.Runner.CliPlugin";
    internal const string AssemblyTitle = AssemblyName;
    internal const string AssemblyVersion = "1.5.0.0";
}
