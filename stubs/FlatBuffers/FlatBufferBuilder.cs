// Stand-in for FlatBuffers' older C# API: FlatBufferBuilder with the older member names (StartObject/EndObject), handing the byte work to Google.FlatBuffers' builder.
namespace FlatBuffers
{
    /// <summary>
    /// Builds a buffer back to front as the package's builder does; this class only keeps the
    /// older names and offset types that the generated files call.
    /// </summary>
    public class FlatBufferBuilder
    {
        readonly Google.FlatBuffers.FlatBufferBuilder inner;

        public FlatBufferBuilder (int initialSize)
        {
            inner = new Google.FlatBuffers.FlatBufferBuilder (initialSize);
        }

        /// <summary>Current offset from the end of the buffer.</summary>
        public int Offset { get { return inner.Offset; } }

        public void Prep (int size, int additionalBytes) { inner.Prep (size, additionalBytes); }
        public void PutLong (long x) { inner.PutLong (x); }
        public void PutDouble (double x) { inner.PutDouble (x); }

        // Vector elements (written last to first between StartVector and EndVector).
        public void AddBool (bool x) { inner.AddBool (x); }
        public void AddInt (int x) { inner.AddInt (x); }
        public void AddOffset (int off) { inner.AddOffset (off); }

        public void StartVector (int elemSize, int count, int alignment) { inner.StartVector (elemSize, count, alignment); }
        public VectorOffset EndVector () { return new VectorOffset (inner.EndVector ().Value); }

        public StringOffset CreateString (string s) { return new StringOffset (inner.CreateString (s).Value); }

        // Tables: the older names of StartTable/EndTable.
        public void StartObject (int numfields) { inner.StartTable (numfields); }
        public int EndObject () { return inner.EndTable (); }

        // Fields: a value equal to its default is left out.
        public void AddBool (int o, bool x, bool d) { inner.AddBool (o, x, d); }
        public void AddInt (int o, int x, int d) { inner.AddInt (o, x, d); }
        public void AddLong (int o, long x, long d) { inner.AddLong (o, x, d); }
        public void AddFloat (int o, float x, double d) { inner.AddFloat (o, x, d); }
        public void AddDouble (int o, double x, double d) { inner.AddDouble (o, x, d); }
        public void AddOffset (int o, int x, int d) { inner.AddOffset (o, x, d); }
        public void AddStruct (int o, int x, int d) { inner.AddStruct (o, x, d); }

        public void Finish (int rootTable) { inner.Finish (rootTable); }

        /// <summary>The finished bytes, from the current position to the end.</summary>
        public byte[] SizedByteArray () { return inner.SizedByteArray (); }
    }
}
