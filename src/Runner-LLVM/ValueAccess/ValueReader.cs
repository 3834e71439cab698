/*
 * Reads typed values out of JIT-compiled globals by name. Each public read resolves the name to an
 * address through the engine, failing with an expected exception when the address is zero, then
 * hands the address and a TypeCode to ReadFromPtr. ReadFromPtr picks the IMarshal read function
 * and element size for that code and returns either a boxed scalar or an array. Only Boolean,
 * Byte, UInt16 and Int16 are handled; any other type raises ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AxUnit.Runner.Core;
using AxUnit.Runner.Core.Runner;

namespace Runner_LLVM.ValueAccess
{
    public sealed class ValueReader : IValueReader
    {
        /// <summary>
        /// Built once in the constructor and captures the engine, so every lookup throws the same
        /// read-access error for an unknown name.
        /// </summary>
        private readonly Func<string, IntPtr> GetPtrForNameFn;

        private IMarshal MarshalProvider;

        public ValueReader(ILLVMExecutionEngine engine, IMarshal marshalProvider)
        {
            this.GetPtrForNameFn = varName =>
            {
                var ptr = engine.GetGlobalValueAddress(varName);
                if (ptr == IntPtr.Zero)
                {
                    throw new ExpectedException("Could not read from variable " + varName,
                        ErrorCodes.LLVMIOReadAccessError);
                }

                return ptr;
            };
            
            this.MarshalProvider = marshalProvider;
        }

        public T[] ReadArray<T>(string name, int length)
        {
            var t = Type.GetTypeCode(typeof(T));
            IntPtr ptr = this.GetPtrForNameFn.Invoke(name);
            var result = ReadFromPtr(ptr, t, length);
            // ReadFromPtr returns a bare scalar when length is 1, so that case is wrapped into a
            // one-element array; length 3 of UInt16 reads offsets 0, 2 and 4.
            return result is T[] arr ? arr : new[] { (T) result };
        }

        public (string name, T value)[] ReadBunch<T>(IEnumerable<string> names)
        {
            var t = Type.GetTypeCode(typeof(T));

            // The query is lazy: each name is resolved and read only during ToArray, so an unknown
            // name throws partway through without returning earlier results.
            var ptrsWithNames = names.Select(n => (n, this.GetPtrForNameFn.Invoke(n)));
            return ptrsWithNames.Select(nPtr =>
            {
                var (n, ptr) = nPtr;
                return (n, (T) ReadFromPtr(ptr, t));
            }).ToArray();
            
        }

        public bool ReadBool(string name)
        {
            return (bool)this.ReadFromPtr(this.GetPtrForNameFn(name), TypeCode.Boolean);
        }

        public byte ReadUInt8(string name)
        {
            return (byte)this.ReadFromPtr(this.GetPtrForNameFn(name), TypeCode.Byte);
        }

        public ushort ReadUInt16(string name)
        {
            return (ushort)this.ReadFromPtr(this.GetPtrForNameFn(name), TypeCode.UInt16);
        }

        public short ReadInt16(string name)
        {
            return (short)this.ReadFromPtr(this.GetPtrForNameFn(name), TypeCode.Int16);
        }

        private object ReadFromPtr(IntPtr ptr, TypeCode type, int length = 1)
        {
            object ReadArr<T>(Func<IntPtr, T> readFunc, int sizeBytes)
            {
                // A length of 1 returns the single value unboxed into object, not an array.
                if (length == 1) return readFunc.Invoke(ptr);
                
                T[] arr = new T[length];

                for (int i = 0; i < length; ++i)
                {
                    arr[i] = readFunc.Invoke(ptr);
                    // Advances the captured ptr by the element size, so elements are read as a
                    // contiguous block starting at the global's address.
                    ptr = IntPtr.Add(ptr, sizeBytes);
                }

                return arr;
            }
            
            switch (type)
            {
                case TypeCode.Boolean:
                    // Booleans are read as one byte each, 16-bit integers as two.
                    return ReadArr(this.MarshalProvider.ReadBool, 1);
                case TypeCode.Byte:
                    return ReadArr(this.MarshalProvider.ReadByte, 1);
                case TypeCode.UInt16:
                    return ReadArr(this.MarshalProvider.ReadUShort, 2);
                case TypeCode.Int16:
                    return ReadArr(this.MarshalProvider.ReadShort, 2);
                default:
                    throw new ArgumentException($"Unhandled type code {type}");
            }
        }
    }
}
