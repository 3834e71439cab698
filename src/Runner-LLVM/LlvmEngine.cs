/*
 * Runs a compiled test program held as LLVM IR: the constructor buffers the IR bytes, InitRunner
 * parses them, JIT-compiles them with MCJIT and looks up the axunit_TestEnvironment function, and
 * AfterEachCycle calls that function once per cycle. InitRunner must run before AfterEachCycle,
 * which otherwise invokes an unset delegate. The IValueAccess returned by InitRunner shares the
 * same execution engine, so tests read and write the globals of the very module being run. Dispose
 * releases the engine only if InitRunner got far enough to create it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using AxUnit.Runner.Core;
using AxUnit.Runner.Core.Runner;
using LLVMSharp.Interop;

namespace Runner_LLVM
{
    public class LlvmEngine : IExecutingEngine, IDisposable
    {
        /// <summary>
        /// Raw IR bytes kept until InitRunner parses them, so the input stream may be closed after
        /// construction.
        /// </summary>
        private readonly byte[] m_LLBytes;
        private LLVMModuleRef m_ModuleRef;
        private LLVMExecutionEngineRef m_Engine;
        private VoidFunction m_Entry;

        public LlvmEngine(Stream input)
        {
            m_LLBytes = ReadAll(input);
        }

        private static byte[] ReadAll(Stream input)
        {
            using var ms = new MemoryStream();
            input.CopyTo(ms);
            return ms.ToArray();
        }

        private static unsafe LLVMModuleRef ParseIR(byte[] irBytes)
        {
            // Both arrays are pinned only for this block; the range-copy call copies the IR, so
            // the buffer stays valid after unpinning. The name gets an explicit trailing NUL
            // because the native side reads a C string.
            fixed (byte* pIr = irBytes)
            fixed (byte* pName = Encoding.UTF8.GetBytes("IR_Buffer\0"))
            {
                var memBuf = LLVM.CreateMemoryBufferWithMemoryRangeCopy(
                    (sbyte*) pIr,
                    (nuint) irBytes.Length,
                    (sbyte*) pName);
                
                // Each parse creates a fresh context; a parse failure is rethrown with the parser
                // message under the module-parse error code.
                LLVMContextRef ctx = LLVMContextRef.Create();
                if (!ctx.TryParseIR(memBuf, out LLVMModuleRef moduleRef, out string outMsg))
                {
                    throw new ExpectedException(new Exception(outMsg), ErrorCodes.LLVMModuleParseError);
                }
                return moduleRef;
            }
        }

        public IValueAccess InitRunner()
        {
            this.m_ModuleRef = ParseIR(this.m_LLBytes);
            
            // The native target, asm parser and printer must be set up before MCJIT can be created
            // for this host.
            LLVM.InitializeNativeTarget();
            LLVM.InitializeNativeAsmParser();
            LLVM.InitializeNativeAsmPrinter();
            
            LLVMMCJITCompilerOptions options = LLVMMCJITCompilerOptions.Create();
            // Setting this to 1 keeps frame pointers in the generated code.
            options.NoFramePointerElim = 1;
            options.CodeModel = LLVMCodeModel.LLVMCodeModelDefault;
            m_Engine = m_ModuleRef.CreateMCJITCompiler(ref options);
            
            var entry = m_ModuleRef.GetNamedFunction("axunit_TestEnvironment");
            // A zero handle means the module has no function by that name.
            if (entry.Handle == IntPtr.Zero)
            {
                throw new ExpectedException("Could not find axunit_TestEnvironment in llvm-file",
                    ErrorCodes.LLVMFuncSymFindError);
            }
            
            // Compiles the entry and wraps its native address in a Cdecl delegate taking no
            // arguments.
            m_Entry = m_Engine.GetPointerToGlobal<VoidFunction>(entry);
            return new ValueAccess.LlvmValueAccess(new ValueAccess.LLVMExecutionEngine(m_Engine));
        }

        public void BeforeTestExecution()
        {
        }

        public void AfterEachCycle()
        {
            // Runs the whole compiled test environment once per cycle.
            this.m_Entry.Invoke();
        }

        public void AfterTestExcecution()
        {
        }

        public void Dispose()
        {
            // The engine field is a default zero handle when InitRunner never ran or failed before
            // MCJIT creation.
            if (this.m_Engine.Handle != IntPtr.Zero)
            {
                this.m_Engine.Dispose();
            }
        }
    }

    /// <summary>
    /// Matches a native function with no parameters and no return value.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void VoidFunction();
}
