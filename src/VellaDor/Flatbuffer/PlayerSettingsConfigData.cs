/*
 * Reads and writes a three-flag FlatBuffers table of player settings. It is read from a ByteBuffer
 * through GetRootAsPlayerSettingsConfigData, and built either with CreatePlayerSettingsConfigData
 * or with the Start, Add and End methods called in that order. Each flag has its own slot and
 * reads as false when absent.
 */
using FlatBuffers;

namespace Vellador.Flatbuffer
{
  public sealed class PlayerSettingsConfigData : Table
  {
    public PlayerSettingsConfigData() { }
    public static PlayerSettingsConfigData GetRootAsPlayerSettingsConfigData(ByteBuffer _bb)
    {
      return GetRootAsPlayerSettingsConfigData(_bb, new PlayerSettingsConfigData());
    }

    public static PlayerSettingsConfigData GetRootAsPlayerSettingsConfigData(ByteBuffer _bb, PlayerSettingsConfigData obj)
    {
      return (obj.__init((_bb.GetInt(_bb.Position) + _bb.Position), _bb));
    }

    public PlayerSettingsConfigData __init(int _i, ByteBuffer _bb)
    {
      bb_pos = _i;
      bb = _bb;
      return this;
    }

    public bool IsMusic
    {
      get
      {
        int offset = __offset(4);
        // Slot 0 at vtable offset 4; an absent field reads false, the same default AddIsMusic
        // leaves out.
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool IsSoundFX
    {
      get
      {
        int offset = __offset(6);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool IsNotification
    {
      get
      {
        int offset = __offset(8);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }

    /// <summary>
    /// Builds the whole table in one call. The order of the Add calls does not affect reading,
    /// because the vtable records each field's position. With all three arguments false nothing is
    /// written, and every getter still reads false.
    /// </summary>
    public static Offset<PlayerSettingsConfigData> CreatePlayerSettingsConfigData(FlatBufferBuilder builder,
        bool isMusic = false,
        bool isSoundFX = false,
        bool isNotification = false)
    {
      builder.StartObject(3);
      PlayerSettingsConfigData.AddIsNotification(builder, isNotification);
      PlayerSettingsConfigData.AddIsSoundFX(builder, isSoundFX);
      PlayerSettingsConfigData.AddIsMusic(builder, isMusic);
      return PlayerSettingsConfigData.EndPlayerSettingsConfigData(builder);
    }

    public static void StartPlayerSettingsConfigData(FlatBufferBuilder builder) { builder.StartObject(3); }
    public static void AddIsMusic(FlatBufferBuilder builder, bool isMusic) { builder.AddBool(0, isMusic, false); }
    public static void AddIsSoundFX(FlatBufferBuilder builder, bool isSoundFX) { builder.AddBool(1, isSoundFX, false); }
    public static void AddIsNotification(FlatBufferBuilder builder, bool isNotification) { builder.AddBool(2, isNotification, false); }
    /// <summary>
    /// Returns the table's position, which still has to be finished or nested in another table
    /// before it can be read.
    /// </summary>
    public static Offset<PlayerSettingsConfigData> EndPlayerSettingsConfigData(FlatBufferBuilder builder)
    {
      int o = builder.EndObject();
      return new Offset<PlayerSettingsConfigData>(o);
    }
  };
}
