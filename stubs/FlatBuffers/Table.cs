// Stand-in for FlatBuffers' older C# API: Table, the base class of the generated table readers, reading through Google.FlatBuffers.
using System;

namespace FlatBuffers
{
    /// <summary>The older API's table base class; the generated readers set bb and bb_pos in __init.</summary>
    public abstract class Table
    {
        protected int bb_pos;
        protected ByteBuffer bb;

        Google.FlatBuffers.Table Inner { get { return new Google.FlatBuffers.Table (bb_pos, bb); } }

        /// <summary>Position of the field in the vtable slot, relative to bb_pos; 0 when absent.</summary>
        protected int __offset (int vtableOffset) { return Inner.__offset (vtableOffset); }

        protected int __indirect (int offset) { return Inner.__indirect (offset); }

        protected string __string (int offset) { return Inner.__string (offset); }

        protected int __vector_len (int offset) { return Inner.__vector_len (offset); }

        protected int __vector (int offset) { return Inner.__vector (offset); }

        protected ArraySegment<byte>? __vector_as_arraysegment (int offset) { return Inner.__vector_as_arraysegment (offset); }
    }
}
