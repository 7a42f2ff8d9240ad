// Stand-in for FlatBuffers' older C# API: VectorOffset, the offset of a vector closed by FlatBufferBuilder.EndVector.
namespace FlatBuffers
{
    public struct VectorOffset
    {
        public int Value;

        public VectorOffset (int value)
        {
            Value = value;
        }
    }
}
