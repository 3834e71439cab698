/*
 * Adapts an LLVM execution engine to ILLVMExecutionEngine, turning the unsigned address into an
 * IntPtr; a zero result passes through and callers treat it as a missing variable.
 */
using System;
using LLVMSharp.Interop;

namespace Runner_LLVM.ValueAccess
{
    public class LLVMExecutionEngine : ILLVMExecutionEngine
    {
        public LLVMExecutionEngine(LLVMExecutionEngineRef executionEngineRef)
        {
            this.ExecutionEngineRef = executionEngineRef;
        }
        
        private LLVMExecutionEngineRef ExecutionEngineRef { get; }

        public IntPtr GetGlobalValueAddress(string name)
        {
            return new IntPtr((long)this.ExecutionEngineRef.GetGlobalValueAddress(name));
        }
    }
}
