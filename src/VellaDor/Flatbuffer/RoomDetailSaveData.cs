/*
 * Holds every room as one vector of offsets to RoomDetailData tables. The rooms are built first,
 * gathered by CreateRoomsVector, and then stored by CreateRoomDetailSaveData as the single slot of
 * the root table. Reading walks the vector by index up to RoomsLength.
 */
using System;
using FlatBuffers;

namespace Vellador.Flatbuffer
{
  /// <summary>
  /// Every room's saved state, one RoomDetailData each, in the order of the room collection.
  /// </summary>
  public sealed class RoomDetailSaveData : Table
  {
    public RoomDetailSaveData() { }
    public static RoomDetailSaveData GetRootAsRoomDetailSaveData(ByteBuffer _bb) { return GetRootAsRoomDetailSaveData(_bb, new RoomDetailSaveData()); }
    public static RoomDetailSaveData GetRootAsRoomDetailSaveData(ByteBuffer _bb, RoomDetailSaveData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    public RoomDetailSaveData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    public RoomDetailData GetRooms(int j) { return GetRooms(new RoomDetailData(), j); }
    /// <summary>
    /// The vector slot j holds a 4-byte offset to the room table, and __indirect follows it.
    /// Returns null when the vector is absent; j is not range-checked.
    /// </summary>
    public RoomDetailData GetRooms(RoomDetailData obj, int j) { int o = __offset(4); return o != 0 ? obj.__init(__indirect(__vector(o) + j * 4), bb) : null; }
    /// <summary>
    /// Gives 0 both for an absent vector and an empty one.
    /// </summary>
    public int RoomsLength { get { int o = __offset(4); return o != 0 ? __vector_len(o) : 0; } }

    /// <summary>
    /// The root of roomdata.flatbuffers. The room tables and their vector must be built first.
    /// </summary>
    public static Offset<RoomDetailSaveData> CreateRoomDetailSaveData(FlatBufferBuilder builder,
        VectorOffset RoomsOffset = default(VectorOffset))
    {
      // One slot only; the rooms vector must already exist, since nothing can be created while
      // this object is open.
      builder.StartObject(1);
      RoomDetailSaveData.AddRooms(builder, RoomsOffset);
      return RoomDetailSaveData.EndRoomDetailSaveData(builder);
    }

    public static void AddRooms(FlatBufferBuilder builder, VectorOffset RoomsOffset) { builder.AddOffset(0, RoomsOffset.Value, 0); }
    /// <summary>
    /// Pushes the offsets from last to first so that data[0] reads back as GetRooms(0).
    /// </summary>
    public static VectorOffset CreateRoomsVector(FlatBufferBuilder builder, Offset<RoomDetailData>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    public static Offset<RoomDetailSaveData> EndRoomDetailSaveData(FlatBufferBuilder builder)
    {
      int o = builder.EndObject();
      return new Offset<RoomDetailSaveData>(o);
    }
  };
}
