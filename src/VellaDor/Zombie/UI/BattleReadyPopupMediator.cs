/*
 * Drives the battle-ready popup for the wave whose index is the player's count of won battles. It
 * shows that wave's reward chest, a header with the one-based wave number and a grid of zombie
 * avatars with their counts. Avatar objects are pooled between two lists so that rebuilding the
 * grid reuses them. The popup slides in through Apear, which also makes it the controller's
 * current popup, and slides out through Disapear while the battle-mode popup comes in. The battle
 * button stores the battle time, marks a normal battle and starts it through the battle bridge.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using DG.Tweening;
using I2.Loc;
using VellaDor.Utils;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Common;


namespace VellaDor.Zombie.UI
{
    public class BattleReadyPopupMediator : EventMediator, IPopupView
    {

		#region Injection
		[Inject]
		public BattleReadyPopupView view {get;set;}
		
		[Inject]
		public IPopupController popupController {get;set;}
		
		[Inject]
		public IPlayerData playerData {get;set;}
		
		[Inject]
		public Utils.AlleyDateTime dateTime {get;set;}
		
		[Inject]
		public IBattleGameBridge battleBridge {get;set;}

		#endregion
        
        /// <summary>
        /// Horizontal step between avatars; rows sit one unit closer, 7 apart vertically.
        /// </summary>
        private const float ZOMBIE_AVA_SPACE = 8f;
        /// <summary>
        /// Both limits are 6: this one sets columns and rows, the next one only feeds the
        /// background-height check.
        /// </summary>
        private const int NUM_OF_ZOMBIE_AVA_IN_LINE = 6;
        private const int MAX_ZOMBIE_AVA_IN_LINE = 6;
		private const float TOP_PADDING = -5f;
		/// <summary>
		/// Background height added for each row after the first.
		/// </summary>
		private const float HEIGHT_ADD = 70f;
        /// <summary>
        /// Background size for a single row of avatars.
        /// </summary>
        private Vector2 BACKGROUND_SIZE = new Vector2(475f, 100f);
        private Vector3 AVA_SIZE = new Vector3(0.37f, 0.37f, 1f);

		/// <summary>
		/// Hidden avatars waiting to be reused.
		/// </summary>
		public List<ZombieAvaItemElementView> listTotalZombieObj = new List<ZombieAvaItemElementView>();
		/// <summary>
		/// Avatars in the grid now; all are moved back to the pool before each rebuild.
		/// </summary>
		public List<ZombieAvaItemElementView> listCurrentZombieObj = new List<ZombieAvaItemElementView>();


        public override void OnRegister()
        {
            popupController.PopupDict.Add(GamePopup.BattleReady, this);
            gameObject.SetActive(false);
            view.btnBattle.OnClick += Battle;
            // Apear reads this entry back to set itself as the current popup.
            Utils.ServiceLocator.Set<BattleReadyPopupMediator>(this);
            
            view.btnNextWave.gameObject.SetActive(false);
            view.btnPreviousWave.gameObject.SetActive(false);
        }

        private void IncreaseBattleWave()
        {
            // Capped at the last wave index, TotalWave() − 1, so Init always reads a valid wave;
            // each step rebuilds the popup.
            if(playerData.Detail.totalOfWinningBattle == ConfigReader.TotalWave() - 1)
                return;
            playerData.Detail.totalOfWinningBattle++;
            Init();
        }

        private void DecreaseBattleWave()
        {
            // Zero is the lowest wave index.
            if(playerData.Detail.totalOfWinningBattle == 0)
                return;
            playerData.Detail.totalOfWinningBattle--;
            Init();
        }

        private void Battle()
        {
            dispatcher.Dispatch(GameEvent.OnStartBattleButtonClick);
            // lastTimeBattle is stored as DateTime ticks; BattleStartedPopupMediator measures its
            // cooldown from this value.
            popupController.CloseCurrentPopup(true);
            playerData.Detail.lastTimeBattle = dateTime.Now().Ticks;
            BattleController.isNormalBattle = true;
            battleBridge.BattleStart();
        }

        public void Disapear()
        {
            // Snaps to the resting local position, then tweens world X to −70 over 0.5 s and
            // deactivates when the tween completes.
            gameObject.transform.localPosition = new Vector3(0, 1.7f, 0);
            gameObject.transform.DOMoveX(-70, 0.5f).SetEase(Ease.InCubic)
                .OnComplete(() =>
                {
                    gameObject.SetActive(false);
                });
            // The battle-mode popup is told to appear at the same moment this one starts sliding
            // out.
            ServiceLocator.Get<BattleModePopupMediator>().view.Apear(70);
        }

        public void Apear()
        {
            // Content is rebuilt for the current wave before the popup becomes visible.
            Init();
            gameObject.SetActive(true);
            // Starts off to the left at −70 and slides to 0 after a 0.5 s delay, the same length
            // as the slide in Disapear.
            gameObject.transform.localPosition = new Vector3(-70, 1.7f, 0);
            gameObject.transform.localScale = Vector3.one;
            gameObject.transform.DOMoveX(0, 0.5f).SetEase(Ease.OutCubic).SetDelay(0.5f);
            // Open does nothing, so showing goes through Apear, which sets the controller's
            // current popup itself.
            popupController.currentPopup = ServiceLocator.Get<BattleReadyPopupMediator>();
        }

        #region IPopupView implementation

        public void Open()
        {
        }

        public void Close()
        {
            PopupController.CloseWithAnimate(transform);
        }

        #endregion

        void Init()
        {
            List<ZombieAvaElementData> listZombie = new List<ZombieAvaElementData>();
            // The number of won battles is the wave index, so a player with 0 wins sees the first
            // wave.
            WaveConfig wave = ConfigReader.ReadWaveConfig(playerData.Detail.totalOfWinningBattle);
            // Chest types other than these three leave the previous sprite in place.
            switch(wave.chestType)
            {
                case Database.Google.ChestType.Common:
                    view.rewardChestType.SetSprite("chest_common");
                    break;
                case Database.Google.ChestType.Rare:
                    view.rewardChestType.SetSprite("chest_rare");
                    break;
                case Database.Google.ChestType.Legendary:
                    view.rewardChestType.SetSprite("chest_legendary");
                    break;
            }
            // Entry i pairs zombieTypeList[i] with its count from the QuantityOfZombie map, so the
            // map's size bounds the loop.
            for (int i = 0; i < wave.QuantityOfZombie().Count; ++i)
            {
                listZombie.Add(new ZombieAvaElementData(wave.zombieTypeList[i].ZombieName, wave.QuantityOfZombie()[wave.zombieTypeList[i]], wave.zombieTypeList[i].IsBoss));
            }
            GenerateZombieAvas(listZombie);

            //Header
            view.lbHeader.text = string.Format(ScriptLocalization.Get("TID_POPUP_BATTLE_READY_HEADER"), playerData.Detail.totalOfWinningBattle + 1);
        }

        #region IPopupView implementation

        public GamePopup Name
        {
            get
            {
                return GamePopup.BattleReady;
            }
        }

        #endregion

        void GenerateZombieAvas(List<ZombieAvaElementData> listZombie)
        {
            DisableCurrentZombieAvaObject();
			// Full rows only: 14 avatars give 14 / 6 = 2.
			int numOfLine = listZombie.Count / NUM_OF_ZOMBIE_AVA_IN_LINE;
			// Height grows by HEIGHT_ADD for each row after the first: 14 avatars make 3 rows and
			// 100 + 2 × 70 = 240; 12 avatars make 2 rows and 100 + 70 = 170.
			view.zombieListContent.GetComponent<tk2dSlicedSprite>().dimensions = BACKGROUND_SIZE + new Vector2(0, (listZombie.Count % MAX_ZOMBIE_AVA_IN_LINE!=0 ? numOfLine : numOfLine - 1 ) *  HEIGHT_ADD);
			// Rounds up to the total row count, counting a partial last row (14 → 3).
			numOfLine = listZombie.Count % NUM_OF_ZOMBIE_AVA_IN_LINE != 0 ? (numOfLine + 1) : numOfLine;
			// Every row but the last is full, with x from −20 to 20 in steps of 8, and each row
			// sits 7 below the previous one.
			for (var i = 0; i < numOfLine - 1; ++i)
			{
				for (var j = 0; j < NUM_OF_ZOMBIE_AVA_IN_LINE; ++j) 
				{
					GameObject obj = GetZombieAvaObj();
					obj.GetComponent<ZombieAvaItemElementView>().Init(listZombie[i * NUM_OF_ZOMBIE_AVA_IN_LINE + j]);
					obj.transform.parent = view.zombieListContent.transform;
					obj.transform.localPosition = new Vector2(-20 + j * ZOMBIE_AVA_SPACE , TOP_PADDING - i * (ZOMBIE_AVA_SPACE - 1));

				}
			}
			// The last row holds the remainder, or a full six when the count divides evenly (14 →
			// 2, 12 → 6).
			int lastLineNumOfZombieAva = listZombie.Count % NUM_OF_ZOMBIE_AVA_IN_LINE != 0 ? listZombie.Count % NUM_OF_ZOMBIE_AVA_IN_LINE : NUM_OF_ZOMBIE_AVA_IN_LINE;
			for (int i = 0; i < lastLineNumOfZombieAva; ++i) 
			{
				GameObject obj = GetZombieAvaObj();
				obj.transform.parent = view.zombieListContent.transform;
				obj.GetComponent<ZombieAvaItemElementView>().Init(listZombie[(numOfLine -1)* NUM_OF_ZOMBIE_AVA_IN_LINE + i]);
				// Centres the last row on x = 0: two avatars sit at −4 and 4; y continues the
				// 7-unit step below the full rows.
				obj.transform.localPosition = new Vector2(-(lastLineNumOfZombieAva - 1) / 2f * ZOMBIE_AVA_SPACE +  i * ZOMBIE_AVA_SPACE,TOP_PADDING - (numOfLine - 1) *(ZOMBIE_AVA_SPACE - 1));
			}
        }

		
        /// <summary>
        /// Takes the first pooled avatar if there is one, otherwise instantiates the template;
        /// either way it joins the current list, so the next rebuild returns it to the pool.
        /// </summary>
        GameObject GetZombieAvaObj()
        {
            if(listTotalZombieObj.Count == 0)
            {
				GameObject returnObj = (GameObject)Instantiate(view.zombieAvaTemplate);
                // Set before parenting; assigning transform.parent keeps the world scale, so new
                // avatars keep this size under the container.
                returnObj.transform.localScale = AVA_SIZE;
				listCurrentZombieObj.Add(returnObj.GetComponent<ZombieAvaItemElementView>());
                return returnObj;
            }
            else
            {
				ZombieAvaItemElementView obj = listTotalZombieObj[0];
				obj.gameObject.SetActive(true);
                listCurrentZombieObj.Add(obj);
                listTotalZombieObj.RemoveAt(0);
                return obj.gameObject;
            }
        }

        /// <summary>
        /// Moves every shown avatar to the pool and hides it; Clear comes after the loop so the
        /// indexes stay valid while iterating.
        /// </summary>
        void DisableCurrentZombieAvaObject()
        {
            for (int i = 0; i < listCurrentZombieObj.Count; ++i)
            {
                listTotalZombieObj.Add(listCurrentZombieObj[i]);
				listCurrentZombieObj[i].gameObject.SetActive(false);
            }
            listCurrentZombieObj.Clear();
        }
        
    }
}
