using UnityEngine;
using VellaDor.Big;
using VellaDor.Utils;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie
{
    /// <summary>
    /// Joins the town to the battle mode. BattleStart builds the battle context and its HUD; the
    /// battle is won when every zombie of the wave is killed, and lost when the zombies at the gate
    /// have taken all the battle health. The result pays the battle's gas, counts the win (the normal battle
    /// count, or the stars of the season wave) and shows the win or lose popup. BattleEnd removes
    /// the battle and returns to the town.
    /// </summary>
    public class BattleGameBridge : IBattleGameBridge
    {
        [Inject]
        public IPlayerData playerData { get; set; }

        [Inject]
        public IGlobalGameState gameState { get; set; }

        public BigDouble TotalGas { get; set; }
        public bool IsFighting { get; set; }
        public bool IsBattleSound { get; set; }

        GameObject battleContext;
        GameObject battleHUD;

        [PostConstruct]
        public void PostConstruct()
        {
            ServiceLocator.Set<IBattleGameBridge>(this);
        }

        public void BattleStart()
        {
            IsFighting = true;
            IsBattleSound = true;
            gameState.currentState = GameState.Battle;
            battleContext = (GameObject)Object.Instantiate(Resources.Load<GameObject>(BattlePrefabName.BATTLE_CONTEXT));
            battleHUD = (GameObject)Object.Instantiate(Resources.Load<GameObject>(BattlePrefabName.BATTLE_CAMERA_HUD), battleContext.transform);

            var signals = ServiceLocator.Get<BattleSignalManager>();
            signals.zombieDieSignal.AddListener(OnZombieDie);
            signals.ZombieReachedTargetSignal.AddListener(CheckResult);
        }

        void OnZombieDie(BaseZombieEntity zombie)
        {
            CheckResult();
        }

        void CheckResult()
        {
            var controller = ServiceLocator.Get<IBattleController>();
            if (!IsFighting)
                return;
            if (controller.BattleHealth <= 0)
                OnResult(controller, false);
            else if (controller.TotalKilledZombie >= controller.WaveData.TotalZombie)
                OnResult(controller, true);
        }

        /// <summary>
        /// A season wave won with full health earns 3 stars, with at least half of it 2, else 1; a
        /// replay keeps the best.
        /// </summary>
        void OnResult(IBattleController controller, bool win)
        {
            IsFighting = false;
            controller.StopAutoGenerateZombie();
            ServiceLocator.Get<BattleSignalManager>().battleEndSignal.Dispatch(win);
            TotalGas = controller.BattleGasReward;
            ServiceLocator.Get<SignalManager>().changeGasSignal.Dispatch(TotalGas, false);

            var detail = playerData.Detail;
            if (win)
            {
                if (BattleController.isNormalBattle)
                {
                    detail.totalOfWinningBattle++;
                    if (detail.totalOfWinningBattle == 1)
                        ServiceLocator.Get<SignalManager>().dispatcher.Dispatch(GameEvent.FirstWinBattle);
                }
                else
                {
                    int maxHealth = BattleConstant.DEFAUTL_BATTLE_HEALTH + ServiceLocator.Get<IBattleGlobalProperties>().additionalData.additionalBattleHealth;
                    int stars = controller.BattleHealth >= maxHealth ? 3 : controller.BattleHealth * 2 >= maxHealth ? 2 : 1;
                    int index = detail.currentChooseWave - 1;
                    if (index < detail.seasonWaveStar.Count)
                    {
                        detail.seasonWaveStar[index] = Mathf.Max(detail.seasonWaveStar[index], stars);
                    }
                    else
                    {
                        detail.seasonWaveStar.Add(stars);
                        detail.isUpNewWave = true;
                    }
                }
                battleHUD.GetComponentInChildren<BattleWinPopup>(true).SetData((int)controller.WaveData.chestType, TotalGas);
            }
            else
            {
                battleHUD.GetComponentInChildren<BattleLosePopup>(true).SetData(TotalGas);
            }
        }

        public void BattleEnd(bool openAllButton = true, bool playBattle = false)
        {
            IsFighting = false;
            if (battleContext != null)
            {
                ServiceLocator.Get<IBattleRoutineRunner>().StopAll();
                Object.Destroy(battleContext);
                battleContext = null;
            }
            gameState.currentState = GameState.MainTown;
            if (openAllButton)
                ServiceLocator.Get<ButtonController>().OpenAllButton(true);
            if (!BattleController.isNormalBattle && ServiceLocator.IsSet<SeasonBattlePopupMediator>())
                ServiceLocator.Get<SeasonBattlePopupMediator>().onEndBattle();
            if (playBattle)
                BattleStart();
        }

        public void ReTryBattle()
        {
            BattleEnd(false, true);
        }

        public void ResetCamera()
        {
            var camera = GameObject.FindGameObjectWithTag(BattleConstant.BATTLE_CAMERA_TAG);
            if (camera != null)
                camera.transform.localPosition = Vector3.zero;
        }
    }
}
