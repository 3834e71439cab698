/*
 * Abstracts raw reads and writes at native addresses for the value reader and writer.
 */
using System;

namespace Runner_LLVM
{
    public interface IMarshal
    {
        bool ReadBool(IntPtr p);

        byte ReadByte(IntPtr p);

        ushort ReadUShort(IntPtr p);

        short ReadShort(IntPtr p);

        void WriteStruct(object value, IntPtr p);
    }
}
