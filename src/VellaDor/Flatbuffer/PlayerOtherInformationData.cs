/*
 * Reads and writes one FlatBuffers table of player counters, flags, timestamps, identifiers and
 * shop-slot values, working directly inside a ByteBuffer. Reading starts at
 * GetRootAsPlayerOtherInformationData, which finds the table through the buffer's root offset.
 * Each property then looks its field up through the table's vtable and falls back to a default
 * when the field is absent. Writing uses a FlatBufferBuilder: strings and the struct value are
 * prepared first, then StartPlayerOtherInformationData, any Add methods and
 * EndPlayerOtherInformationData are called in that order. Slot numbers in the Add methods and
 * getter vtable offsets must stay in step as offset = 4 + 2 × slot.
 */
using System;
using FlatBuffers;

namespace Vellador.Flatbuffer
{
  /// <summary>
  /// Holds no field values of its own, only the inherited bb and bb_pos, so every getter reads the
  /// buffer again on each call; the buffer must not be overwritten or reused while an instance is
  /// still being read.
  /// </summary>
  public sealed class PlayerOtherInformationData : Table
  {
    public PlayerOtherInformationData() { }
    public static PlayerOtherInformationData GetRootAsPlayerOtherInformationData(ByteBuffer _bb)
    {
      // Allocates a new accessor on every call; the two-argument overload lets a caller reuse one
      // instance across many buffers.
      return GetRootAsPlayerOtherInformationData(_bb, new PlayerOtherInformationData());
    }

    /// <summary>
    /// Repositions the supplied obj instead of allocating and returns that same object, so obj must
    /// not be null.
    /// </summary>
    public static PlayerOtherInformationData GetRootAsPlayerOtherInformationData(ByteBuffer _bb, PlayerOtherInformationData obj)
    {
      // The four bytes at Position hold the root offset, measured from that same position, so the
      // table starts at their sum; for example, Position 0 holding 20 puts the table at byte 20.
      // Nothing checks that the buffer really holds this table type.
      return (obj.__init((_bb.GetInt(_bb.Position) + _bb.Position), _bb));
    }

    /// <summary>
    /// Only points this object at a table start and returns it, so one instance can be moved from
    /// table to table without allocation.
    /// </summary>
    public PlayerOtherInformationData __init(int _i, ByteBuffer _bb)
    {
      bb_pos = _i;
      bb = _bb;
      return this;
    }

