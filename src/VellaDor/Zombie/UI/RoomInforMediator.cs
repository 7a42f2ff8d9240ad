/*
 * Runs the room info popup: a grid of room level-up achievements plus a stats panel for the
 * current room, where a swipe switches rooms. Two panels take turns, one on screen and one a
 * screen width aside. A swipe slides them, swaps which one is called pantry, steps to the
 * neighbouring unlocked room with wrap-around, and refills the new front panel. The grid is built
 * once data loads, and SetAchievement unlocks each tile whose level key the room's level has
 * reached.
 */
using UnityEngine;
using System.Collections.Generic;
using VellaDor.Big;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.UI;
using DG.Tweening;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
    public class RoomInforMediator : EventMediator,IPopupView
    {
        [Inject]
        public RoomInforView view { get; set; }
        [Inject]
        public IPopupController popupController { get; set; }

        [Inject]
        public RoomLevelUpAchievementConfig RoomAchievement { get; set; }

        [Inject]
        public RoomViewModelCollection roomViewModelCollection { get; set; }

        [Inject]
        public IPlayerData playerData { get; set; }

        private GameObject itemTemplate;
        private GameObject roomHUDView;
        /// <summary>
        /// Grid origin; its x is recomputed on each build to center the columns.
        /// </summary>
        private Vector2 START_POSITION = new Vector2(0, -11.35f);
        /// <summary>
        /// VSPACE is the step between columns and HSPACE the step between rows.
        /// </summary>
        private float VSPACE = 17.50f;
        private float HSPACE = 21.5f; 
        public List<RoomAchievementItemView> achievementItem = new List<RoomAchievementItemView>();
        private Vector3 pantryPos;
        private float screenWith;

        /// <summary>
        /// Registers the popup, hooks the back button, finds the room HUD to hide while the popup
        /// is open, and builds the achievement grid once data has loaded.
        /// </summary>
        public override void OnRegister()
        {
            popupController.PopupDict.Add(GamePopup.RoomInfo, this);
            view.btnBack.OnClick += OnBackButtonClick;
            roomHUDView = GameObject.Find("RoomHUDView");
            itemTemplate = Resources.Load<GameObject>(ResourceConfig.ItemRoomAchievementTemplate);
            dispatcher.AddListener(GameEvent.LoadDataSuccess,OnLoadDataSuccess);
        }

        void Start()
        {
            CreateNextPantry();
        }

        /// <summary>
        /// Clones the panel as the second swipe panel and places it one screen width to the right
        /// of the first.
        /// </summary>
        void CreateNextPantry()
        {
            pantryPos = view.pantry.transform.position;
            screenWith = SwipeListener.screenWith;
            GameObject newNextPantry = (GameObject)GameObject.Instantiate(view.pantry.gameObject);
            newNextPantry.transform.parent = transform;
            newNextPantry.transform.localScale = Vector3.one;
            newNextPantry.transform.position = pantryPos + Vector3.right*screenWith;
            view.nextPantry = newNextPantry.GetComponent<RoomInfoPantryView>();
        }

        private void OnSwipe(IEvent payload)
        {
            // The swipe's sign sets the direction: a positive value brings the next room in from
            // the right.
            float horizontal = (float)payload.data;
            SwipeRoomEffect(horizontal > 0);
            // After the swap, view.pantry is the panel now on screen, which is the one
            // SetAchievement fills.
            RoomInfoPantryView temp = view.pantry;
            view.pantry = view.nextPantry;
            view.nextPantry = temp;

            int currentRoomId = RoomView.currentRoomView.RoomID;
            int maxRoom = playerData.Detail.totalRoomIDUnlocked;
            // Adding maxRoom before the modulo keeps the result non-negative; with 5 unlocked
            // rooms, room 0 stepping back gives 4 and room 4 stepping forward gives 0.
            currentRoomId = (currentRoomId + (horizontal > 0 ? 1 : -1) + maxRoom) % maxRoom;
            if (currentRoomId < 0 || roomViewModelCollection[currentRoomId].view == null)
            {
                return;
            }
            RoomView.currentRoomView = roomViewModelCollection[currentRoomId].view;
            SetAchievement();
        }

        void SwipeRoomEffect(bool moveLeft)
        {
            view.pantry.DOKill();
            view.nextPantry.DOKill();
            Vector3 currentPos = view.nextPantry.transform.position;
            float pos = moveLeft ? screenWith : -screenWith;
            // The incoming panel is placed one screen width away on the side the swipe comes from.
            // Both panels then ease for 0.33 s: the old one goes off screen and the new one moves
            // to x = 0.
            view.nextPantry.transform.position = new Vector3(pos, currentPos.y, currentPos.z);
            view.pantry.transform.DOMoveX(-pos, 0.33f).SetEase(Ease.OutBack);
            view.nextPantry.transform.DOMoveX(0, 0.33f).SetEase(Ease.OutBack);
        }

        /// <summary>
        /// Lays out one tile per achievement in a grid of cell columns, left to right and then
        /// down, in SingleRoom's enumeration order. achievementItem keeps that order, and
        /// SetAchievement depends on it. With 4 columns the first x is -26.25, and 10 achievements
        /// make 3 rows and a scroll length of 44.
        /// </summary>
        private void GenerateRoomAchivement(int cell)
        {
            int count = 0;
            START_POSITION.x = - (cell - 1) * 0.5f * VSPACE;
            int rowNumber = (RoomAchievement.SingleRoom.Count - 1) / cell + 1;
            view.scrollableArea.ContentLength = 44 + 22* (rowNumber - 3);
            foreach (var item in RoomAchievement.SingleRoom)
            {
                GameObject go = (GameObject)Instantiate(view.itemTemplate);
                go.transform.parent = view.content.transform;
                // -count / cell truncates toward zero and gives the same row as -(count / cell);
                // for example, tile 5 of 4 columns lands at column 1, row 1, at (-8.75, -32.85).
                go.transform.localPosition = START_POSITION + new Vector2(count % cell * VSPACE, -count / cell * HSPACE);
                go.GetComponent<RoomAchievementItemView>().data = item.Value;
                achievementItem.Add(go.GetComponent<RoomAchievementItemView>());
                go.GetComponent<RoomAchievementItemView>().Init();
                count++;
            }
        }

        /// <summary>
        /// Turns a fraction into a percent string; for example, 0.25 becomes 25 before formatting,
        /// then gets a % sign.
        /// </summary>
        string ConvertBonus(double bonus)
        {
            return ZombieMath.ConvertToWackyString(new BigDouble(bonus * 100), 2) + "%";
        }

        /// <summary>
        /// Fills the front panel from RoomView.currentRoomView's model; the floor sprite uses the
        /// two-digit room id, so room 3 uses floor_03.
        /// </summary>
        void SetAchievement()
        {
            var room = RoomView.currentRoomView.roomModel;
                view.pantry.lbRoomInfo.text = string.Format(I2.Loc.ScriptLocalization.Get("TID_ROOM_INFO_INFO"), room.Level,
                ZombieMath.ConvertToWackyString(room.ProfitBonus * 100, 2) + "%");
            view.pantry.lbSpeedBonus.text = ConvertBonus(room.LoadingTimeBonus);
            view.pantry.lbDameBonus.text = ConvertBonus(room.AtkDmgBonus);
            view.pantry.lbFireRateBonus.text = ConvertBonus(room.AtkSpeedBonus);
            view.pantry.lbRoomName.text = I2.Loc.ScriptLocalization.Get(RoomView.currentRoomView.roomModel.Info.DisplayName);
            view.pantry.roomBackGround.SetSprite("floor_"+RoomView.currentRoomView.roomModel.ID.ToString("00"));
            int count = 0; int countAchievementUnlocked = 0;
            // Walks the achievements in the same order as the grid, so the i-th entry updates the
            // i-th tile; the header then shows the unlocked count over the total.
            foreach (var item in RoomAchievement.SingleRoom)
            {
                    achievementItem[count].UnlockAchiment(RoomView.currentRoomView.roomModel.Level >= item.Key);
                if (RoomView.currentRoomView.roomModel.Level >= item.Key)
                {
                    countAchievementUnlocked++;
                }
                count++;
            }
            view.lbAchievementHeader.text = string.Format(I2.Loc.ScriptLocalization.Get("TID_ROOM_INFO_ACHIEVEMENT_HEADER"),countAchievementUnlocked,
            RoomAchievement.SingleRoom.Count);
        }

        /// <summary>
        /// Swipes are handled only while the popup is enabled; Close removes the listener and shows
        /// the HUD again.
        /// </summary>
        private void OnEnable()
        {
            dispatcher.AddListener(GameEvent.OnSwipe, OnSwipe);
            roomHUDView.SetActive(false);
        }

        private void OnLoadDataSuccess()
        {
            // Wider screens, with aspect above 0.68, get four columns; others get three.
            GenerateRoomAchivement(Camera.main.aspect > 0.68f ? 4 : 3);
        }

        public void OnBackButtonClick()
        {
            popupController.CloseCurrentPopup(true);
        }

        #region IPopup

        public GamePopup Name {
			get {
				return GamePopup.RoomInfo;
			}
		}
        		
		/// <summary>
		/// Refreshes the content before showing, so it matches the current room.
		/// </summary>
		public void Open()
		{
		SetAchievement();
			PopupController.OpenWithoutAnimate(transform); 
		}

		public void Close()
		{
            roomHUDView.SetActive(true);
            dispatcher.RemoveListener(GameEvent.OnSwipe, OnSwipe);
            PopupController.CloseWithAnimate(transform); 
		}
		#endregion
    }
}
