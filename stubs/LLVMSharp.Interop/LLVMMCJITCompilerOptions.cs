// Small replacement for LLVMSharp.Interop: MCJIT's options, laid out as LLVM's C struct.
using System;
using System.Runtime.InteropServices;

namespace LLVMSharp.Interop
{
    [StructLayout(LayoutKind.Sequential)]
    public struct LLVMMCJITCompilerOptions
    {
        public uint OptLevel;
        public LLVMCodeModel CodeModel;
        public int NoFramePointerElim;
        public int EnableFastISel;
        public IntPtr MCJMM;

        public static LLVMMCJITCompilerOptions Create()
        {
            LLVM.InitializeMCJITCompilerOptions(out LLVMMCJITCompilerOptions options,
                (nuint) Marshal.SizeOf<LLVMMCJITCompilerOptions>());
            return options;
        }
    }

    public enum LLVMCodeModel
    {
        /// <summary>
        /// Only Default is named here; LLVMSharp also names the other code models.
        /// </summary>
        LLVMCodeModelDefault = 0
    }
}
