// Stand-in for the AxUnit runner's engine interfaces (AxUnit.Runner.Core.Runner): only what this plug-in uses.
using System.Collections.Generic;

namespace AxUnit.Runner.Core.Runner
{
    public interface IExecutingEngine
    {
        IValueAccess InitRunner();

        void BeforeTestExecution();

        void AfterEachCycle();

        void AfterTestExcecution();
    }

    public interface IValueAccess
    {
        IValueReader Reader { get; }

        IValueWriter Writer { get; }
    }

    public interface IValueReader
    {
        T[] ReadArray<T>(string name, int length);

        (string name, T value)[] ReadBunch<T>(IEnumerable<string> names);

        bool ReadBool(string name);

        byte ReadUInt8(string name);

        ushort ReadUInt16(string name);

        short ReadInt16(string name);
    }

    public interface IValueWriter
    {
        void WriteUInt8(string name, byte value);
    }
}
