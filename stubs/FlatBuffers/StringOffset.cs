// Stand-in for FlatBuffers' older C# API: StringOffset, the offset of a string made by FlatBufferBuilder.CreateString.
namespace FlatBuffers
{
    public struct StringOffset
    {
        public int Value;

        public StringOffset (int value)
        {
            Value = value;
        }
    }
}
