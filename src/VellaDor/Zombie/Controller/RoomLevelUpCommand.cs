/*
 * Levels up one unlocked room when the player has enough gas. It raises the level and applies any
 * per-room milestone bonus at that level. When every room is unlocked and this upgrade lifts the
 * lowest room level onto a milestone, it applies a player-wide bonus and recomputes every room. It
 * then recomputes this room's price, loading time and revenue, refreshes the view and charges the
 * gas. The injected playEffect flag controls the animation, particles and the per-room voice clip,
 * but not the player-wide milestone sound.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Big;
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Controller
{
    public class RoomLevelUpCommand : Command
    {
        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { set; get; }

        [Inject]
        public RoomMediator roomView { set; get; }

        [Inject]
        public IRoomData roomModel { set; get; }

        [Inject]
        public bool playEffect { set; get; }

        [Inject]
        public ChangeGasSignal changeGas { set; get; }

        [Inject]
        public IPlayerData playerModel { set; get; }

        [Inject]
        public RoomViewModelCollection roomViewModelCollection { set; get; }

        [Inject]
        public RoomLevelUpAchievementConfig RoomAchievement { set; get; }

        public override void Execute()
        {
            if (roomModel.IsUnlocked)
            {
                // The price is read before the level changes, so the gas charged at the end is the
                // price of this upgrade, not the next one.
                BigDouble price = roomModel.NextUpgradePrice;

                if (price <= playerModel.Detail.gas)
                {
                    if (playEffect)
                        roomView.view.levelUpUI.sprite.SetInteger("state", 1);

                    // The level must rise before the milestone lookups and the recalculations
                    // below, because they all key on the new level.
                    roomModel.Level++;

                    if (roomModel.Level >= RoomView.ROOM_MAX_LEVEL)
                        roomView.view.ActiveLevelUpAction(true);

                    if (RoomAchievement.SingleRoom.ContainsKey(roomModel.Level))
                    {
                        if (playEffect)
                            ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.VOCLEVELUP);

                        // If no later milestone is found, this default of the next level stays as
                        // the level shown in the message.
                        roomModel.NextLevelEffected = roomModel.Level + 1;
                        roomModel.PreviousLevelEffected = roomModel.Level;

                        // Takes the first milestone in enumeration order whose level is above the
                        // new level. For example, with milestones at 10, 25 and 50 in that order,
                        // reaching 25 sets NextLevelEffected to 50.
                        foreach (IRoomLeveUpAchievement ac in RoomAchievement.SingleRoom.Values)
                        {
                            if (roomModel.Level < ac.Level)
                            {
                                roomModel.NextLevelEffected = ac.Level;
                                break;
                            }
                        }

                        // The speed and profit bonuses multiply the room factor, while the attack
                        // bonuses add to it. Any other bonus type changes nothing here.
                        switch (RoomAchievement.SingleRoom[roomModel.Level].BonusType)
                        {
                            case BonusType.CollectingTimeSpeed:

                                roomModel.LoadingTimeBonus *= RoomAchievement.SingleRoom[roomModel.Level].BonusValue;
                                break;

                            case BonusType.Profit:
                                roomModel.ProfitBonus *= RoomAchievement.SingleRoom[roomModel.Level].BonusValue;
                                break;

                            case BonusType.AtkDmg:
                                roomModel.AtkDmgBonus += RoomAchievement.SingleRoom[roomModel.Level].BonusValue;
                                break;

                            case BonusType.AtkSpeed:
                                roomModel.AtkSpeedBonus += RoomAchievement.SingleRoom[roomModel.Level].BonusValue;
                                break;
                        }

                        if (playEffect)
                            roomView.showParticle();

                        roomView.view.ShowRoomLevelUpMessage(roomModel.NextLevelEffected);
                    }

                    // Player-wide milestones are checked only when no room is still locked.
                    if (roomViewModelCollection.Find(e => e.model.IsUnlocked == false) == null)
                    {
                        // The minimum starts at 100000 as a value above any room level. With an
                        // empty collection it stays there, and the milestone test below then
                        // fails.
                        int minLevel = 100000;

                        for (int i = 0; i < roomViewModelCollection.Count; i++)
                        {
                            if (minLevel > roomViewModelCollection[i].model.Level)
                                minLevel = roomViewModelCollection[i].model.Level;
                        }

                        // This room was one level lower before the increment, so the minimum was
                        // at most Level-1. Equality therefore means this upgrade just raised the
                        // lowest room to this level. For example, rooms at 25, 25 and 24 become
                        // 25, 25 and 25 when the third is upgraded, and milestone 25 fires.
                        if (RoomAchievement.AllRoom.ContainsKey(minLevel) && minLevel == roomModel.Level)
                        {
                            ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.VOCLEVELUP);

                            switch (RoomAchievement.AllRoom[minLevel].BonusType)
                            {
                                case BonusType.CollectingTimeSpeed:
                                    // RoomUnlockCommand computes loading time as base / room bonus
                                    // * player bonus. Dividing the player factor here therefore
                                    // shortens the loading time, just as multiplying the room
                                    // factor does above.
                                    playerModel.Bonus.LoadingTimeBonus /= RoomAchievement.AllRoom[minLevel].BonusValue;
                                    break;

                                case BonusType.Profit:
                                    playerModel.Bonus.ProfitBonus *= RoomAchievement.AllRoom[minLevel].BonusValue;
                                    break;
                            }

                            // The player bonus feeds into every room's loading time and revenue,
                            // so all rooms are recomputed, not just this one.
                            for (int i = 0; i < roomViewModelCollection.Count; i++)
                            {
                                IRoomData r = roomViewModelCollection[i].model;
                                r.TotalLoadingTime = ZombieMath.TotalRoomLoadingTime(r, playerModel);
                                r.RoomRevenue = ZombieMath.RoomRevenue(r, playerModel);
                            }

                            ServiceLocator.Get<LevelUpStateInfo>().ShowAchievement(RoomAchievement.AllRoom[minLevel], minLevel);
                        }
                    }


                    // These three are recomputed after any bonus change, so they take in both the
                    // new level and any multiplier applied above.
                    roomModel.NextUpgradePrice = ZombieMath.RoomNextLevelUpgradePrice(roomModel);
                    roomModel.TotalLoadingTime = ZombieMath.TotalRoomLoadingTime(roomModel, playerModel);
                    roomModel.RoomRevenue = ZombieMath.RoomRevenue(roomModel, playerModel);
                    roomView.view.SetLevelUpView(roomModel);
                    roomView.view.SetNextUpgradePrice(ZombieMath.ConvertToWackyString(roomModel.NextUpgradePrice.RoundSmall(200), 2));

                    // The charge is negative. The second argument is true when effects are on, or
                    // when the next price exceeds the gas left after paying.
                    changeGas.Dispatch(-price, playEffect || roomModel.NextUpgradePrice > playerModel.Detail.gas - price);
                }
                else
                {
                    // With too little gas, the level-up animation is put back to state 0 whether
                    // or not effects are on.
                    roomView.view.levelUpUI.sprite.SetInteger("state", 0);
                    Debugger.Log("---stop");
                }
            }
        }
    }
}
