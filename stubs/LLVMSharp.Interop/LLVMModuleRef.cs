// Small replacement for LLVMSharp.Interop: an LLVM module, over Debian's libLLVM-14.so.1.
using System;
using System.Runtime.InteropServices;

namespace LLVMSharp.Interop
{
    public struct LLVMModuleRef
    {
        public LLVMModuleRef(IntPtr handle)
        {
            this.Handle = handle;
        }

        public IntPtr Handle { get; }

        public LLVMValueRef GetNamedFunction(string name) => new LLVMValueRef(LLVM.GetNamedFunction(this.Handle, name));

        // The engine takes the module over.
        public LLVMExecutionEngineRef CreateMCJITCompiler(ref LLVMMCJITCompilerOptions options)
        {
            if (LLVM.CreateMCJITCompilerForModule(out IntPtr engine, this.Handle, ref options,
                    (nuint) Marshal.SizeOf<LLVMMCJITCompilerOptions>(), out IntPtr message) != 0)
            {
                throw new ExternalException(LLVM.TakeMessage(message));
            }
            return new LLVMExecutionEngineRef(engine);
        }
    }
}
