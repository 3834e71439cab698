// Small replacement for LLVMSharp.Interop: the functions of LLVM's C API in Debian's libLLVM-14.so.1
// that the plug-in calls.
using System;
using System.Runtime.InteropServices;

namespace LLVMSharp.Interop
{
    public static unsafe class LLVM
    {
        private const string Library = "libLLVM-14.so.1";

        [DllImport(Library, EntryPoint = "LLVMCreateMemoryBufferWithMemoryRangeCopy")]
        public static extern IntPtr CreateMemoryBufferWithMemoryRangeCopy(sbyte* inputData, nuint inputDataLength, sbyte* bufferName);

        // LLVMInitializeNativeTarget and its kin are inline in LLVM's headers: they call the initialisers
        // of the architecture that the process runs on.
        public static void InitializeNativeTarget() => InitializeNative("TargetInfo", "Target", "TargetMC");

        public static void InitializeNativeAsmParser() => InitializeNative("AsmParser");

        public static void InitializeNativeAsmPrinter() => InitializeNative("AsmPrinter");

        private static void InitializeNative(params string[] parts)
        {
            // Any process architecture other than Arm64 takes the X86 initialisers in this stub,
            // whereas LLVM's inline functions use the native target that LLVM was built for.
            var architecture = RuntimeInformation.ProcessArchitecture == Architecture.Arm64 ? "AArch64" : "X86";
            var library = NativeLibrary.Load(Library);
            foreach (var part in parts)
            {
                ((delegate* unmanaged<void>) NativeLibrary.GetExport(library, "LLVMInitialize" + architecture + part))();
            }
        }

        [DllImport(Library, EntryPoint = "LLVMContextCreate")]
        internal static extern IntPtr ContextCreate();

        [DllImport(Library, EntryPoint = "LLVMParseIRInContext")]
        internal static extern int ParseIRInContext(IntPtr context, IntPtr memBuf, out IntPtr module, out IntPtr message);

        [DllImport(Library, EntryPoint = "LLVMGetNamedFunction")]
        internal static extern IntPtr GetNamedFunction(IntPtr module, string name);

        [DllImport(Library, EntryPoint = "LLVMInitializeMCJITCompilerOptions")]
        internal static extern void InitializeMCJITCompilerOptions(out LLVMMCJITCompilerOptions options, nuint size);

        [DllImport(Library, EntryPoint = "LLVMCreateMCJITCompilerForModule")]
        internal static extern int CreateMCJITCompilerForModule(out IntPtr engine, IntPtr module,
            ref LLVMMCJITCompilerOptions options, nuint size, out IntPtr message);

        [DllImport(Library, EntryPoint = "LLVMGetPointerToGlobal")]
        internal static extern IntPtr GetPointerToGlobal(IntPtr engine, IntPtr global);

        [DllImport(Library, EntryPoint = "LLVMGetGlobalValueAddress")]
        internal static extern ulong GetGlobalValueAddress(IntPtr engine, string name);

        [DllImport(Library, EntryPoint = "LLVMDisposeExecutionEngine")]
        internal static extern void DisposeExecutionEngine(IntPtr engine);

        [DllImport(Library, EntryPoint = "LLVMDisposeMessage")]
        private static extern void DisposeMessage(IntPtr message);

        // Turns a message that LLVM allocated into a string and frees it.
        internal static string TakeMessage(IntPtr message)
        {
            if (message == IntPtr.Zero)
            {
                return string.Empty;
            }
            var text = Marshal.PtrToStringUTF8(message);
            DisposeMessage(message);
            return text;
        }
    }
}
