/*
 * Reads and builds the root table of the player's save in FlatBuffers form. On the read side,
 * GetRootAsPlayerSaveData finds the table from the root offset at the buffer's current position,
 * and each getter follows its vtable slot to a nested table, or returns null when that slot was
 * never written. On the write side, each nested table is built and ended first, then
 * CreatePlayerSaveData opens one object with eight slots, stores their offsets and closes it. The
 * reader wrappers hold the ByteBuffer reference and read from it on each access.
 */
using System;
using FlatBuffers;

namespace Vellador.Flatbuffer
{
  /// <summary>
  /// The root table of the player's save: one nested table per part of PlayerData.
  /// </summary>
  public sealed class PlayerSaveData : Table
  {
    /// <summary>
    /// An instance read nothing until __init or GetRootAsPlayerSaveData gives it a position and a
    /// buffer.
    /// </summary>
    public PlayerSaveData() { }
    /// <summary>
    /// Allocates a new wrapper on each call; use the two-argument overload to reuse one when
    /// reading many buffers.
    /// </summary>
    public static PlayerSaveData GetRootAsPlayerSaveData(ByteBuffer _bb) { return GetRootAsPlayerSaveData(_bb, new PlayerSaveData()); }
    /// <summary>
    /// The int at the buffer's Position is the offset from there to the root table. For example,
    /// with Position 0 and that int 12, the table starts at byte 12.
    /// </summary>
    public static PlayerSaveData GetRootAsPlayerSaveData(ByteBuffer _bb, PlayerSaveData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    /// <summary>
    /// Only records where the table starts and which buffer to read; the buffer is not parsed here,
    /// and each getter reads on demand.
    /// </summary>
    public PlayerSaveData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// Each read of this property allocates a new PlayerDetailData; GetDetail with a reused object
    /// avoids that.
    /// </summary>
    public PlayerDetailData Detail { get { return GetDetail(new PlayerDetailData()); } }
    /// <summary>
    /// __offset(4) looks up vtable slot 0 and gives 0 when the field is absent, so a save written
    /// without Detail yields null here, not an empty table. __indirect then follows the stored
    /// offset to the nested table.
    /// </summary>
    public PlayerDetailData GetDetail(PlayerDetailData obj) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
    public GlobalBonusData GlobalBonus { get { return GetGlobalBonus(new GlobalBonusData()); } }
    public GlobalBonusData GetGlobalBonus(GlobalBonusData obj) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
    public VehicleData Vehicle { get { return GetVehicle(new VehicleData()); } }
    public VehicleData GetVehicle(VehicleData obj) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
    public TabBonusData TabBonus { get { return GetTabBonus(new TabBonusData()); } }
    public TabBonusData GetTabBonus(TabBonusData obj) { int o = __offset(10); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
    public PlayerOtherInformationData PlayerOtherInformation { get { return GetPlayerOtherInformation(new PlayerOtherInformationData()); } }
    public PlayerOtherInformationData GetPlayerOtherInformation(PlayerOtherInformationData obj) { int o = __offset(12); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
    public PlayerSettingsConfigData PlayerSettingsConfig { get { return GetPlayerSettingsConfig(new PlayerSettingsConfigData()); } }
    public PlayerSettingsConfigData GetPlayerSettingsConfig(PlayerSettingsConfigData obj) { int o = __offset(14); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
    public TutorialProgressionData Tutorial { get { return GetTutorial(new TutorialProgressionData()); } }
    public TutorialProgressionData GetTutorial(TutorialProgressionData obj) { int o = __offset(16); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }
    public ExtraInformationForAnalyticData ExtraInformationForAnalytic { get { return GetExtraInformationForAnalytic(new ExtraInformationForAnalyticData()); } }
    /// <summary>
    /// Slot n sits at vtable offset 4 + 2n, so this last field, slot 7, is read at offset 18.
    /// </summary>
    public ExtraInformationForAnalyticData GetExtraInformationForAnalytic(ExtraInformationForAnalyticData obj) { int o = __offset(18); return o != 0 ? obj.__init(__indirect(o + bb_pos), bb) : null; }

    /// <summary>
    /// The root of playerdata.flatbuffers. Every nested table must be finished before this call.
    /// </summary>
    public static Offset<PlayerSaveData> CreatePlayerSaveData(FlatBufferBuilder builder,
        Offset<PlayerDetailData> DetailOffset = default(Offset<PlayerDetailData>),
        Offset<GlobalBonusData> GlobalBonusOffset = default(Offset<GlobalBonusData>),
        Offset<VehicleData> VehicleOffset = default(Offset<VehicleData>),
        Offset<TabBonusData> TabBonusOffset = default(Offset<TabBonusData>),
        Offset<PlayerOtherInformationData> PlayerOtherInformationOffset = default(Offset<PlayerOtherInformationData>),
        Offset<PlayerSettingsConfigData> PlayerSettingsConfigOffset = default(Offset<PlayerSettingsConfigData>),
        Offset<TutorialProgressionData> TutorialOffset = default(Offset<TutorialProgressionData>),
        Offset<ExtraInformationForAnalyticData> ExtraInformationForAnalyticOffset = default(Offset<ExtraInformationForAnalyticData>))
    {
      // Reserves the eight slots 0 to 7. The builder throws if another object is still open, which
      // is why every nested table must already be ended.
      builder.StartObject(8);
      // The fields are added last slot first. This only changes where their values land in the
      // buffer; readers find each field through the vtable. An argument left at its default is
      // offset 0, which the Add call does not write, so that getter later returns null.
      PlayerSaveData.AddExtraInformationForAnalytic(builder, ExtraInformationForAnalyticOffset);
      PlayerSaveData.AddTutorial(builder, TutorialOffset);
      PlayerSaveData.AddPlayerSettingsConfig(builder, PlayerSettingsConfigOffset);
      PlayerSaveData.AddPlayerOtherInformation(builder, PlayerOtherInformationOffset);
      PlayerSaveData.AddTabBonus(builder, TabBonusOffset);
      PlayerSaveData.AddVehicle(builder, VehicleOffset);
      PlayerSaveData.AddGlobalBonus(builder, GlobalBonusOffset);
      PlayerSaveData.AddDetail(builder, DetailOffset);
      return PlayerSaveData.EndPlayerSaveData(builder);
    }

    /// <summary>
    /// The trailing 0 is the default: an offset equal to it is skipped, so the field stays absent.
    /// </summary>
    public static void AddDetail(FlatBufferBuilder builder, Offset<PlayerDetailData> DetailOffset) { builder.AddOffset(0, DetailOffset.Value, 0); }
    public static void AddGlobalBonus(FlatBufferBuilder builder, Offset<GlobalBonusData> GlobalBonusOffset) { builder.AddOffset(1, GlobalBonusOffset.Value, 0); }
    public static void AddVehicle(FlatBufferBuilder builder, Offset<VehicleData> VehicleOffset) { builder.AddOffset(2, VehicleOffset.Value, 0); }
    public static void AddTabBonus(FlatBufferBuilder builder, Offset<TabBonusData> TabBonusOffset) { builder.AddOffset(3, TabBonusOffset.Value, 0); }
    public static void AddPlayerOtherInformation(FlatBufferBuilder builder, Offset<PlayerOtherInformationData> PlayerOtherInformationOffset) { builder.AddOffset(4, PlayerOtherInformationOffset.Value, 0); }
    public static void AddPlayerSettingsConfig(FlatBufferBuilder builder, Offset<PlayerSettingsConfigData> PlayerSettingsConfigOffset) { builder.AddOffset(5, PlayerSettingsConfigOffset.Value, 0); }
    public static void AddTutorial(FlatBufferBuilder builder, Offset<TutorialProgressionData> TutorialOffset) { builder.AddOffset(6, TutorialOffset.Value, 0); }
    public static void AddExtraInformationForAnalytic(FlatBufferBuilder builder, Offset<ExtraInformationForAnalyticData> ExtraInformationForAnalyticOffset) { builder.AddOffset(7, ExtraInformationForAnalyticOffset.Value, 0); }
    public static Offset<PlayerSaveData> EndPlayerSaveData(FlatBufferBuilder builder)
    {
      // EndObject writes the vtable and returns the table's offset. That offset still has to go to
      // the builder's Finish before GetRootAsPlayerSaveData can find it.
      int o = builder.EndObject();
      return new Offset<PlayerSaveData>(o);
    }
  };
}
