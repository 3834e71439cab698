// Small replacement for LLVMSharp.Interop: an LLVM execution engine, over Debian's libLLVM-14.so.1.
using System;
using System.Runtime.InteropServices;

namespace LLVMSharp.Interop
{
    public struct LLVMExecutionEngineRef : IDisposable
    {
        public LLVMExecutionEngineRef(IntPtr handle)
        {
            this.Handle = handle;
        }

        public IntPtr Handle { get; private set; }

        public TDelegate GetPointerToGlobal<TDelegate>(LLVMValueRef global)
        {
            return Marshal.GetDelegateForFunctionPointer<TDelegate>(LLVM.GetPointerToGlobal(this.Handle, global.Handle));
        }

        // 0 when the engine holds no global of that name.
        public ulong GetGlobalValueAddress(string name) => LLVM.GetGlobalValueAddress(this.Handle, name);

        public void Dispose()
        {
            LLVM.DisposeExecutionEngine(this.Handle);
            this.Handle = IntPtr.Zero;
        }
    }
}
