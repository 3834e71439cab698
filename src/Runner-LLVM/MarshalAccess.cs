/*
 * Implements IMarshal with the framework Marshal class, reading single bytes and 16-bit values
 * straight from unmanaged addresses.
 */
using System.Runtime.InteropServices;

namespace Runner_LLVM
{
    internal class MarshalAccess : IMarshal
    {
        public bool ReadBool(nint p)
        {
            // Any nonzero byte reads as true.
            return Marshal.ReadByte(p) != 0;
        }

        public byte ReadByte(nint p)
        {
            return Marshal.ReadByte(p);
        }

        public ushort ReadUShort(nint p)
        {
            // Reinterprets the 16 bits, so a stored 0xFFFF read as -1 yields 65535 in an unchecked
            // context.
            return (ushort) Marshal.ReadInt16(p);
        }

        public short ReadShort(nint p)
        {
            return Marshal.ReadInt16(p);
        }

        public void WriteStruct(object value, nint p)
        {
            Marshal.StructureToPtr(value, p, false);
        }
    }
}
