// Stand-in for the AxUnit runner's resource access (AxUnit.Runner.Core.FileReader): the interface and
// the directory provider that the runner hands to a plug-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AxUnit.Runner.Core.FileReader
{
    public interface IResourceProvider
    {
        IEnumerable<string> EnumerateResources();

        T ReadResource<T>(string name, Func<Stream, T> read);
    }

    public class DirectoryResourceProvider : IResourceProvider
    {
        private readonly string m_Directory;

        public DirectoryResourceProvider(string directory)
        {
            this.m_Directory = directory;
        }

        public IEnumerable<string> EnumerateResources()
        {
            return Directory.EnumerateFiles(this.m_Directory).Select(Path.GetFileName);
        }

        public T ReadResource<T>(string name, Func<Stream, T> read)
        {
            using var stream = File.OpenRead(Path.Combine(this.m_Directory, name));
            return read(stream);
        }
    }
}
