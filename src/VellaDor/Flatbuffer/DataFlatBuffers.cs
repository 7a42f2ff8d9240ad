/*
 * Reads and writes four FlatBuffers tables of game state (a last-played time, global bonus state,
 * one vehicle entry and tab bonus data) directly in a ByteBuffer. A reader object holds only a
 * buffer and a table position. It is positioned either by a GetRoot method or by __init with a
 * known position. Each property then decodes its field on demand, falling back to a default when
 * the table's vtable has no entry. Writing goes through a FlatBufferBuilder: Start, then the Add
 * calls, then End, or the Create helper where one exists.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;
namespace Vellador.Flatbuffer
{
	/// <summary>
	/// Reader and writer for a table with one 64-bit field, LastTime, stored in field slot 0.
	/// </summary>
	public sealed class LastTimePlayedData : FlatBuffers.Table {
        public LastTimePlayedData() {
        }
        /// <summary>
        /// Allocates a fresh reader on each call; the two-argument overload lets a caller reuse one
        /// object across buffers.
        /// </summary>
        public static LastTimePlayedData GetRootAsLastTimePlayedData(FlatBuffers.ByteBuffer _bb) { return GetRootAsLastTimePlayedData(_bb, new LastTimePlayedData()); }
        /// <summary>
        /// The buffer begins, at its current Position, with a 32-bit offset to the root table, so
        /// the table's absolute position is that offset plus Position. For example, Position 0
        /// holding 12 puts the table at byte 12.
        /// </summary>
        public static LastTimePlayedData GetRootAsLastTimePlayedData(FlatBuffers.ByteBuffer _bb, LastTimePlayedData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        /// <summary>
        /// Only stores the position and buffer; nothing is validated or copied, so the buffer must
        /// outlive this reader and stay unchanged while it is read.
        /// </summary>
        public LastTimePlayedData __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

        /// <summary>
        /// Vtable offset 4 is field slot 0 (offset = 4 + 2 × slot). A result of 0 means the field
        /// was not written, which reads back as 0, so an absent field and a stored zero look the
        /// same.
        /// </summary>
        public long LastTime { get { int o = __offset(4); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }

        /// <summary>
        /// One-shot builder: opens a table, adds the field and closes it. The builder must not be
        /// inside another table when this is called.
        /// </summary>
        public static FlatBuffers.Offset<LastTimePlayedData> CreateLastTimePlayedData(FlatBuffers.FlatBufferBuilder builder,
            long LastTime = 0) {
            // Reserves one vtable slot; the slot count must cover every index passed to an Add
            // call before End.
            builder.StartObject(1);
            AddLastTime(builder, LastTime);
            return EndLastTimePlayedData(builder);
        }

        public static void StartLastTimePlayedData(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(1); }
        /// <summary>
        /// The library skips writing a value equal to the default 0 unless the builder forces
        /// defaults; the getter returns 0 for the missing field anyway.
        /// </summary>
        public static void AddLastTime(FlatBuffers.FlatBufferBuilder builder, long LastTime) { builder.AddLong(0, LastTime, 0); }
        public static FlatBuffers.Offset<LastTimePlayedData> EndLastTimePlayedData(FlatBuffers.FlatBufferBuilder builder) {
            // EndObject writes the vtable and returns the table's offset in the builder, which a
            // parent table or Finish call then refers to.
            int o = builder.EndObject();
            return new FlatBuffers.Offset<LastTimePlayedData>(o);
        }
    };
    /// <summary>
    /// Fourteen-slot table of bonus flags, timers and multipliers, built only through Start, the
    /// Add calls and End. Its two FlatBigDouble fields are structs stored inline in the table
    /// rather than referenced by offset.
    /// </summary>
    public sealed class GlobalBonusData : FlatBuffers.Table {
        public GlobalBonusData() {
        }
        public static GlobalBonusData GetRootAsGlobalBonusData(FlatBuffers.ByteBuffer _bb) { return GetRootAsGlobalBonusData(_bb, new GlobalBonusData()); }
        public static GlobalBonusData GetRootAsGlobalBonusData(FlatBuffers.ByteBuffer _bb, GlobalBonusData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public GlobalBonusData __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

        /// <summary>
        /// Slot 0 at vtable offset 4. Later slots follow the 4 + 2 × slot rule: for example, slot
        /// 13 (IsSuperCoffeeTimeAvailable) is at offset 30.
        /// </summary>
        public float PermamentProfitBonus { get { int o = __offset(4); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
        public double ProfitBonus { get { int o = __offset(6); return o != 0 ? bb.GetDouble(o + bb_pos) : (double)0.0; } }
        /// <summary>
        /// Allocates a new FlatBigDouble on every read and returns null when the struct was never
        /// written, so callers must check for null before use.
        /// </summary>
        public FlatBigDouble TotalSurivorProfitBonus { get { return GetTotalSurivorProfitBonus(new FlatBigDouble()); } }
        /// <summary>
        /// Because a struct sits inline, its position is just the table position plus the field
        /// offset, with no extra indirection as for strings or subtables.
        /// </summary>
        public FlatBigDouble GetTotalSurivorProfitBonus(FlatBigDouble obj) { int o = __offset(8); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
        public float LoadingTimeBonus { get { int o = __offset(10); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
        public float SurvivorProfitBonus { get { int o = __offset(12); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
        /// <summary>
        /// A bool is one byte; any nonzero byte reads as true, and an absent field reads as false.
        /// </summary>
        public bool IsApplyFogAway { get { int o = __offset(14); return o != 0 ? 0 != bb.Get(o + bb_pos) : (bool)false; } }
        public bool IsCoffeeTimeActivated { get { int o = __offset(16); return o != 0 ? 0 != bb.Get(o + bb_pos) : (bool)false; } }
        public bool IsFacebookFriendsActivated { get { int o = __offset(18); return o != 0 ? 0 != bb.Get(o + bb_pos) : (bool)false; } }
        public int CoffeeTimeCountDownRemain { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        public FlatBigDouble CoffeeTimeGasProduced { get { return GetCoffeeTimeGasProduced(new FlatBigDouble()); } }
        public FlatBigDouble GetCoffeeTimeGasProduced(FlatBigDouble obj) { int o = __offset(22); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
        public int FogAwayTimeRemain { get { int o = __offset(24); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        public float ProfitBonusPerFBFriend { get { int o = __offset(26); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
        public long FacebookTimeRemain { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : (long)0; } }
        public bool IsSuperCoffeeTimeAvailable { get { int o = __offset(30); return o != 0 ? 0 != bb.Get(o + bb_pos) : (bool)false; } }

        /// <summary>
        /// Must be called before any Add below and matched by EndGlobalBonusData; slot indexes 0 to
        /// 13 fit the 14 reserved slots.
        /// </summary>
        public static void StartGlobalBonusData(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(14); }
        public static void AddPermamentProfitBonus(FlatBuffers.FlatBufferBuilder builder, float PermamentProfitBonus) { builder.AddFloat(0, PermamentProfitBonus, 0.0); }
        public static void AddProfitBonus(FlatBuffers.FlatBufferBuilder builder, double ProfitBonus) { builder.AddDouble(1, ProfitBonus, 0.0); }
        /// <summary>
        /// FlatBuffers requires the struct to be written into the builder immediately before this
        /// call, between StartGlobalBonusData and End, because its offset must equal the builder's
        /// current offset.
        /// </summary>
        public static void AddTotalSurivorProfitBonus(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<FlatBigDouble> TotalSurivorProfitBonusOffset) { builder.AddStruct(2, TotalSurivorProfitBonusOffset.Value, 0); }
        public static void AddLoadingTimeBonus(FlatBuffers.FlatBufferBuilder builder, float LoadingTimeBonus) { builder.AddFloat(3, LoadingTimeBonus, 0.0); }
        public static void AddSurvivorProfitBonus(FlatBuffers.FlatBufferBuilder builder, float SurvivorProfitBonus) { builder.AddFloat(4, SurvivorProfitBonus, 0.0); }
        public static void AddIsApplyFogAway(FlatBuffers.FlatBufferBuilder builder, bool IsApplyFogAway) { builder.AddBool(5, IsApplyFogAway, false); }
        public static void AddIsCoffeeTimeActivated(FlatBuffers.FlatBufferBuilder builder, bool IsCoffeeTimeActivated) { builder.AddBool(6, IsCoffeeTimeActivated, false); }
        public static void AddIsFacebookFriendsActivated(FlatBuffers.FlatBufferBuilder builder, bool IsFacebookFriendsActivated) { builder.AddBool(7, IsFacebookFriendsActivated, false); }
        public static void AddCoffeeTimeCountDownRemain(FlatBuffers.FlatBufferBuilder builder, int CoffeeTimeCountDownRemain) { builder.AddInt(8, CoffeeTimeCountDownRemain, 0); }
        /// <summary>
        /// Same inline rule as slot 2: build the CoffeeTimeGasProduced struct right before adding
        /// it, with no other Add in between.
        /// </summary>
        public static void AddCoffeeTimeGasProduced(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.Offset<FlatBigDouble> CoffeeTimeGasProducedOffset) { builder.AddStruct(9, CoffeeTimeGasProducedOffset.Value, 0); }
        public static void AddFogAwayTimeRemain(FlatBuffers.FlatBufferBuilder builder, int FogAwayTimeRemain) { builder.AddInt(10, FogAwayTimeRemain, 0); }
        public static void AddProfitBonusPerFBFriend(FlatBuffers.FlatBufferBuilder builder, float ProfitBonusPerFBFriend) { builder.AddFloat(11, ProfitBonusPerFBFriend, 0.0); }
        public static void AddFacebookTimeRemain(FlatBuffers.FlatBufferBuilder builder, long FacebookTimeRemain) { builder.AddLong(12, FacebookTimeRemain, 0); }
        /// <summary>
        /// Slot 13 is the last one reserved by StartObject(14); a higher index would fall outside
        /// the vtable.
        /// </summary>
        public static void AddIsSuperCoffeeTimeAvailable(FlatBuffers.FlatBufferBuilder builder, bool IsSuperCoffeeTimeAvailable) { builder.AddBool(13, IsSuperCoffeeTimeAvailable, false); }
        public static FlatBuffers.Offset<GlobalBonusData> EndGlobalBonusData(FlatBuffers.FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new FlatBuffers.Offset<GlobalBonusData>(o);
        }
    };
    /// <summary>
    /// Vehicle entry with two strings, an integer level and a float bonus; the string fields hold
    /// offsets to string data elsewhere in the buffer.
    /// </summary>
    public sealed class VehicleData : FlatBuffers.Table {
        public VehicleData() {
        }
        public static VehicleData GetRootAsVehicleData(FlatBuffers.ByteBuffer _bb) { return GetRootAsVehicleData(_bb, new VehicleData()); }
        public static VehicleData GetRootAsVehicleData(FlatBuffers.ByteBuffer _bb, VehicleData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public VehicleData __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

        /// <summary>
        /// __string follows the stored offset to a length-prefixed UTF-8 string and decodes it on
        /// each access. It returns null when the field is absent.
        /// </summary>
        public string Name { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }
        /// <summary>
        /// Gives the raw UTF-8 bytes without decoding; it is null when the field is absent.
        /// </summary>
        public ArraySegment<byte>? GetNameBytes() { return __vector_as_arraysegment(4); }
        public string DisplayName { get { int o = __offset(6); return o != 0 ? __string(o + bb_pos) : null; } }
        public ArraySegment<byte>? GetDisplayNameBytes() { return __vector_as_arraysegment(6); }
        public int Level { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        public float DistanceBonus { get { int o = __offset(10); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }

        /// <summary>
        /// Both StringOffset arguments must come from CreateString calls made before this method.
        /// The library rejects nested construction while a table is open. The default StringOffset
        /// has value 0, and the library does not write an offset field equal to the default 0.
        /// </summary>
        public static FlatBuffers.Offset<VehicleData> CreateVehicleData(FlatBuffers.FlatBufferBuilder builder,
         FlatBuffers.StringOffset NameOffset = default(FlatBuffers.StringOffset),
         FlatBuffers.StringOffset DisplayNameOffset = default(FlatBuffers.StringOffset),
         int Level = 0,
         float DistanceBonus = 0.0f) {
            builder.StartObject(4);
            // Fields are added from the highest slot down, the reverse of Start/Add order; each
            // Add records its slot index, so readers find fields by slot and not by write order.
            AddDistanceBonus(builder, DistanceBonus);
            AddLevel(builder, Level);
            AddDisplayName(builder, DisplayNameOffset);
            AddName(builder, NameOffset);
            return EndVehicleData(builder);
        }

        public static void StartVehicleData(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(4); }
        /// <summary>
        /// Slot 0, read back through vtable offset 4 by the Name property.
        /// </summary>
        public static void AddName(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.StringOffset NameOffset) { builder.AddOffset(0, NameOffset.Value, 0); }
        public static void AddDisplayName(FlatBuffers.FlatBufferBuilder builder, FlatBuffers.StringOffset DisplayNameOffset) { builder.AddOffset(1, DisplayNameOffset.Value, 0); }
        public static void AddLevel(FlatBuffers.FlatBufferBuilder builder, int Level) { builder.AddInt(2, Level, 0); }
        public static void AddDistanceBonus(FlatBuffers.FlatBufferBuilder builder, float DistanceBonus) { builder.AddFloat(3, DistanceBonus, 0.0); }
        public static FlatBuffers.Offset<VehicleData> EndVehicleData(FlatBuffers.FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new FlatBuffers.Offset<VehicleData>(o);
        }
    };
    /// <summary>
    /// Three-slot table holding a level, a float profit bonus and a running count stored as
    /// TotalTabSinceGameStart.
    /// </summary>
    public sealed class TabBonusData : FlatBuffers.Table {
        public TabBonusData() {
        }
        public static TabBonusData GetRootAsTabBonusData(FlatBuffers.ByteBuffer _bb) { return GetRootAsTabBonusData(_bb, new TabBonusData()); }
        public static TabBonusData GetRootAsTabBonusData(FlatBuffers.ByteBuffer _bb, TabBonusData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
        public TabBonusData __init(int _i, FlatBuffers.ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

        /// <summary>
        /// Slot 0 at offset 4; ProfitBonus and TotalTabSinceGameStart sit at offsets 6 and 8 for
        /// slots 1 and 2.
        /// </summary>
        public int Level { get { int o = __offset(4); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }
        public float ProfitBonus { get { int o = __offset(6); return o != 0 ? bb.GetFloat(o + bb_pos) : (float)0.0f; } }
        public int TotalTabSinceGameStart { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : (int)0; } }

        /// <summary>
        /// All arguments default to 0, and the library does not write a field equal to its default.
        /// A call with only the builder therefore gives a table with no stored fields, and every
        /// property reads 0.
        /// </summary>
        public static FlatBuffers.Offset<TabBonusData> CreateTabBonusData(FlatBuffers.FlatBufferBuilder builder,
            int Level = 0,
            float ProfitBonus = 0.0f,
            int TotalTabSinceGameStart = 0) {
            // Three slots match the indexes 0 to 2 used by the Add calls below; the Adds run from
            // slot 2 down to slot 0.
            builder.StartObject(3);
            AddTotalTabSinceGameStart(builder, TotalTabSinceGameStart);
            AddProfitBonus(builder, ProfitBonus);
            AddLevel(builder, Level);
            return EndTabBonusData(builder);
        }

        public static void StartTabBonusData(FlatBuffers.FlatBufferBuilder builder) { builder.StartObject(3); }
        public static void AddLevel(FlatBuffers.FlatBufferBuilder builder, int Level) { builder.AddInt(0, Level, 0); }
        public static void AddProfitBonus(FlatBuffers.FlatBufferBuilder builder, float ProfitBonus) { builder.AddFloat(1, ProfitBonus, 0.0); }
        public static void AddTotalTabSinceGameStart(FlatBuffers.FlatBufferBuilder builder, int TotalTabSinceGameStart) { builder.AddInt(2, TotalTabSinceGameStart, 0); }
        /// <summary>
        /// Closes the table opened by StartTabBonusData or CreateTabBonusData; the returned offset
        /// is valid only in this builder.
        /// </summary>
        public static FlatBuffers.Offset<TabBonusData> EndTabBonusData(FlatBuffers.FlatBufferBuilder builder) {
            int o = builder.EndObject();
            return new FlatBuffers.Offset<TabBonusData>(o);
        }
    };
}
