/*
 * Reads and writes a FlatBuffers table of twelve purchase counters. Reading starts from
 * GetRootAsExtraInformationForAnalyticData, and each getter then finds its vtable slot and reads
 * an int there. Writing runs on one FlatBufferBuilder from StartExtraInformationForAnalyticData,
 * through any Add methods, to EndExtraInformationForAnalyticData.
 */
using System;
using FlatBuffers;

namespace Vellador.Flatbuffer
{
  /// <summary>
  /// How many times each shop item was bought, twelve int counters that default to 0.
  /// </summary>
  public sealed class ExtraInformationForAnalyticData : Table
  {
    public ExtraInformationForAnalyticData() { }
    /// <summary>
    /// The int at the buffer's Position is the distance to the root table, so Position plus that
    /// int is where the table starts; obj is pointed there and returned, and must not be null.
    /// </summary>
    public static ExtraInformationForAnalyticData GetRootAsExtraInformationForAnalyticData(ByteBuffer _bb, ExtraInformationForAnalyticData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    /// <summary>
    /// Only records the position and buffer, so one instance can be re-pointed at another table
    /// without allocating.
    /// </summary>
    public ExtraInformationForAnalyticData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// __offset returns 0 when the slot is missing, including slots past the end of a shorter
    /// vtable, so an absent counter reads as 0, the same as a stored zero.
    /// </summary>
    public int LuckyWheelBought { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int YoloBought { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int CoffeeBought { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int AlmightyFingerBought { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int CarUpgradeBought { get { int o = __offset(12); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int BlueprintsBought { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int UniqueBlueprintBought { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int Move4hoursBought { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int Move24hoursBought { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int CollectWithoutRestartingBought { get { int o = __offset(22); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int PermanentProfitx3Bought { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    /// <summary>
    /// Move7daysBought is slot 11, so its vtable offset is 4 + 2 × 11 = 26, matching index 11 in
    /// AddMove7daysBought.
    /// </summary>
    public int Move7daysBought { get { int o = __offset(26); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }

    public static void StartExtraInformationForAnalyticData(FlatBufferBuilder builder) { builder.StartObject(12); }
    /// <summary>
    /// AddInt skips a value equal to its default 0 unless the builder's ForceDefaults is set, so
    /// zero counters take no space and still read back as 0.
    /// </summary>
    public static void AddLuckyWheelBought(FlatBufferBuilder builder, int LuckyWheelBought) { builder.AddInt(0, LuckyWheelBought, 0); }
    public static void AddYoloBought(FlatBufferBuilder builder, int YoloBought) { builder.AddInt(1, YoloBought, 0); }
    public static void AddCoffeeBought(FlatBufferBuilder builder, int CoffeeBought) { builder.AddInt(2, CoffeeBought, 0); }
    public static void AddAlmightyFingerBought(FlatBufferBuilder builder, int AlmightyFingerBought) { builder.AddInt(3, AlmightyFingerBought, 0); }
    public static void AddCarUpgradeBought(FlatBufferBuilder builder, int CarUpgradeBought) { builder.AddInt(4, CarUpgradeBought, 0); }
    public static void AddBlueprintsBought(FlatBufferBuilder builder, int BlueprintsBought) { builder.AddInt(5, BlueprintsBought, 0); }
    public static void AddUniqueBlueprintBought(FlatBufferBuilder builder, int UniqueBlueprintBought) { builder.AddInt(6, UniqueBlueprintBought, 0); }
    public static void AddMove4hoursBought(FlatBufferBuilder builder, int Move4hoursBought) { builder.AddInt(7, Move4hoursBought, 0); }
    public static void AddMove24hoursBought(FlatBufferBuilder builder, int Move24hoursBought) { builder.AddInt(8, Move24hoursBought, 0); }
    public static void AddCollectWithoutRestartingBought(FlatBufferBuilder builder, int CollectWithoutRestartingBought) { builder.AddInt(9, CollectWithoutRestartingBought, 0); }
    public static void AddPermanentProfitx3Bought(FlatBufferBuilder builder, int PermanentProfitx3Bought) { builder.AddInt(10, PermanentProfitx3Bought, 0); }
    public static void AddMove7daysBought(FlatBufferBuilder builder, int Move7daysBought) { builder.AddInt(11, Move7daysBought, 0); }
    public static Offset<ExtraInformationForAnalyticData> EndExtraInformationForAnalyticData(FlatBufferBuilder builder)
    {
      // EndObject writes the vtable for the fields added since Start and returns the table's
      // offset, which the caller passes to Finish or stores in a parent table.
      int o = builder.EndObject();
      return new Offset<ExtraInformationForAnalyticData>(o);
    }
  };
}
