// Stand-in for FlatBuffers' older C# API: ByteBuffer (namespace FlatBuffers) over the Google.FlatBuffers package's buffer.
namespace FlatBuffers
{
    /// <summary>The older API's buffer type; reads and writes are the package's.</summary>
    public class ByteBuffer : Google.FlatBuffers.ByteBuffer
    {
        public ByteBuffer (byte[] buffer) : base (buffer) { }
    }
}
