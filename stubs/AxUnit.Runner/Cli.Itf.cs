// Stand-in for the AxUnit runner's plug-in interface (AxUnit.Runner.Cli.Itf): only what this plug-in uses.
using System.Collections.Generic;
using AxUnit.Runner.Core.FileReader;
using AxUnit.Runner.Core.Runner;

namespace AxUnit.Runner.Cli.Itf
{
    public interface IPlugin
    {
        IExecutingEngine Create(IEnumerable<(string, List<string>)> parameter, IResourceProvider resourceProvider);

        List<CliOption> GetPossibleCliOptions();

        bool IsResponsible(IResourceProvider directory);
    }

    public class CliOption
    {
    }
}
