/*
 * Reads and writes one room's saved state as a FlatBuffers table with 27 slots, numbered 0 to 26.
 * Each getter asks __offset for its slot and falls back to 0, 0.0, false or null when the slot is
 * absent. The builder also omits any scalar equal to that same default, so a stored zero and a
 * missing field read alike. Strings and vectors are separate objects reached by offset, while
 * FlatBigDouble values are structs stored inline in the table. To write a room, create its strings
 * and vectors first, then call StartRoomDetailData, make the Add calls (each struct built right
 * before its own Add), and finish with EndRoomDetailData.
 */
using System;
using FlatBuffers;

namespace Vellador.Flatbuffer
{
  /// <summary>
  /// One room's saved state. Info, unlock condition, revenue, upgrade price, loading time and the
  /// level marks are not kept: loading recomputes them from the shipped data.
  /// </summary>
  public sealed class RoomDetailData : Table
  {
    /// <summary>
    /// Empty until __init sets its position and buffer.
    /// </summary>
    public RoomDetailData() { }
    /// <summary>
    /// Only the overload that takes a wrapper exists. In the shown code a room is reached through
    /// RoomDetailSaveData.GetRooms, which calls __init directly.
    /// </summary>
    public static RoomDetailData GetRootAsRoomDetailData(ByteBuffer _bb, RoomDetailData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public RoomDetailData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// Slot 0 at vtable offset 4. A room saved with ID 0 has no stored ID, and reading it gives 0
    /// through the fallback.
    /// </summary>
    public int ID { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    /// <summary>
    /// __string follows the stored offset and decodes the string's bytes as UTF-8. An absent name
    /// gives null, not an empty string.
    /// </summary>
    public string WeaponName { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
    public string AbilityName { get { int o = __offset(8); return o != 0 ? __string(o + bb_pos) : null; } }
    public string LastWeaponName { get { int o = __offset(10); return o != 0 ? __string(o + bb_pos) : null; } }
    public string LastAbilityName { get { int o = __offset(12); return o != 0 ? __string(o + bb_pos) : null; } }
    /// <summary>
    /// Doubles are read as eight bytes at the field's position inside the table; an absent field
    /// gives 0.0.
    /// </summary>
    public double AtkDmgBonus { get { int o = __offset(14); return o != 0 ? bb.GetDouble(o + bb_pos) : 0.0; } }
    public double AtkSpeedBonus { get { int o = __offset(16); return o != 0 ? bb.GetDouble(o + bb_pos) : 0.0; } }
    public int FacebookFriendNumber { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    /// <summary>
    /// The vector holds one 4-byte offset per string, so element j is at the vector start plus j *
    /// 4. j is not checked here; callers keep it below FriendIDsLength.
    /// </summary>
    public string GetFriendIDs(int j) { int o = __offset(20); return o != 0 ? __string(__vector(o) + j * 4) : null; }
    /// <summary>
    /// An absent vector gives 0, the same as an empty one.
    /// </summary>
    public int FriendIDsLength { get { int o = __offset(20); return o != 0 ? __vector_len(o) : 0; } }
    /// <summary>
    /// Stored as one byte, and any non-zero byte reads as true. A false value is never written
    /// because it equals the default.
    /// </summary>
    public bool IsFirstTimeUnlocked { get { int o = __offset(22); return o != 0 ? 0 != bb.Get(o + bb_pos) : false; } }
    public bool AutoCollectProduction { get { int o = __offset(24); return o != 0 ? 0 != bb.Get(o + bb_pos) : false; } }
    public bool RateDisplay { get { int o = __offset(26); return o != 0 ? 0 != bb.Get(o + bb_pos) : false; } }
    public bool IsUnlocked { get { int o = __offset(28); return o != 0 ? 0 != bb.Get(o + bb_pos) : false; } }
    public int Level { get { int o = __offset(30); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public double LoadingTimeBonus { get { int o = __offset(32); return o != 0 ? bb.GetDouble(o + bb_pos) : 0.0; } }
    /// <summary>
    /// Allocates a new FlatBigDouble on each read; GetProfitBonus with a reused object avoids that.
    /// </summary>
    public FlatBigDouble ProfitBonus { get { return GetProfitBonus(new FlatBigDouble()); } }
    /// <summary>
    /// Unlike the table fields in PlayerSaveData, this struct lies inside the room table itself, so
    /// its position is o + bb_pos with no __indirect. It is null only when the slot is absent.
    /// </summary>
    public FlatBigDouble GetProfitBonus(FlatBigDouble obj) { int o = __offset(34); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
    /// <summary>
    /// Floats take four bytes; absent reads as 0.0f.
    /// </summary>
    public float LevelUpPriceReducePermanent { get { int o = __offset(36); return o != 0 ? bb.GetFloat(o + bb_pos) : 0.0f; } }
    public float LevelUpPriceReduceTemp { get { int o = __offset(38); return o != 0 ? bb.GetFloat(o + bb_pos) : 0.0f; } }
    public float LevelUpPriceUpgradeBonus { get { int o = __offset(40); return o != 0 ? bb.GetFloat(o + bb_pos) : 0.0f; } }
    public int DoubleProfitUpgradeTime { get { int o = __offset(42); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    /// <summary>
    /// Each element is a 4-byte int read straight from the vector, so index j is at the vector
    /// start plus j * 4, with no bounds check.
    /// </summary>
    public int GetBluePrint(int j) { int o = __offset(44); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : 0; }
    public int BluePrintLength { get { int o = __offset(44); return o != 0 ? __vector_len(o) : 0; } }
    public bool IsGathered { get { int o = __offset(46); return o != 0 ? 0 != bb.Get(o + bb_pos) : false; } }
    public double CurrentLoadingTime { get { int o = __offset(48); return o != 0 ? bb.GetDouble(o + bb_pos) : 0.0; } }
    public FlatBigDouble CurrentRoomRevenue { get { return GetCurrentRoomRevenue(new FlatBigDouble()); } }
    /// <summary>
    /// Same inline-struct read as GetProfitBonus, at slot 23 (offset 50).
    /// </summary>
    public FlatBigDouble GetCurrentRoomRevenue(FlatBigDouble obj) { int o = __offset(50); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
    public FlatBigDouble RoomRevenuePerSecond { get { return GetRoomRevenuePerSecond(new FlatBigDouble()); } }
    public FlatBigDouble GetRoomRevenuePerSecond(FlatBigDouble obj) { int o = __offset(52); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
    public bool IsAbleToBuildWithBluePrint { get { int o = __offset(54); return o != 0 ? 0 != bb.Get(o + bb_pos) : false; } }
    public bool ActiveBluePrintEffect { get { int o = __offset(56); return o != 0 ? 0 != bb.Get(o + bb_pos) : false; } }

    /// <summary>
    /// Opens the table with 27 slots. Strings and vectors must be created before this call because
    /// the builder cannot start another object while a table is open.
    /// </summary>
    public static void StartRoomDetailData(FlatBufferBuilder builder) { builder.StartObject(27); }
    /// <summary>
    /// Passes 0 as the default, so an ID of 0 is left out of the buffer.
    /// </summary>
    public static void AddID(FlatBufferBuilder builder, int ID) { builder.AddInt(0, ID, 0); }
    public static void AddWeaponName(FlatBufferBuilder builder, StringOffset WeaponNameOffset) { builder.AddOffset(1, WeaponNameOffset.Value, 0); }
    public static void AddAbilityName(FlatBufferBuilder builder, StringOffset AbilityNameOffset) { builder.AddOffset(2, AbilityNameOffset.Value, 0); }
    public static void AddLastWeaponName(FlatBufferBuilder builder, StringOffset LastWeaponNameOffset) { builder.AddOffset(3, LastWeaponNameOffset.Value, 0); }
    public static void AddLastAbilityName(FlatBufferBuilder builder, StringOffset LastAbilityNameOffset) { builder.AddOffset(4, LastAbilityNameOffset.Value, 0); }
    public static void AddAtkDmgBonus(FlatBufferBuilder builder, double AtkDmgBonus) { builder.AddDouble(5, AtkDmgBonus, 0.0); }
    public static void AddAtkSpeedBonus(FlatBufferBuilder builder, double AtkSpeedBonus) { builder.AddDouble(6, AtkSpeedBonus, 0.0); }
    public static void AddFacebookFriendNumber(FlatBufferBuilder builder, int FacebookFriendNumber) { builder.AddInt(7, FacebookFriendNumber, 0); }
    public static void AddFriendIDs(FlatBufferBuilder builder, VectorOffset FriendIDsOffset) { builder.AddOffset(8, FriendIDsOffset.Value, 0); }
    public static void AddIsFirstTimeUnlocked(FlatBufferBuilder builder, bool IsFirstTimeUnlocked) { builder.AddBool(9, IsFirstTimeUnlocked, false); }
    public static void AddAutoCollectProduction(FlatBufferBuilder builder, bool AutoCollectProduction) { builder.AddBool(10, AutoCollectProduction, false); }
    public static void AddRateDisplay(FlatBufferBuilder builder, bool RateDisplay) { builder.AddBool(11, RateDisplay, false); }
    public static void AddIsUnlocked(FlatBufferBuilder builder, bool IsUnlocked) { builder.AddBool(12, IsUnlocked, false); }
    public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(13, Level, 0); }
    public static void AddLoadingTimeBonus(FlatBufferBuilder builder, double LoadingTimeBonus) { builder.AddDouble(14, LoadingTimeBonus, 0.0); }
    /// <summary>
    /// AddStruct requires the FlatBigDouble to be the object just written, inside this open table;
    /// a struct created elsewhere makes the builder throw. An offset of 0 leaves the slot absent.
    /// </summary>
    public static void AddProfitBonus(FlatBufferBuilder builder, Offset<FlatBigDouble> ProfitBonusOffset) { builder.AddStruct(15, ProfitBonusOffset.Value, 0); }
    public static void AddLevelUpPriceReducePermanent(FlatBufferBuilder builder, float LevelUpPriceReducePermanent) { builder.AddFloat(16, LevelUpPriceReducePermanent, 0.0); }
    public static void AddLevelUpPriceReduceTemp(FlatBufferBuilder builder, float LevelUpPriceReduceTemp) { builder.AddFloat(17, LevelUpPriceReduceTemp, 0.0); }
    public static void AddLevelUpPriceUpgradeBonus(FlatBufferBuilder builder, float LevelUpPriceUpgradeBonus) { builder.AddFloat(18, LevelUpPriceUpgradeBonus, 0.0); }
    public static void AddDoubleProfitUpgradeTime(FlatBufferBuilder builder, int DoubleProfitUpgradeTime) { builder.AddInt(19, DoubleProfitUpgradeTime, 0); }
    public static void AddBluePrint(FlatBufferBuilder builder, VectorOffset BluePrintOffset) { builder.AddOffset(20, BluePrintOffset.Value, 0); }
    public static void AddIsGathered(FlatBufferBuilder builder, bool IsGathered) { builder.AddBool(21, IsGathered, false); }
    public static void AddCurrentLoadingTime(FlatBufferBuilder builder, double CurrentLoadingTime) { builder.AddDouble(22, CurrentLoadingTime, 0.0); }
    /// <summary>
    /// Same rule as AddProfitBonus: build the struct immediately before this call.
    /// </summary>
    public static void AddCurrentRoomRevenue(FlatBufferBuilder builder, Offset<FlatBigDouble> CurrentRoomRevenueOffset) { builder.AddStruct(23, CurrentRoomRevenueOffset.Value, 0); }
    public static void AddRoomRevenuePerSecond(FlatBufferBuilder builder, Offset<FlatBigDouble> RoomRevenuePerSecondOffset) { builder.AddStruct(24, RoomRevenuePerSecondOffset.Value, 0); }
    public static void AddIsAbleToBuildWithBluePrint(FlatBufferBuilder builder, bool IsAbleToBuildWithBluePrint) { builder.AddBool(25, IsAbleToBuildWithBluePrint, false); }
    public static void AddActiveBluePrintEffect(FlatBufferBuilder builder, bool ActiveBluePrintEffect) { builder.AddBool(26, ActiveBluePrintEffect, false); }
    /// <summary>
    /// The builder fills its buffer from the back, so pushing the elements from last to first
    /// leaves data[0] at index 0. An empty array still makes a zero-length vector.
    /// </summary>
    public static VectorOffset CreateFriendIDsVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    /// <summary>
    /// Same reverse push for plain ints; each element takes 4 bytes with 4-byte alignment.
    /// </summary>
    public static VectorOffset CreateBluePrintVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
    public static Offset<RoomDetailData> EndRoomDetailData(FlatBufferBuilder builder)
    {
      // Writes the vtable for whichever of the 27 slots were set and returns the table's offset.
      // That offset goes into the array passed to RoomDetailSaveData.CreateRoomsVector.
      int o = builder.EndObject();
      return new Offset<RoomDetailData>(o);
    }
  };
}
