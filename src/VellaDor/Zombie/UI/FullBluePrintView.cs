/*
 * Full-blueprint pack view that, on purchase, marks every blueprint of the slot-1 room as owned
 * and asks for the blueprint box of that room to open.
 */
namespace VellaDor.Zombie.UI
{
    using System;
    using VellaDor.Database.Google;
    using VellaDor.Database.MySql;
    using System.Collections.Generic;
    using VellaDor.Zombie.Common;

    [Serializable]
    public class FullBluePrintView : PackView
    {
        /// <summary>
        /// Static, so every instance shares it; each Init overwrites it with the player's current
        /// slot-1 room id.
        /// </summary>
        public static int roomId;

        public override void Init(VariableShopOfferItemRawData data)
        {
            base.Init(data);
            roomId = signalManager.playerData.OtherInfo.slot1RoomId;
        }


        public override void SetGrayScale()
        {
        }
        
        public override void SetNormal()
        {
        }
        public override void OnBuySuccess()
        {
            base.OnBuySuccess();
            // Room ids are used as 1-based here: roomId 3 reads roomViewModels[2].
            RoomViewModel room = signalManager.roomViewModels[roomId - 1];
            int blueprintCount = room.model.UnlockCondition.BlueprintNumber;
            // The list is replaced, not appended to: with BlueprintNumber 4 it ends as [1, 2, 3,
            // 4].
            room.model.BluePrint.Data = new List<int>();
            for (int i = 1; i <= blueprintCount; i++)
            {
                room.model.BluePrint.Data.Add(i);
            }
            room.model.IsAbleToBuildWithBluePrint = true;
            signalManager.dispatcher.Dispatch(GameEvent.OpenBluePrintBox, roomId);
        }
    }
}
