/*
 * Drives the plug-in the way the AxUnit runner does. Start builds an engine from a directory and
 * pairs it with the value access that InitRunner returns. The theory writes input, runs two
 * cycles, then reads values as each supported type, as an array and as a bunch. The facts check
 * four failure cases: a directory with no IR is refused, IR that does not parse fails, IR without
 * the test environment fails, and unknown names or unsupported element types fail. They also check
 * that the plug-in offers no CLI options.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AxUnit.Runner.Core;
using AxUnit.Runner.Core.FileReader;
using AxUnit.Runner.Core.Runner;
using LLVM.Runner.CliPlugin;
using Xunit;

namespace LLVM.Runner.Tests
{
    // Runs the plug-in as the AxUnit runner joins it, on the test environment in ir/ (text) and bc/ (bitcode).
    public class PluginTests
    {
        private readonly Plugin m_Plugin = new Plugin();

        private (IExecutingEngine engine, IValueAccess access) Start(string directory)
        {
            // The empty list means no CLI parameters are passed to Create.
            var engine = this.m_Plugin.Create(new List<(string, List<string>)>(), new DirectoryResourceProvider(directory));
            return (engine, engine.InitRunner());
        }

        private static string DirectoryWith(string fileName, string content)
        {
            var directory = Directory.CreateTempSubdirectory().FullName;
            // Only the file name and its extension are chosen here, so a test can hand the plug-in
            // any file, even an empty one.
            File.WriteAllText(Path.Combine(directory, fileName), content);
            return directory;
        }

        [Theory]
        [InlineData("ir")]
        [InlineData("bc")]
        public void CyclesRunTheCompiledIROnTheValueWritten(string folder)
        {
            var directory = Path.Combine(AppContext.BaseDirectory, folder);
            // AppContext.BaseDirectory is the test assembly's output folder, so ir and bc must be
            // copied there with the build.
            Assert.True(this.m_Plugin.IsResponsible(new DirectoryResourceProvider(directory)));
            var (engine, access) = this.Start(directory);
            engine.BeforeTestExecution();
            access.Writer.WriteUInt8("input", 7);
            engine.AfterEachCycle();
            engine.AfterEachCycle();
            // The reads below come after AfterTestExcecution, so the access from InitRunner must
            // still reach the engine's values once the test has ended; Dispose comes only after
            // them.
            engine.AfterTestExcecution();

            var reader = access.Reader;
            Assert.Equal(7, reader.ReadUInt8("input"));
            Assert.Equal(14, reader.ReadUInt16("count"));
            Assert.Equal(-14, reader.ReadInt16("negative"));
            Assert.True(reader.ReadBool("over"));
            Assert.Equal(new ushort[] { 14, 7, 0 }, reader.ReadArray<ushort>("trace", 3));
            // A shorter length reads just the leading elements: length 1 gives only the first
            // entry, 14, of the same trace.
            Assert.Equal(new ushort[] { 14 }, reader.ReadArray<ushort>("trace", 1));
            // ReadBunch keeps the order of the names given, and count can be read as short here
            // even though ReadUInt16 read it above.
            Assert.Equal(new[] { ("count", (short) 14), ("negative", (short) -14) },
                reader.ReadBunch<short>(new[] { "count", "negative" }));
            ((IDisposable) engine).Dispose();
        }

        [Fact]
        public void IsNotResponsibleWithoutIRAndHasNoOptions()
        {
            Assert.False(this.m_Plugin.IsResponsible(new DirectoryResourceProvider(DirectoryWith("test.txt", ""))));
            Assert.Empty(this.m_Plugin.GetPossibleCliOptions());
        }

        [Fact]
        public void IRThatDoesNotParseIsAModuleParseError()
        {
            // The parameter list is left open, so parsing fails and LLVM's message, which holds
            // the word error, becomes the exception text.
            var error = Assert.Throws<ExpectedException>(() => this.Start(DirectoryWith("test.ll", "define void @f( {")));
            Assert.Equal(ErrorCodes.LLVMModuleParseError, error.ErrorCode);
            Assert.Contains("error", error.Message);
        }

        [Fact]
        public void IRWithoutTheTestEnvironmentIsAFuncSymFindError()
        {
            // This IR parses but holds only a global, so Start fails when the test environment's
            // functions cannot be found.
            var error = Assert.Throws<ExpectedException>(() => this.Start(DirectoryWith("test.ll", "@input = global i8 0")));
            Assert.Equal(ErrorCodes.LLVMFuncSymFindError, error.ErrorCode);
        }

        [Fact]
        public void NamesNotInTheIRAreAccessErrors()
        {
            // Only Start runs here, with no BeforeTestExecution or cycle, so a bad name fails at
            // the first read.
            var (_, access) = this.Start(Path.Combine(AppContext.BaseDirectory, "ir"));
            Assert.Equal(ErrorCodes.LLVMIOReadAccessError,
                Assert.Throws<ExpectedException>(() => access.Reader.ReadUInt8("missing")).ErrorCode);
            // One missing name fails the whole bunch, although over exists.
            Assert.Equal(ErrorCodes.LLVMIOReadAccessError,
                Assert.Throws<ExpectedException>(() => access.Reader.ReadBunch<bool>(new[] { "over", "missing" })).ErrorCode);
            // Only the exception type is checked for the writer, not its error code.
            Assert.Throws<ExpectedException>(() => access.Writer.WriteUInt8("missing", 1));
        }

        [Fact]
        public void TypesOtherThanBoolByteUShortAndShortAreNotRead()
        {
            var (_, access) = this.Start(Path.Combine(AppContext.BaseDirectory, "ir"));
            // int is not one of the four element types, so this gives an ArgumentException rather
            // than an ExpectedException with an error code.
            Assert.Throws<ArgumentException>(() => access.Reader.ReadArray<int>("count", 1));
        }
    }
}
