// Stand-in for FlatBuffers' older C# API: Struct, the base class of the generated inline-struct readers.
namespace FlatBuffers
{
    /// <summary>The older API's struct base class; the generated readers set bb and bb_pos in __init.</summary>
    public abstract class Struct
    {
        protected int bb_pos;
        protected ByteBuffer bb;
    }
}
