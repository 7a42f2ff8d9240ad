// Stand-in for FlatBuffers' older C# API: Offset<T>, a typed offset into the builder for tables and structs that are classes.
namespace FlatBuffers
{
    /// <summary>Offset of a finished table or struct of type T in the builder.</summary>
    public struct Offset<T> where T : class
    {
        public int Value;

        public Offset (int value)
        {
            Value = value;
        }
    }
}
