#pragma warning disable
using System;

/// <summary>
/// Provides high-performance source generated access to commonly used MSBuild/assembly metadata
/// defined in the project file.
/// </summary>
/// <remarks>
/// <para>
/// You can extend the values made available by this class by adding additional
/// <c>&lt;ItemGroup&gt;&lt;AssemblyAttribute Include="YourNamespaceOfChoice.YourAttributeName" Value="YourValue" />&lt;ItemGroup&gt;</c>
/// elements in the a project (.csproj) file and then re-building.
/// </para>
/// <para>
/// If you are using an IDE like Visual Studio, you may be able to modify the project in a designer
/// (such as on the Application or Package tab, under Assembly Information).
/// </para>
/// </remarks>
[System.CodeDom.Compiler.GeneratedCode("Nerdbank.GitVersioning.Tasks", "3.4.255.64262")]
[global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
internal static class ThisAssembly
{
    /// <summary>
    /// The version of the file system build for this assembly.
    /// </summary>
    internal const string AssemblyFileVersion = "1.5.4647.36012";
    /// <summary>
    /// The version (including prerelease tag) of the file system build.
    /// </summary>
    internal const string AssemblyInformationalVersion = "1.5.4647+ac8c06c92a";
    /// <summary>
    /// The value of the MSBuild <c>AssemblyName</c> property in project Runner-LLVM.
    /// </summary>
    internal const string AssemblyName = "LLVM.Runner";
    /// <summary>
    /// The value of the MSBuild <c>AssemblyTitle</c> property in project Runner-LLVM.
    /// </summary>
    internal const string AssemblyTitle = "LLVM.Runner";
    /// <summary>
    /// The value of the MSBuild <c>AssemblyVersion</c> property in project Runner-LLVM.
    /// </summary>
    internal const string AssemblyVersion = "1.5.0.0";
    /// <summary>
    /// The value of the MSBuild <c>RootNamespace</c> property in project Runner-LLVM.
    /// </summary>
    internal const string RootNamespace = "Runner_LLVM";
    /// <summary>
    /// The Git commit ID associated with the creation of this build.
    /// </summary>
    internal const string GitCommitId = "ac8c06c92a2754350ba350107823b60d28d6390e";
    /// <summary>
    /// The UTC date and time of the Git commit associated with the creation of this build.
    /// </summary>
    internal static readonly System.DateTime GitCommitDate = new System.DateTime(637837313780000000, System.DateTimeKind.Utc);
    /// <summary>
    /// The value of the MSBuild <c>Configuration</c> property in project Runner-LLVM.
    /// </summary>
    internal const string AssemblyConfiguration = "Release";
    /// <summary>
    /// Whether the project was built from a public release at its source.
    /// </summary>
    internal const bool IsPublicRelease = true;
    /// <summary>
    /// Whether the project was built with a pre-release API contract of some kind.
    /// </summary>
    internal const bool IsPrerelease = false;
}
