// Does the AxUnit runner's part and no more: dotnet run --project example -- DIR STEP...
// Steps: NAME=VALUE writes a uint8, cycle runs one cycle, TYPE:NAME reads a value, TYPE:NAME:LENGTH an array,
// TYPE:A,B,... a bunch; TYPE is bool, uint8, uint16 or int16.
using System;
using System.Collections.Generic;
using System.Linq;
using AxUnit.Runner.Core;
using AxUnit.Runner.Core.FileReader;
using AxUnit.Runner.Core.Runner;
using LLVM.Runner.CliPlugin;

var provider = new DirectoryResourceProvider(args[0]);
var plugin = new Plugin();
// The exit code is 1 for a directory without IR or for an unknown step, 2 for an ExpectedException
// and 0 when every step ran.
if (!plugin.IsResponsible(provider))
{
    Console.WriteLine($"{args[0]} holds no .ll or .bc file");
    return 1;
}

try
{
    var engine = plugin.Create(new List<(string, List<string>)>(), provider);
    // The as-cast gives null when the engine is not IDisposable, and using then skips disposal.
    using var disposable = engine as IDisposable;
    var access = engine.InitRunner();
    engine.BeforeTestExecution();
    foreach (var step in args.Skip(1))
    {
        // Both splits are made for every step. After "cycle", a step with exactly one '=' is a
        // write, even if it also holds a ':'. Every other step is matched on the part before its
        // first ':'.
        var read = step.Split(':');
        var write = step.Split('=');
        if (step == "cycle")
            engine.AfterEachCycle();
        else if (write.Length == 2)
            access.Writer.WriteUInt8(write[0], byte.Parse(write[1]));
        else if (read[0] == "bool")
            Read(access.Reader, read, access.Reader.ReadBool);
        else if (read[0] == "uint8")
            Read(access.Reader, read, access.Reader.ReadUInt8);
        else if (read[0] == "uint16")
            Read(access.Reader, read, access.Reader.ReadUInt16);
        else if (read[0] == "int16")
            Read(access.Reader, read, access.Reader.ReadInt16);
        else
        {
            // Steps before the unknown one have already run, and AfterTestExcecution is not
            // called.
            Console.WriteLine($"unknown step {step}");
            return 1;
        }
    }
    // Reached only when every step was accepted.
    engine.AfterTestExcecution();
    return 0;
}
catch (ExpectedException e)
{
    Console.WriteLine($"{e.ErrorCode}: {e.Message}");
    return 2;
}

// T comes from the method group passed in, so the array and bunch reads use the same type as the
// single read.
static void Read<T>(IValueReader reader, string[] step, Func<string, T> readOne)
{
    var names = step[1];
    // A step such as uint16:trace:3 prints the three elements on one line. A step such as bool:a,b
    // prints one line per name.
    if (step.Length == 3)
        Console.WriteLine($"{names} = {string.Join(" ", reader.ReadArray<T>(names, int.Parse(step[2])))}");
    else if (names.Contains(','))
        foreach (var (name, value) in reader.ReadBunch<T>(names.Split(',')))
            Console.WriteLine($"{name} = {value}");
    else
        Console.WriteLine($"{names} = {readOne(names)}");
}
