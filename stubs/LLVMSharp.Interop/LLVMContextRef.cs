// Small replacement for LLVMSharp.Interop: an LLVM context, over Debian's libLLVM-14.so.1.
using System;

namespace LLVMSharp.Interop
{
    public struct LLVMContextRef
    {
        public LLVMContextRef(IntPtr handle)
        {
            this.Handle = handle;
        }

        public IntPtr Handle { get; }

        public static LLVMContextRef Create() => new LLVMContextRef(LLVM.ContextCreate());

        // Parses text IR or bitcode; LLVM takes the buffer over.
        public bool TryParseIR(IntPtr memBuf, out LLVMModuleRef module, out string message)
        {
            var failed = LLVM.ParseIRInContext(this.Handle, memBuf, out IntPtr moduleHandle, out IntPtr messageHandle) != 0;
            module = new LLVMModuleRef(moduleHandle);
            message = LLVM.TakeMessage(messageHandle);
            return !failed;
        }
    }
}
