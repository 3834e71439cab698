/*
 * Maps a global variable's name to its native address.
 */
using System;

namespace Runner_LLVM.ValueAccess
{
    public interface ILLVMExecutionEngine
    {
        IntPtr GetGlobalValueAddress(string name);
    }
    
}
