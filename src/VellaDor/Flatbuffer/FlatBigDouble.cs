using FlatBuffers;

namespace Vellador.Flatbuffer
{
  /// <summary>
  /// A BigDouble written inline in its table: the numerator at byte 0 and the exponent at byte 8,
  /// 16 bytes aligned to 8. Create it right before the Add that holds it, with the table open.
  /// </summary>
  public sealed class FlatBigDouble : Struct
  {
    public FlatBigDouble __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public double Numerator { get { return bb.GetDouble(bb_pos + 0); } }
    public long Exponent { get { return bb.GetLong(bb_pos + 8); } }

    public static Offset<FlatBigDouble> CreateFlatBigDouble(FlatBufferBuilder builder, double Numerator, long Exponent)
    {
      // Written back to front, so the exponent goes in first.
      builder.Prep(8, 16);
      builder.PutLong(Exponent);
      builder.PutDouble(Numerator);
      return new Offset<FlatBigDouble>(builder.Offset);
    }
  };
}
