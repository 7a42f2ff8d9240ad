/*
 * Reads and writes a FlatBuffers table of tutorial-step flags plus one int state value, stored in
 * a ByteBuffer. GetRootAsTutorialProgressionData locates the table from the buffer's root offset.
 * The properties read each field through the vtable and give false or 0 when a field is absent.
 * CreateTutorialProgressionData, or the Start, Add and End methods called in that order, build the
 * same table on a FlatBufferBuilder.
 */
using FlatBuffers;

namespace Vellador.Flatbuffer
{
  public sealed class TutorialProgressionData : Table
  {
    public TutorialProgressionData() { }
    public static TutorialProgressionData GetRootAsTutorialProgressionData(ByteBuffer _bb)
    {
      return GetRootAsTutorialProgressionData(_bb, new TutorialProgressionData());
    }

    public static TutorialProgressionData GetRootAsTutorialProgressionData(ByteBuffer _bb, TutorialProgressionData obj)
    {
      // The table start is Position plus the int stored at Position; for example, 8 + 12 = 20.
      return (obj.__init((_bb.GetInt(_bb.Position) + _bb.Position), _bb));
    }

    /// <summary>
    /// Points this instance at a table without allocating, so one object can be reused across
    /// buffers.
    /// </summary>
    public TutorialProgressionData __init(int _i, ByteBuffer _bb)
    {
      bb_pos = _i;
      bb = _bb;
      return this;
    }

    public bool IsDone
    {
      get
      {
        int offset = __offset(4);
        // Slot 0. The getter for slot n uses vtable offset 4 + 2n, so IsShowSecondBattleStep, slot
        // 7, reads offset 18.
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool IsShowSurvivorStep
    {
      get
      {
        int offset = __offset(6);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool IsShowChestShopStep
    {
      get
      {
        int offset = __offset(8);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool IsShowBluePrintStep
    {
      get
      {
        int offset = __offset(10);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool IsShowFirstTimeBattleStep
    {
      get
      {
        int offset = __offset(12);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool IsShowFirstTimeWinBattleSte
    {
      get
      {
        int offset = __offset(14);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool IsShowFirstTimeOpenChest
    {
      get
      {
        int offset = __offset(16);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool IsShowSecondBattleStep
    {
      get
      {
        int offset = __offset(18);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public int FirstTimeOpenChestState
    {
      get
      {
        int offset = __offset(20);
        // The only four-byte field, slot 8. Values are not range-checked, and 0 is both the
        // default and what an absent field reads as.
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }

    public static Offset<TutorialProgressionData> CreateTutorialProgressionData(FlatBufferBuilder builder,
        bool IsDone = false,
        bool IsShowSurvivorStep = false,
        bool IsShowChestShopStep = false,
        bool IsShowBluePrintStep = false,
        bool IsShowFirstTimeBattleStep = false,
        bool IsShowFirstTimeWinBattleSte = false,
        bool IsShowFirstTimeOpenChest = false,
        bool IsShowSecondBattleStep = false,
        int FirstTimeOpenChestState = 0)
    {
      // The int field is added first and the one-byte bools after it, largest first, which lets
      // the builder place them with less alignment padding; reading does not depend on this order.
      builder.StartObject(9);
      TutorialProgressionData.AddFirstTimeOpenChestState(builder, FirstTimeOpenChestState);
      TutorialProgressionData.AddIsShowSecondBattleStep(builder, IsShowSecondBattleStep);
      TutorialProgressionData.AddIsShowFirstTimeOpenChest(builder, IsShowFirstTimeOpenChest);
      TutorialProgressionData.AddIsShowFirstTimeWinBattleSte(builder, IsShowFirstTimeWinBattleSte);
      TutorialProgressionData.AddIsShowFirstTimeBattleStep(builder, IsShowFirstTimeBattleStep);
      TutorialProgressionData.AddIsShowBluePrintStep(builder, IsShowBluePrintStep);
      TutorialProgressionData.AddIsShowChestShopStep(builder, IsShowChestShopStep);
      TutorialProgressionData.AddIsShowSurvivorStep(builder, IsShowSurvivorStep);
      TutorialProgressionData.AddIsDone(builder, IsDone);
      return TutorialProgressionData.EndTutorialProgressionData(builder);
    }

    /// <summary>
    /// There are 9 slots, 0 to 8, and the slot numbers in the Add methods below must stay under
    /// this count.
    /// </summary>
    public static void StartTutorialProgressionData(FlatBufferBuilder builder) { builder.StartObject(9); }
    public static void AddIsDone(FlatBufferBuilder builder, bool IsDone) { builder.AddBool(0, IsDone, false); }
    public static void AddIsShowSurvivorStep(FlatBufferBuilder builder, bool IsShowSurvivorStep) { builder.AddBool(1, IsShowSurvivorStep, false); }
    public static void AddIsShowChestShopStep(FlatBufferBuilder builder, bool IsShowChestShopStep) { builder.AddBool(2, IsShowChestShopStep, false); }
    public static void AddIsShowBluePrintStep(FlatBufferBuilder builder, bool IsShowBluePrintStep) { builder.AddBool(3, IsShowBluePrintStep, false); }
    public static void AddIsShowFirstTimeBattleStep(FlatBufferBuilder builder, bool IsShowFirstTimeBattleStep) { builder.AddBool(4, IsShowFirstTimeBattleStep, false); }
    public static void AddIsShowFirstTimeWinBattleSte(FlatBufferBuilder builder, bool IsShowFirstTimeWinBattleSte) { builder.AddBool(5, IsShowFirstTimeWinBattleSte, false); }
    public static void AddIsShowFirstTimeOpenChest(FlatBufferBuilder builder, bool IsShowFirstTimeOpenChest) { builder.AddBool(6, IsShowFirstTimeOpenChest, false); }
    public static void AddIsShowSecondBattleStep(FlatBufferBuilder builder, bool IsShowSecondBattleStep) { builder.AddBool(7, IsShowSecondBattleStep, false); }
    /// <summary>
    /// Skipped when the value is 0, so a stored state of 0 and a missing field read the same.
    /// </summary>
    public static void AddFirstTimeOpenChestState(FlatBufferBuilder builder, int FirstTimeOpenChestState) { builder.AddInt(8, FirstTimeOpenChestState, 0); }
    public static Offset<TutorialProgressionData> EndTutorialProgressionData(FlatBufferBuilder builder)
    {
      // Must follow StartTutorialProgressionData on the same builder; the returned offset still
      // needs builder.Finish or a parent table before it can be read.
      int o = builder.EndObject();
      return new Offset<TutorialProgressionData>(o);
    }
  };
}