    public int WatchingAdsTimes
    {
      get
      {
        // Vtable entry 4 belongs to slot 0, the first field. __offset returns 0 when the writer
        // omitted the field or the vtable is too short, and the getter then reports 0, the same
        // default AddWatchingAdsTimes uses when it skips writing.
        int offset = __offset(4);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int TotalYoloBoostUsed
    {
      get
      {
        int offset = __offset(6);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int TotalCoffeTimeUsed
    {
      get
      {
        int offset = __offset(8);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int TotalLuckySpinUsed
    {
      get
      {
        int offset = __offset(10);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int TotalBlueBoxOpened
    {
      get
      {
        int offset = __offset(12);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int LifeTimeMovingOnFinished
    {
      get
      {
        int offset = __offset(14);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public long LastTimeUseDailyDouble
    {
      get
      {
        int offset = __offset(16);
        // Long fields take eight bytes; an absent field reads as 0, matching the default passed to
        // AddLastTimeUseDailyDouble.
        return offset == 0 ? 0 : bb.GetLong(offset + bb_pos);
      }
    }
    public long LifeTimeTap
    {
      get
      {
        int offset = __offset(18);
        return offset == 0 ? 0 : bb.GetLong(offset + bb_pos);
      }
    }
    public int LifeTimeZombiesKilled
    {
      get
      {
        int offset = __offset(20);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int DifferentRoom
    {
      get
      {
        int offset = __offset(22);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int TotalInvitedFriends
    {
      get
      {
        int offset = __offset(24);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public bool IsUnlocked9thRoom
    {
      get
      {
        int offset = __offset(26);
        // Bools are single bytes, and any nonzero byte reads as true, not only 1.
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool AlReadyOpenedGame
    {
      get
      {
        int offset = __offset(28);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool FirstTimeUseMovingOn
    {
      get
      {
        int offset = __offset(30);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public int TotalSpecialBoxOpened
    {
      get
      {
        int offset = __offset(32);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int TotalOneBoxGasOpened
    {
      get
      {
        int offset = __offset(34);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int PlayerLoginTime
    {
      get
      {
        int offset = __offset(36);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public bool IsShowedFlyZombie
    {
      get
      {
        int offset = __offset(38);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool FirstTimeLoginFacebookSucceed
    {
      get
      {
        int offset = __offset(40);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool FirstTimeClickOnAddFriendButton
    {
      get
      {
        int offset = __offset(42);
        // This flag defaults to true rather than false. An absent field reads as true, and
        // AddFirstTimeClickOnAddFriendButton leaves the field out when given true, so only a
        // stored false ever appears in the buffer. The two flags that follow work the same way.
        return offset == 0 ? true : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool FirstTimeClickOnLuckyWheelButton
    {
      get
      {
        int offset = __offset(44);
        return offset == 0 ? true : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool FirstTimeUnlocked9thRoom
    {
      get
      {
        int offset = __offset(46);
        return offset == 0 ? true : 0 != bb.Get(offset + bb_pos);
      }
    }
    public double LastIdleTime
    {
      get
      {
        int offset = __offset(48);
        // Doubles take eight bytes and read as 0.0 when absent.
        return offset == 0 ? (double)0 : bb.GetDouble(offset + bb_pos);
      }
    }
    public long TimeStartGame
    {
      get
      {
        int offset = __offset(50);
        return offset == 0 ? 0 : bb.GetLong(offset + bb_pos);
      }
    }
    public double TotalTimePlayed
    {
      get
      {
        int offset = __offset(52);
        return offset == 0 ? (double)0 : bb.GetDouble(offset + bb_pos);
      }
    }
    public int TotalLuckyWheelUsed
    {
      get
      {
        int offset = __offset(54);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int TotalFlyingZombieKilled
    {
      get
      {
        int offset = __offset(56);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int TotalDailyDoubleUsedL
    {
      get
      {
        int offset = __offset(58);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public FlatBigDouble TotalDiamondsSpent { get { return GetTotalDiamondsSpent(new FlatBigDouble()); } }
    /// <summary>
    /// The value is a struct stored inline in the table, so the result is positioned at the field
    /// itself rather than following a further offset; it is null when the field is absent. The
    /// property form allocates a new FlatBigDouble on every access, while this method lets the
    /// caller supply one to reuse.
    /// </summary>
    public FlatBigDouble GetTotalDiamondsSpent(FlatBigDouble obj) { int o = __offset(60); return o == 0 ? null : obj.__init(o + bb_pos, bb); }
    public int NumberOfSmallPackBought
    {
      get
      {
        int offset = __offset(62);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int NumberOfMediumPackBought
    {
      get
      {
        int offset = __offset(64);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int NumberOfPopularPackBought
    {
      get
      {
        int offset = __offset(66);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int NumberOfBestValueBought
    {
      get
      {
        int offset = __offset(68);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int NumberOfOneBoxGas
    {
      get
      {
        int offset = __offset(70);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public string PlayerID
    {
      get
      {
        int offset = __offset(72);
        // Strings sit behind an offset and are decoded into a new .NET string on every access; an
        // absent field yields null, not an empty string.
        return offset == 0 ? null : __string(offset + bb_pos);
      }
    }
    /// <summary>
    /// Returns the raw encoded bytes of the string without decoding them, or null when the field is
    /// absent.
    /// </summary>
    public ArraySegment<byte>? GetPlayerIDBytes() { return __vector_as_arraysegment(72); }
    public string FacebookID
    {
      get
      {
        int offset = __offset(74);
        return offset == 0 ? null : __string(offset + bb_pos);
      }
    }
    public ArraySegment<byte>? GetFacebookIDBytes() { return __vector_as_arraysegment(74); }
    public double TotalSurvivorSinceGameStarted
    {
      get
      {
        int offset = __offset(76);
        return offset == 0 ? (double)0 : bb.GetDouble(offset + bb_pos);
      }
    }
    public double TotalSurvivorUsed
    {
      get
      {
        int offset = __offset(78);
        return offset == 0 ? (double)0 : bb.GetDouble(offset + bb_pos);
      }
    }
    public bool IsShowedManagerInstruction
    {
      get
      {
        int offset = __offset(80);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public bool IsShowedWorkShopManagerInstruction
    {
      get
      {
        int offset = __offset(82);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public int BattleCountDownTimeRemaining
    {
      get
      {
        int offset = __offset(84);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int VariableShopSlot1Type
    {
      get
      {
        int offset = __offset(86);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int VariableShopSlot2Type
    {
      get
      {
        int offset = __offset(88);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public double VariableShopLastDateRefreshSlot1
    {
      get
      {
        int offset = __offset(90);
        return offset == 0 ? (double)0 : bb.GetDouble(offset + bb_pos);
      }
    }
    public double VariableShopLastDateRefreshSlot2
    {
      get
      {
        int offset = __offset(92);
        return offset == 0 ? (double)0 : bb.GetDouble(offset + bb_pos);
      }
    }
    public string Slot2WeaponName
    {
      get
      {
        int offset = __offset(94);
        return offset == 0 ? null : __string(offset + bb_pos);
      }
    }
    public ArraySegment<byte>? GetSlot2WeaponNameBytes() { return __vector_as_arraysegment(94); }
    public bool BoughtStarterPack
    {
      get
      {
        int offset = __offset(96);
        return offset == 0 ? false : 0 != bb.Get(offset + bb_pos);
      }
    }
    public int Slot1BoughtTime
    {
      get
      {
        int offset = __offset(98);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int Slot2BoughtTime
    {
      get
      {
        int offset = __offset(100);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int Slot1RoomId
    {
      get
      {
        int offset = __offset(102);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public float TotalMoneyUsed
    {
      get
      {
        int offset = __offset(104);
        // The only float field: four bytes, read as 0.0f when absent.
        return offset == 0 ? 0.0f : bb.GetFloat(offset + bb_pos);
      }
    }
    public int TotalNormalChestNotOpened
    {
      get
      {
        int offset = __offset(106);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int TotalRareChestNotOpened
    {
      get
      {
        int offset = __offset(108);
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }
    public int TotalLegendaryChestNotOpened
    {
      get
      {
        int offset = __offset(110);
        // The last slot, 53, sits at vtable offset 4 + 2 × 53 = 110; a new field would take slot
        // 54 at offset 112 and would need the count in StartObject raised.
        return offset == 0 ? 0 : bb.GetInt(offset + bb_pos);
      }
    }

    /// <summary>
    /// 54 is the number of slots, 0 to 53, that the vtable can describe, and an Add call with a
    /// higher slot falls outside it. Strings and the struct must be prepared correctly: strings
    /// before this call, because the builder cannot start another object while this one is open.
    /// </summary>
    public static void StartPlayerOtherInformationData(FlatBufferBuilder builder) { builder.StartObject(54); }
    /// <summary>
    /// Each Add method writes its value only when it differs from the third argument, the default,
    /// unless the builder forces defaults. A zero counter therefore costs no space and still reads
    /// back as 0 through the matching getter.
    /// </summary>
    public static void AddWatchingAdsTimes(FlatBufferBuilder builder, int WatchingAdsTimes) { builder.AddInt(0, WatchingAdsTimes, 0); }
    public static void AddTotalYoloBoostUsed(FlatBufferBuilder builder, int TotalYoloBoostUsed) { builder.AddInt(1, TotalYoloBoostUsed, 0); }
    public static void AddTotalCoffeTimeUsed(FlatBufferBuilder builder, int TotalCoffeTimeUsed) { builder.AddInt(2, TotalCoffeTimeUsed, 0); }
    public static void AddTotalLuckySpinUsed(FlatBufferBuilder builder, int TotalLuckySpinUsed) { builder.AddInt(3, TotalLuckySpinUsed, 0); }
    public static void AddTotalBlueBoxOpened(FlatBufferBuilder builder, int TotalBlueBoxOpened) { builder.AddInt(4, TotalBlueBoxOpened, 0); }
    public static void AddLifeTimeMovingOnFinished(FlatBufferBuilder builder, int LifeTimeMovingOnFinished) { builder.AddInt(5, LifeTimeMovingOnFinished, 0); }
    /// <summary>
    /// Long slots 6 and 7 pair with the getters at vtable offsets 16 and 18.
    /// </summary>
    public static void AddLastTimeUseDailyDouble(FlatBufferBuilder builder, long LastTimeUseDailyDouble) { builder.AddLong(6, LastTimeUseDailyDouble, 0); }
    public static void AddLifeTimeTap(FlatBufferBuilder builder, long LifeTimeTap) { builder.AddLong(7, LifeTimeTap, 0); }
    public static void AddLifeTimeZombiesKilled(FlatBufferBuilder builder, int LifeTimeZombiesKilled) { builder.AddInt(8, LifeTimeZombiesKilled, 0); }
    public static void AddDifferentRoom(FlatBufferBuilder builder, int DifferentRoom) { builder.AddInt(9, DifferentRoom, 0); }
    public static void AddTotalInvitedFriends(FlatBufferBuilder builder, int TotalInvitedFriends) { builder.AddInt(10, TotalInvitedFriends, 0); }
    public static void AddIsUnlocked9thRoom(FlatBufferBuilder builder, bool IsUnlocked9thRoom) { builder.AddBool(11, IsUnlocked9thRoom, false); }
    public static void AddAlReadyOpenedGame(FlatBufferBuilder builder, bool AlReadyOpenedGame) { builder.AddBool(12, AlReadyOpenedGame, false); }
    public static void AddFirstTimeUseMovingOn(FlatBufferBuilder builder, bool FirstTimeUseMovingOn) { builder.AddBool(13, FirstTimeUseMovingOn, false); }
    public static void AddTotalSpecialBoxOpened(FlatBufferBuilder builder, int TotalSpecialBoxOpened) { builder.AddInt(14, TotalSpecialBoxOpened, 0); }
    public static void AddTotalOneBoxGasOpened(FlatBufferBuilder builder, int TotalOneBoxGasOpened) { builder.AddInt(15, TotalOneBoxGasOpened, 0); }
    public static void AddPlayerLoginTime(FlatBufferBuilder builder, int PlayerLoginTime) { builder.AddInt(16, PlayerLoginTime, 0); }
    public static void AddIsShowedFlyZombie(FlatBufferBuilder builder, bool IsShowedFlyZombie) { builder.AddBool(17, IsShowedFlyZombie, false); }
    public static void AddFirstTimeLoginFacebookSucceed(FlatBufferBuilder builder, bool FirstTimeLoginFacebookSucceed) { builder.AddBool(18, FirstTimeLoginFacebookSucceed, false); }
    /// <summary>
    /// The default of true here and in the next two methods must match the getters; if they
    /// differed, an omitted value would read back as something other than what was written.
    /// </summary>
    public static void AddFirstTimeClickOnAddFriendButton(FlatBufferBuilder builder, bool FirstTimeClickOnAddFriendButton) { builder.AddBool(19, FirstTimeClickOnAddFriendButton, true); }
    public static void AddFirstTimeClickOnLuckyWheelButton(FlatBufferBuilder builder, bool FirstTimeClickOnLuckyWheelButton) { builder.AddBool(20, FirstTimeClickOnLuckyWheelButton, true); }
    public static void AddFirstTimeUnlocked9thRoom(FlatBufferBuilder builder, bool FirstTimeUnlocked9thRoom) { builder.AddBool(21, FirstTimeUnlocked9thRoom, true); }
    public static void AddLastIdleTime(FlatBufferBuilder builder, double LastIdleTime) { builder.AddDouble(22, LastIdleTime, 0.0); }
    public static void AddTimeStartGame(FlatBufferBuilder builder, long timeStartGame) { builder.AddLong(23, timeStartGame, 0); }
    public static void AddTotalTimePlayed(FlatBufferBuilder builder, double TotalTimePlayed) { builder.AddDouble(24, TotalTimePlayed, 0.0); }
    public static void AddTotalLuckyWheelUsed(FlatBufferBuilder builder, int TotalLuckyWheelUsed) { builder.AddInt(25, TotalLuckyWheelUsed, 0); }
    public static void AddTotalFlyingZombieKilled(FlatBufferBuilder builder, int TotalFlyingZombieKilled) { builder.AddInt(26, TotalFlyingZombieKilled, 0); }
    public static void AddTotalDailyDoubleUsedL(FlatBufferBuilder builder, int TotalDailyDoubleUsedL) { builder.AddInt(27, TotalDailyDoubleUsedL, 0); }
    /// <summary>
    /// A struct is written inline: the FlatBigDouble value has to be created on the builder
    /// immediately before this call, while the table is open, or the builder rejects it. An offset
    /// equal to 0 adds nothing.
    /// </summary>
    public static void AddTotalDiamondsSpent(FlatBufferBuilder builder, Offset<FlatBigDouble> TotalDiamondsSpentOffset) { builder.AddStruct(28, TotalDiamondsSpentOffset.Value, 0); }
    public static void AddNumberOfSmallPackBought(FlatBufferBuilder builder, int NumberOfSmallPackBought) { builder.AddInt(29, NumberOfSmallPackBought, 0); }
    public static void AddNumberOfMediumPackBought(FlatBufferBuilder builder, int NumberOfMediumPackBought) { builder.AddInt(30, NumberOfMediumPackBought, 0); }
    public static void AddNumberOfPopularPackBought(FlatBufferBuilder builder, int NumberOfPopularPackBought) { builder.AddInt(31, NumberOfPopularPackBought, 0); }
    public static void AddNumberOfBestValueBought(FlatBufferBuilder builder, int NumberOfBestValueBought) { builder.AddInt(32, NumberOfBestValueBought, 0); }
    public static void AddNumberOfOneBoxGas(FlatBufferBuilder builder, int NumberOfOneBoxGas) { builder.AddInt(33, NumberOfOneBoxGas, 0); }
    /// <summary>
    /// Takes a StringOffset returned by builder.CreateString before the table was started; the
    /// table stores the offset, not the characters. A default StringOffset with value 0 is skipped
    /// and reads back as null.
    /// </summary>
    public static void AddPlayerID(FlatBufferBuilder builder, StringOffset PlayerIDOffset) { builder.AddOffset(34, PlayerIDOffset.Value, 0); }
    public static void AddFacebookID(FlatBufferBuilder builder, StringOffset FacebookIDOffset) { builder.AddOffset(35, FacebookIDOffset.Value, 0); }
    public static void AddTotalSurvivorSinceGameStarted(FlatBufferBuilder builder, double TotalSurvivorSinceGameStarted) { builder.AddDouble(36, TotalSurvivorSinceGameStarted, 0.0); }
    public static void AddTotalSurvivorUsed(FlatBufferBuilder builder, double TotalSurvivorUsed) { builder.AddDouble(37, TotalSurvivorUsed, 0.0); }
    public static void AddIsShowedManagerInstruction(FlatBufferBuilder builder, bool IsShowedManagerInstruction) { builder.AddBool(38, IsShowedManagerInstruction, false); }
    public static void AddIsShowedWorkShopManagerInstruction(FlatBufferBuilder builder, bool IsShowedWorkShopManagerInstruction) { builder.AddBool(39, IsShowedWorkShopManagerInstruction, false); }
    public static void AddBattleCountDownTimeRemaining(FlatBufferBuilder builder, int BattleCountDownTimeRemaining) { builder.AddInt(40, BattleCountDownTimeRemaining, 0); }
    public static void AddVariableShopSlot1Type(FlatBufferBuilder builder, int variableShopSlot1Type) { builder.AddInt(41, variableShopSlot1Type, 0); }
    public static void AddVariableShopSlot2Type(FlatBufferBuilder builder, int variableShopSlot2Type) { builder.AddInt(42, variableShopSlot2Type, 0); }
    public static void AddVariableShopLastDateRefreshSlot1(FlatBufferBuilder builder, double variableShopLastDateRefreshSlot1) { builder.AddDouble(43, variableShopLastDateRefreshSlot1, 0.0); }
    public static void AddVariableShopLastDateRefreshSlot2(FlatBufferBuilder builder, double variableShopLastDateRefreshSlot2) { builder.AddDouble(44, variableShopLastDateRefreshSlot2, 0.0); }
    /// <summary>
    /// Slot 45 is the third string field; like the others, its offset must come from the same
    /// builder that builds this table.
    /// </summary>
    public static void AddSlot2WeaponName(FlatBufferBuilder builder, StringOffset slot2WeaponNameOffset) { builder.AddOffset(45, slot2WeaponNameOffset.Value, 0); }
    public static void AddBoughtStarterPack(FlatBufferBuilder builder, bool boughtStarterPack) { builder.AddBool(46, boughtStarterPack, false); }
    public static void AddSlot1BoughtTime(FlatBufferBuilder builder, int slot1BoughtTime) { builder.AddInt(47, slot1BoughtTime, 0); }
    public static void AddSlot2BoughtTime(FlatBufferBuilder builder, int slot2BoughtTime) { builder.AddInt(48, slot2BoughtTime, 0); }
    public static void AddSlot1RoomId(FlatBufferBuilder builder, int slot1RoomId) { builder.AddInt(49, slot1RoomId, 0); }
    /// <summary>
    /// Writes a four-byte float, matching the float getter at vtable offset 104.
    /// </summary>
    public static void AddTotalMoneyUsed(FlatBufferBuilder builder, float totalMoneyUsed) { builder.AddFloat(50, totalMoneyUsed, 0.0); }
    public static void AddTotalNormalChestNotOpened(FlatBufferBuilder builder, int totalNormalChestNotOpened) { builder.AddInt(51, totalNormalChestNotOpened, 0); }
    public static void AddTotalRareChestNotOpened(FlatBufferBuilder builder, int totalRareChestNotOpened) { builder.AddInt(52, totalRareChestNotOpened, 0); }
    public static void AddTotalLegendaryChestNotOpened(FlatBufferBuilder builder, int totalLegendaryChestNotOpened) { builder.AddInt(53, totalLegendaryChestNotOpened, 0); }
    /// <summary>
    /// Closes the table opened by StartPlayerOtherInformationData, writes or shares its vtable, and
    /// returns the table's position. The caller still has to pass that position to builder.Finish,
    /// or nest it in another table, before GetRootAsPlayerOtherInformationData can read it.
    /// </summary>
    public static Offset<PlayerOtherInformationData> EndPlayerOtherInformationData(FlatBufferBuilder builder)
    {
      int o = builder.EndObject();
      return new Offset<PlayerOtherInformationData>(o);
    }
  };
}
