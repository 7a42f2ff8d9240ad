/*
 * A four-slot table for one held weapon or ability. Scalars fall back to 0 when absent, and the
 * name falls back to null. The name string must be created before StartWeaponOrAbilityInfo.
 */
using System;
using FlatBuffers;

namespace Vellador.Flatbuffer
{
  /// <summary>
  /// One weapon or ability the player holds: its name, cards, level and the room it is equipped in (0 for none).
  /// </summary>
  public sealed class WeaponOrAbilityInfo : Table
  {
    public WeaponOrAbilityInfo() { }
    public static WeaponOrAbilityInfo GetRootAsWeaponOrAbilityInfo(ByteBuffer _bb, WeaponOrAbilityInfo obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public WeaponOrAbilityInfo __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public string Name { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }
    /// <summary>
    /// Cards of 0 are not written and read back as 0.
    /// </summary>
    public int Cards { get { int o = __offset(6); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int Level { get { int o = __offset(8); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    /// <summary>
    /// 0 means not equipped. Because the builder skips 0, an unequipped entry has no stored value
    /// and reads 0 through the fallback.
    /// </summary>
    public int RoomIdEquip { get { int o = __offset(10); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }

    /// <summary>
    /// Opens slots 0 to 3; the builder throws if another object is still open.
    /// </summary>
    public static void StartWeaponOrAbilityInfo(FlatBufferBuilder builder) { builder.StartObject(4); }
    public static void AddName(FlatBufferBuilder builder, StringOffset NameOffset) { builder.AddOffset(0, NameOffset.Value, 0); }
    public static void AddCards(FlatBufferBuilder builder, int Cards) { builder.AddInt(1, Cards, 0); }
    public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(2, Level, 0); }
    public static void AddRoomIdEquip(FlatBufferBuilder builder, int RoomIdEquip) { builder.AddInt(3, RoomIdEquip, 0); }
    public static Offset<WeaponOrAbilityInfo> EndWeaponOrAbilityInfo(FlatBufferBuilder builder)
    {
      int o = builder.EndObject();
      return new Offset<WeaponOrAbilityInfo>(o);
    }
  };
}
