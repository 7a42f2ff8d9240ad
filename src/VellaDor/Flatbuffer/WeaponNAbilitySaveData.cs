/*
 * Stores weapons, active abilities and passive abilities as three vectors of offsets to
 * WeaponOrAbilityInfo tables, in slots 0, 1 and 2. Each WeaponOrAbilityInfo is built and ended,
 * its offsets are gathered with the matching Create*Vector, and CreateWeaponNAbilitySaveData
 * stores the three vectors in the root table. Reading takes an index per list and checks the
 * length through the matching *Length property. The three lists share one element type, so one
 * reused WeaponOrAbilityInfo can serve all of them.
 */
using System;
using FlatBuffers;

namespace Vellador.Flatbuffer
{
  /// <summary>
  /// Weapons, active abilities and passive abilities, each a vector of WeaponOrAbilityInfo.
  /// </summary>
  public sealed class WeaponNAbilitySaveData : Table
  {
    public WeaponNAbilitySaveData() { }
    public static WeaponNAbilitySaveData GetRootAsWeaponNAbilitySaveData(ByteBuffer _bb) { return GetRootAsWeaponNAbilitySaveData(_bb, new WeaponNAbilitySaveData()); }
    /// <summary>
    /// The int at Position is the offset to the root table; adding Position gives its absolute
    /// start.
    /// </summary>
    public static WeaponNAbilitySaveData GetRootAsWeaponNAbilitySaveData(ByteBuffer _bb, WeaponNAbilitySaveData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public WeaponNAbilitySaveData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// Allocates a new WeaponOrAbilityInfo on each call; the two-argument overload reuses one.
    /// </summary>
    public WeaponOrAbilityInfo GetWeapon(int j) { return GetWeapon(new WeaponOrAbilityInfo(), j); }
    /// <summary>
    /// Slot 0: the vector start plus j * 4 holds the offset that __indirect follows to the table.
    /// Returns null only when the whole vector is absent, and j is not range-checked.
    /// </summary>
    public WeaponOrAbilityInfo GetWeapon(WeaponOrAbilityInfo obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    public int WeaponLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }
    public WeaponOrAbilityInfo GetActiveAbility(int j) { return GetActiveAbility(new WeaponOrAbilityInfo(), j); }
    /// <summary>
    /// Same lookup on slot 1 (offset 6).
    /// </summary>
    public WeaponOrAbilityInfo GetActiveAbility(WeaponOrAbilityInfo obj, int j) { int o = __offset(6); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    public int ActiveAbilityLength { get { int o = __offset(6); return o != 0 ? __vector_len(o) : 0; } }
    public WeaponOrAbilityInfo GetPassiveAbility(int j) { return GetPassiveAbility(new WeaponOrAbilityInfo(), j); }
    /// <summary>
    /// Same lookup on slot 2 (offset 8).
    /// </summary>
    public WeaponOrAbilityInfo GetPassiveAbility(WeaponOrAbilityInfo obj, int j) { int o = __offset(8); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    public int PassiveAbilityLength { get { int o = __offset(8); return o != 0 ? __vector_len(o) : 0; } }

    /// <summary>
    /// The root of weaponandability.flatbuffers. The three vectors must be built before this call.
    /// </summary>
    public static Offset<WeaponNAbilitySaveData> CreateWeaponNAbilitySaveData(FlatBufferBuilder builder,
        VectorOffset WeaponOffset = default(VectorOffset),
        VectorOffset ActiveAbilityOffset = default(VectorOffset),
        VectorOffset PassiveAbilityOffset = default(VectorOffset))
    {
      // Opens the root with three slots; all three vectors must be finished beforehand.
      builder.StartObject(3);
      // The vectors are added last slot first; this changes only byte placement, not what readers
      // get.
      WeaponNAbilitySaveData.AddPassiveAbility(builder, PassiveAbilityOffset);
      WeaponNAbilitySaveData.AddActiveAbility(builder, ActiveAbilityOffset);
      WeaponNAbilitySaveData.AddWeapon(builder, WeaponOffset);
      return WeaponNAbilitySaveData.EndWeaponNAbilitySaveData(builder);
    }

    /// <summary>
    /// A default VectorOffset has value 0, which matches the default here, so the slot is not
    /// written and WeaponLength reads 0.
    /// </summary>
    public static void AddWeapon(FlatBufferBuilder builder, VectorOffset WeaponOffset) { builder.AddOffset(0, WeaponOffset.Value, 0); }
    public static void AddActiveAbility(FlatBufferBuilder builder, VectorOffset ActiveAbilityOffset) { builder.AddOffset(1, ActiveAbilityOffset.Value, 0); }
    public static void AddPassiveAbility(FlatBufferBuilder builder, VectorOffset PassiveAbilityOffset) { builder.AddOffset(2, PassiveAbilityOffset.Value, 0); }
    /// <summary>
    /// Pushes from last to first so that data[0] becomes GetWeapon(0).
    /// </summary>
    public static VectorOffset CreateWeaponVector(FlatBufferBuilder builder, Offset<WeaponOrAbilityInfo>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    public static VectorOffset CreateActiveAbilityVector(FlatBufferBuilder builder, Offset<WeaponOrAbilityInfo>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    public static VectorOffset CreatePassiveAbilityVector(FlatBufferBuilder builder, Offset<WeaponOrAbilityInfo>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    public static Offset<WeaponNAbilitySaveData> EndWeaponNAbilitySaveData(FlatBufferBuilder builder)
    {
      int o = builder.EndObject();
      return new Offset<WeaponNAbilitySaveData>(o);
    }
  };
}
