/*
 * Writes values into JIT-compiled globals by name, resolving each name to its native address
 * through the engine and throwing an expected exception when the address is zero. Only byte writes
 * are exposed; they go through the generic Write, which marshals the value to that address.
 */
using System;
using AxUnit.Runner.Core;
using AxUnit.Runner.Core.Runner;

namespace Runner_LLVM.ValueAccess
{
    public class ValueWriter : IValueWriter
    {
        private Func<string, IntPtr> GetPtrForNameFn { get; }
        private IMarshal MarshalProvider;

        public ValueWriter(ILLVMExecutionEngine engine, IMarshal marshalProvider)
        {
            this.GetPtrForNameFn = varName =>
            {
                var ptr = engine.GetGlobalValueAddress(varName);
                if (ptr == IntPtr.Zero)
                {
                    throw new ExpectedException("Could not write to variable " + varName,
                        ErrorCodes.LLVMIOReadAccessError);
                }

                return ptr;
            };

            this.MarshalProvider = marshalProvider;
        }
        
        /// <summary>
        /// The struct constraint keeps the value a value type for WriteStruct; the old contents at
        /// the address are not freed first, since false is passed.
        /// </summary>
        private void Write<T>(string name, T value) where T : struct
        {
            IntPtr ptr = this.GetPtrForNameFn(name);
            this.MarshalProvider.WriteStruct(value, ptr);
        }
        

        public void WriteUInt8(string name, byte value)
        {
            this.Write(name, value);
        }
    }
}
