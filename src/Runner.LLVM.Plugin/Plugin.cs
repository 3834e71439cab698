/*
 * Lets the runner choose and build an engine for resource sets that hold LLVM bitcode (.bc) or
 * textual IR (.ll). IsResponsible reports whether any such resource exists, and Create opens the
 * first one and hands its stream to LlvmEngine. No command-line options are offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxUnit.Runner.Cli.Itf;
using AxUnit.Runner.Core;
using AxUnit.Runner.Core.FileReader;
using AxUnit.Runner.Core.Runner;
using Runner_LLVM;

namespace LLVM.Runner.CliPlugin
{
    public class Plugin : IPlugin
    {
        public IExecutingEngine Create(
            IEnumerable<(string, List<string>)> parameter, 
            IResourceProvider resourceProvider)
        {
            // First throws if no resource matches, so Create depends on IsResponsible having
            // returned true; when several match, only the first one enumerated is loaded.
            var llvmFile = resourceProvider.EnumerateResources().First(IsLlvmFile);
            return resourceProvider.ReadResource(llvmFile, stream => new LlvmEngine(stream));
        }

        public List<CliOption> GetPossibleCliOptions()
        {
            return new List<CliOption>();
        }

        public bool IsResponsible(IResourceProvider directory)
        {
            return directory.EnumerateResources().Any(IsLlvmFile);
        }

        private static bool IsLlvmFile(string fileName)
        {
            // EndsWith(string) is case-sensitive here, so a name such as "x.BC" does not count.
            return fileName.EndsWith(".bc") || fileName.EndsWith(".ll");
        }
    }
}
