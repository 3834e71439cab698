// Small replacement for LLVMSharp.Interop: an LLVM value, over Debian's libLLVM-14.so.1.
using System;

namespace LLVMSharp.Interop
{
    public struct LLVMValueRef
    {
        public LLVMValueRef(IntPtr handle)
        {
            this.Handle = handle;
        }

        public IntPtr Handle { get; }
    }
}
