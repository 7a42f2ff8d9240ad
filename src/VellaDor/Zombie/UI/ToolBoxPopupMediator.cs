/*
 * Drives the blueprint (toolbox) popup: on registration it builds one blueprint part view per room
 * up to the next room to unlock, lays the views 35 units apart on a horizontally scrolled strip,
 * and wires the popup's buttons and signals. RoomIndex is the zero-based strip position, so the
 * room shown has ID RoomIndex + 1 and the strip's parent sits at x = -35 * RoomIndex. Arrows,
 * scroll snapping and ForceViewBluePrintAtRoom move the strip and call OnChangeRoom, which sets
 * the labels, icons and buttonClickCommand for that room. The normal-part button handler then acts
 * on that command. isCompleted and OnResetRoom block navigation while tweens and the reset
 * coroutine run, and Open must run before the arrows and the normal-part button respond.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using I2.Loc;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using UnityEngine;
namespace VellaDor.Zombie.UI
{
    /// <summary>
    /// Implements IPopupView through Name, Open and Close, and registers itself in the popup
    /// controller's dictionary and the service locator so other code can reach it.
    /// </summary>
    public class ToolBoxPopupMediator : EventMediator, IPopupView
    {
        /// <summary>
        /// Decides what the normal-part button does: open a box, upgrade the shown room, or unlock
        /// it. OnChangeRoom and ChangeButtonStateToOpenABox set it, and it starts as OpenABox.
        /// </summary>
        private ButtonClickCommand buttonClickCommand;
        /// <summary>
        /// True when no strip move is running. The arrow handlers clear it before moving and set it
        /// again when the move completes, and Open sets it so the popup responds once shown. While
        /// it is false, arrow clicks and the normal-part button do nothing.
        /// </summary>
        private bool isCompleted;
        /// <summary>
        /// Zero-based index of the blueprint shown on the strip, reset to 0 in OnRegister. The room
        /// ID is RoomIndex + 1, so index 4 shows room 5.
        /// </summary>
        [SerializeField]
        private int RoomIndex;

        /// <summary>
        /// Room ID of the last blueprint box opened, set by the OpenBluePrintBox event, OpenPart
        /// and the two open-box methods. The Awesome button scrolls to ID - 1 after the congrats
        /// view closes.
        /// </summary>
        private int mLastRoomIDWhenOpenBlueBox;

        public ToolBoxPopupMediator()
        {
        }

        [Inject] public ToolBoxPopupView view { get; set; }
        [Inject] public RoomViewModelCollection roomViewModelCollection { get; set; }
        [Inject] public IPopupController popupController { get; set; }
        [Inject] public OpenBluePrintBoxSignal openBluePrintBoxSignal { get; set; }
        [Inject] public RoomUnlockSignal roomUnlockSignal { get; set; }
        [Inject] public UpgradeRoomWithBluePrintSignal upgradeRoomWithBluePrintSignal { get; set; }
        [Inject] public RoomUnlockSuccessSignal roomUnlockSuccessSignal { get; set; }
        [Inject] public IPlayerData playerData { get; set; }
        [Inject] public IRoutineRunner routineRunner { get; set; }
        [Inject] public ChangeGasSignal changeGasSignal { get; set; }
        [Inject] public ChangeDiamondSignal changeDiamondSignal { get; set; }
        [Inject] public BuySpecialBoxSignal buySpecialBoxSignal { get; set; }

        /// <summary>
        /// When set, closing the popup or pressing Awesome dispatches gas and diamond change
        /// signals with zero amounts.
        /// </summary>
        public bool isDuplicate;

        public override void OnRegister()
        {
            // The popup starts in open-a-box mode until a room is shown.
            buttonClickCommand = ButtonClickCommand.OpenABox;
            ServiceLocator.Set(this);
            popupController.PopupDict.Add(GamePopup.BluePrintSystem, this);

            // Floors 1 to 9 all share this three-part prefab, while later floors load a prefab
            // named after their own BlueprintNumber.
            GameObject bluePrintPrefab = Resources.Load<GameObject>("BluePrint/BluePrint3");
            // Counts the views created so far. Each new view sits at x * 35, which is what lets
            // -35 * RoomIndex centre a room.
            int x = 0;
            view.bluePrintView.bluePrinPartViewCollection = new Dictionary<IRoomData, BluePrintPartView>();
            foreach (RoomViewModel room in roomViewModelCollection)
            {
                // Views are built only up to the next room to unlock: with totalRoomIDUnlocked 4,
                // rooms 1 to 5 get views. The loop stops at the first room past that instead of
                // skipping it, so it relies on the collection yielding rooms in ascending ID
                // order.
                if (room.model.Info.ID > (1 + playerData.Detail.totalRoomIDUnlocked))
                {
                    break;
                }
                GameObject bluePrintObject;
                if (room.model.Info.ID <= 9)
                {
                    bluePrintObject = (GameObject)Instantiate(bluePrintPrefab);
                    bluePrintObject.transform.SetParent(view.bluePrintView.BluePrintContent.transform);
                    bluePrintObject.transform.localPosition = new Vector3(x++ * 35, 0, 0.75f);
                }
                else
                {
                    GameObject bluePrint = Resources.Load<GameObject>("BluePrint/BluePrint" + room.model.UnlockCondition.BlueprintNumber);
                    bluePrintObject = (GameObject)Instantiate(bluePrint);
                    bluePrintObject.transform.SetParent(view.bluePrintView.BluePrintContent.transform);
                    bluePrintObject.transform.localPosition = new Vector3(x++ * 35, 0, 0.75f);
                }
                BluePrintPartView bluePrintPartView = bluePrintObject.GetComponent<BluePrintPartView>();
                // The floor number is zero-padded to two digits, so room 7 uses
                // blueprint_floor07_empty.
                bluePrintPartView.mainPart.SetSprite("blueprint_floor" + (room.model.Info.ID).ToString("00") + "_empty");
                // A locked floor past 9 that can already be built shows every part, numbered from
                // 1 up to BlueprintNumber. Otherwise it shows only the parts listed in the first
                // TotalBluePrint entries of its data.
                if (room.model.Info.ID > 9 && !room.model.IsUnlocked)
                {
                    if (room.model.IsAbleToBuildWithBluePrint)
                    {
                        for (int i = 1; i <= room.model.UnlockCondition.BlueprintNumber; i++)
                        {
                            bluePrintPartView.OpenPart(i, room.model.Info.ID, true);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < room.model.BluePrint.TotalBluePrint; i++)
                        {
                            bluePrintPartView.OpenPart(room.model.BluePrint.Data[i], room.model.Info.ID, true);
                        }
                    }
                }
                else
                {
                    // Unlocked floors, and floors 1 to 9, show every part recorded in their
                    // blueprint data.
                    for (int i = 0; i < room.model.BluePrint.Data.Count; i++)
                    {
                        bluePrintPartView.OpenPart(room.model.BluePrint.Data[i], room.model.Info.ID, true);
                    }
                }

                // The room model is the key every other method uses to find this view.
                view.bluePrintView.bluePrinPartViewCollection.Add(room.model, bluePrintPartView);
            }
            view.congratsView.btnAwesome.OnClick += View_congratsView_btnAwesome_OnClick;
            view.bluePrintView.btnNextRoom.OnClick += OnClickNextButton;
            view.bluePrintView.btnPreviousRoom.OnClick += OnClickPreviousButton;

            // The handler names differ from the button names: the normal-part button runs
            // OnBuyAChestButtonClick, and the buy-chest button runs OnBuyABoxButtonClick.
            view.bluePrintView.btnUseNormalPart.OnClick += OnBuyAChestButtonClick;
            view.bluePrintView.btnUseUniquePart.OnClick += OnOpenAUniquePartClick;
            view.bluePrintView.btnBuyAChest.OnClick += OnBuyABoxButtonClick;

            // Releasing a drag snaps the strip to the nearest reachable room.
            view.bluePrintView.scrollToolBoxView.OnScrollEnd += View_bluePrintView_scrollToolBoxView_OnScrollEnd;
            RoomIndex = 0;
            view.bluePrintView.scrollToolBoxView.maxScrollSpeed = 0;

            // The popup stays hidden until one of the open methods activates it.
            gameObject.SetActive(false);

            this.dispatcher.AddListener(GameEvent.OpenBluePrintBox, OnOpenBluePrintBox);
            this.dispatcher.AddListener(GameEvent.MovingOnFinished, OnMovingOnFinished);

            roomUnlockSuccessSignal.AddListener(OnUnlockRoomSuccess);
        }

        /// <summary>
        /// Hides the part views of floors 10 and up whenever a MovingOnFinished event arrives.
        /// CreateBluePrintView re-activates a view when it is needed again.
        /// </summary>
        private void OnMovingOnFinished()
        {
            foreach (var keyValue in view.bluePrintView.bluePrinPartViewCollection)
            {
                if (keyValue.Key.Info.ID >= 10)
                {
                    keyValue.Value.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Shows a room's blueprint, re-activating its existing view or, if none exists, creating
        /// one and adding it to the collection. Unlike OnRegister, a locked floor past 9 also shows
        /// all of its parts when it is not first-time unlocked.
        /// </summary>
        private void CreateBluePrintView(IRoomData room)
        {
            BluePrintPartView bluePrintPartView;
            if (view.bluePrintView.bluePrinPartViewCollection.ContainsKey(room))
            {
                bluePrintPartView = view.bluePrintView.bluePrinPartViewCollection[room];
                bluePrintPartView.gameObject.SetActive(true);
            }
            else
            {
                // Floors 1 to 9 use the three-part prefab, as in OnRegister.
                GameObject bluePrint = Resources.Load<GameObject>("BluePrint/BluePrint" + (room.Info.ID <= 9 ? 3 : room.UnlockCondition.BlueprintNumber));
                GameObject bluePrintObject = (GameObject)Instantiate(bluePrint);
                bluePrintObject.transform.SetParent(view.bluePrintView.BluePrintContent.transform);
                // A new view is placed at (totalRoomIDUnlocked + 1) * 35 on the strip, so with 6
                // rooms unlocked it sits at x 245.
                bluePrintObject.transform.localPosition = new Vector3((playerData.Detail.totalRoomIDUnlocked + 1) * 35, 0, 0.75f);
                bluePrintPartView = bluePrintObject.GetComponent<BluePrintPartView>();
                bluePrintPartView.mainPart.SetSprite("blueprint_floor" + (room.Info.ID).ToString("00") + "_empty");
                view.bluePrintView.bluePrinPartViewCollection.Add(room, bluePrintPartView);
            }
            if (room.Info.ID > 9 && !room.IsUnlocked)
            {
                Debugger.Log("is able to build with blue print : " + room.IsAbleToBuildWithBluePrint);
                if (room.IsAbleToBuildWithBluePrint || !room.IsFirstTimeUnlocked)
                {
                    for (int i = 1; i <= room.UnlockCondition.BlueprintNumber; i++)
                    {
                        bluePrintPartView.OpenPart(i, room.Info.ID, true);
                    }
                }
                else
                {
                    for (int i = 0; i < room.BluePrint.TotalBluePrint; i++)
                    {
                        bluePrintPartView.OpenPart(room.BluePrint.Data[i], room.Info.ID, true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < room.BluePrint.Data.Count; i++)
                {
                    bluePrintPartView.OpenPart(room.BluePrint.Data[i], room.Info.ID, true);
                }
            }
        }

        /// <summary>
        /// Handles a successful unlock. Floors 10 and up get their blueprint cleared and redrawn.
        /// Unless the room is 15, the next-room arrow is shown and the following room's blueprint
        /// view is re-activated or created.
        /// </summary>
        private void OnUnlockRoomSuccess(RoomMediator roomMediator, IRoomData roomData)
        {
            if (roomData.Info.ID >= 10)
            {
                // Matching by model reference finds the view model of the unlocked room. Without a
                // match there is nothing to reset.
                RoomViewModel currentRoom = roomViewModelCollection.Find(e => e.model == roomData);
                if (currentRoom != null)
                {
                    routineRunner.StartCoroutine(ResetRoomBluePrint(currentRoom));
                }
            }
            
            // Room 15 has no following room, so nothing more is shown.
            if (roomMediator.roomModel.Info.ID == 15)
            {
                return;
            }
            // nextRoom is used without a null check, so the collection must hold a room with the
            // next ID.
            RoomViewModel nextRoom = roomViewModelCollection.Find(e => e.model.Info.ID == (roomMediator.roomModel.Info.ID + 1));
            view.bluePrintView.btnNextRoom.gameObject.SetActive(true);
            // The arrow is tweened to full scale without first being set to zero, so it only
            // visibly grows if it was smaller.
            view.bluePrintView.btnNextRoom.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
            CreateBluePrintView(nextRoom.model);
        }

        /// <summary>
        /// Remembers the room ID carried by the event. The payload must be a boxed int, because the
        /// unboxing cast throws otherwise.
        /// </summary>
        private void OnOpenBluePrintBox(IEvent payLoad)
        {
            mLastRoomIDWhenOpenBlueBox = (int)payLoad.data;
        }

        /// <summary>
        /// Snaps the strip after a drag. Its x is clamped to -490..0, which covers indices 0 to 14,
        /// then divided by -35 and rounded: for x = -87, 87 / 35 = 2.49 rounds to index 2 (room 3).
        /// An index past the next locked room is pulled back: with totalRoomIDUnlocked 5, index 6
        /// passes the 7 &gt; 5 check and becomes 5, so room 6 is the furthest reachable.
        /// </summary>
        private void View_bluePrintView_scrollToolBoxView_OnScrollEnd()
        {
            float x;
            Vector3 _localPosition = view.bluePrintView.BluePrintContent.transform.parent.localPosition;
            x = Mathf.Clamp(_localPosition.x, -490f, 0);
            int ActiveIndex = Mathf.RoundToInt(x * -1 / 35f);
            if (ActiveIndex + 1 > playerData.Detail.totalRoomIDUnlocked)
            {
                ActiveIndex = playerData.Detail.totalRoomIDUnlocked;
            }
            ForceViewBluePrintAtRoom(ActiveIndex, 0.3f);
        }

        /// <summary>
        /// Tweens the strip to -35 * roomIndex. If the index differs from RoomIndex, or forceChange
        /// is set, it adopts the index, refreshes the room panel and sets the arrows. The default
        /// 0.003 s makes the move practically immediate.
        /// </summary>
        private void ForceViewBluePrintAtRoom(int roomIndex, float movementTime = 0.003f, bool forceChange = false)
        {
            view.bluePrintView.BluePrintContent.transform.parent.DOLocalMoveX(-35 * roomIndex, movementTime).SetEase(Ease.OutBack);

            // forceChange lets a caller refresh the panel even when the strip is already on that
            // index.
            if (RoomIndex != roomIndex || forceChange)
            {
                Debugger.Log("Room INdex " + RoomIndex);
                RoomIndex = roomIndex;
                OnChangeRoom(RoomIndex + 1);

                // Index 0 has no previous room, and the last reachable index (totalRoomIDUnlocked)
                // or 14, the final strip slot, has no next room. The two checks below then re-show
                // whichever arrow still applies. With 5 rooms unlocked, index 3 ends with both
                // arrows visible and index 5 with only the previous arrow.
                if (RoomIndex == 0)
                {
                    view.bluePrintView.btnPreviousRoom.gameObject.SetActive(false);
                    view.bluePrintView.btnNextRoom.gameObject.SetActive(true);
                }
                else if (RoomIndex == playerData.Detail.totalRoomIDUnlocked ||
                         RoomIndex == 14)
                {
                    view.bluePrintView.btnPreviousRoom.gameObject.SetActive(true);
                    view.bluePrintView.btnNextRoom.gameObject.SetActive(false);
                }
                if (RoomIndex >= 1)
                {
                    view.bluePrintView.btnPreviousRoom.gameObject.SetActive(true);
                }

                if (RoomIndex <= (playerData.Detail.totalRoomIDUnlocked - 1)
                    && RoomIndex != 14)
                {
                    view.bluePrintView.btnNextRoom.gameObject.SetActive(true);
                }

            }
        }

        /// <summary>
        /// Uses one unique toolbox and does nothing when fewer than one is held. Otherwise it
        /// counts a special box as opened, lowers the stock, updates the label, dispatches
        /// buySpecialBoxSignal and refreshes the button state. It does not check isCompleted,
        /// unlike the normal-part handler.
        /// </summary>
        private void OnOpenAUniquePartClick()
        {
            if (playerData.Detail.uniqueToolBox < 1)
                return;
            playerData.OtherInfo.TotalSpecialBoxOpened++;
            playerData.Detail.uniqueToolBox--;
            view.bluePrintView.lbTotalUniquePart.text = "x" + playerData.Detail.uniqueToolBox.ToString();

            buySpecialBoxSignal.Dispatch();
            ChangeButtonStateToOpenABox();
        }
        /// <summary>
        /// Handler of the normal-part button. It ignores clicks while a strip move runs, then acts
        /// on buttonClickCommand.
        /// </summary>
        private void OnBuyAChestButtonClick()
        {
            if (!isCompleted)
                return;

            RoomViewModel currentRoom = null;
            switch (buttonClickCommand)
            {
                case ButtonClickCommand.OpenABox:
                    openBluePrintBoxSignal.Dispatch();
                    // The label reads toolbox after the signal has been dispatched.
                    view.bluePrintView.lbTotalBluePrint.text = "x" + playerData.Detail.toolbox.ToString();
                    ChangeButtonStateToOpenABox();
                    break;
                case ButtonClickCommand.Upgrade:
                    // ID - 1 == RoomIndex matches the room currently shown.
                    currentRoom = roomViewModelCollection.Find(e => e.model.Info.ID - 1 == RoomIndex);
                    view.bluePrintView.buildFloorIconObj.SetActive(false);
                    view.bluePrintView.openABoxIconObj.SetActive(true);
                    view.bluePrintView.lbCompletedText.text = String.Format(ScriptLocalization.Get("TID_BLUEPRINT_7"), 
                        ScriptLocalization.Get(currentRoom.model.Info.DisplayName));
                    // The upgrade itself goes through the signal. The rest of this case updates
                    // the panel, spawns a floating FX on the room's blueprint, and starts the
                    // coroutine that clears and redraws its parts.
                    upgradeRoomWithBluePrintSignal.Dispatch(currentRoom.model, currentRoom.view.GetComponent<RoomMediator>());
                    ChangeButtonStateToOpenABox();
                    SwapUpgradeButton(false);
                    view.bluePrintView.lbUpgradeOrBuildRoom.text = GetLbUpgradeOrBuildRoomText();
                    view.bluePrintView.lbBuildItOrUpgrade.text = String.Empty;
                    currentRoom.view.ResetSmallBluePrint();
                    GameObject doubleProfitFX = ObjectPool.Spawn(ResourceConfig.FXBluePrintDoubleProfit);
                    doubleProfitFX.transform.SetParent(view.bluePrintView.bluePrinPartViewCollection[currentRoom.model].transform);
                    doubleProfitFX.GetComponent<FXBluePrintDoubleProfit>().ChangeMessage(ScriptLocalization.Get("TID_LEVELUP_9"));
                    doubleProfitFX.transform.ResetToDefaultValue();
                    // The FX is stored on the part view as UnlockedFX so the view holds a
                    // reference to it.
                    view.bluePrintView.bluePrinPartViewCollection[currentRoom.model].UnlockedFX = doubleProfitFX;
                    routineRunner.StartCoroutine(ResetRoomBluePrint(currentRoom));
                    string titleAgain = ScriptLocalization.Get(currentRoom.model.Info.DisplayName);
                    // Rooms 9 and 8 use short names in the title. OnChangeRoom picks the same
                    // short names by matching words in the localized name rather than by ID.
                    if (currentRoom.model.Info.ID == 9)
                    {
                        titleAgain = ScriptLocalization.Get("TID_SHORTNAME_1");
                    }
                    else if(currentRoom.model.Info.ID == 8)
                    {
                        titleAgain = ScriptLocalization.Get("TID_SHORTNAME_2");
                    }
                    // A DoubleProfitUpgradeTime of at least 1 is appended, so 2 gives " +2".
                    view.lbTitle.text = titleAgain + (currentRoom.model.DoubleProfitUpgradeTime >= 1 ? " +" + currentRoom.model.DoubleProfitUpgradeTime : string.Empty);
                    break;
                case ButtonClickCommand.UnlockRoom:
                    currentRoom = roomViewModelCollection.Find(e => e.model.Info.ID == (RoomIndex + 1));
                    // The unlock runs only when gas covers BigPrice. Otherwise the click does
                    // nothing, and OnChangeRoom has already dimmed the button and shown the
                    // not-enough text.
                    if (currentRoom.model.UnlockCondition.BigPrice <= playerData.Detail.gas)
                    {
                        roomUnlockSignal.Dispatch(currentRoom.view.GetComponent<RoomMediator>(), currentRoom.model);
                        GameObject fx = ObjectPool.Spawn(ResourceConfig.FXBluePrintDoubleProfit);
                        fx.transform.SetParent(view.bluePrintView.bluePrinPartViewCollection[currentRoom.model].transform);
                        fx.transform.ResetToDefaultValue();
                        fx.GetComponent<FXBluePrintDoubleProfit>().ChangeMessage(String.Format(ScriptLocalization.Get("TID_BLUEPRINT_8"),
                            ScriptLocalization.Get(currentRoom.model.Info.DisplayName)));
                        view.bluePrintView.bluePrinPartViewCollection[currentRoom.model].UnlockedFX = fx;
                        SwapUpgradeButton(false);
                        view.bluePrintView.lbUpgradeOrBuildRoom.text = GetLbUpgradeOrBuildRoomText();
                        view.bluePrintView.lbBuildItOrUpgrade.text = String.Empty;
                        ChangeButtonStateToOpenABox();
                        view.bluePrintView.buildFloorIconObj.SetActive(false);
                        view.bluePrintView.openABoxIconObj.SetActive(true);
                        routineRunner.StartCoroutine(ResetRoomBluePrint(currentRoom));
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the shop on its chest tab, after calling OpenAllButton(false) on the button
        /// controller.
        /// </summary>
        private void OnBuyABoxButtonClick()
        {
            ServiceLocator.Get<ButtonController>().OpenAllButton(false);
            ServiceLocator.Get<ShopViewToggleGroup>().ActiveChestShop();
            ServiceLocator.Get<PopupController>().Open(GamePopup.Shop);
        }


        /// <summary>
        /// Shows one part on a room's blueprint and records that room as the last one a box was
        /// opened for. The room must already have a view in the collection.
        /// </summary>
        public void OpenPart(int partIndex, IRoomData room)
        {
            mLastRoomIDWhenOpenBlueBox = room.Info.ID;
            view.bluePrintView.bluePrinPartViewCollection[room].OpenPart(partIndex, room.Info.ID, true);
        }
        /// <summary>
        /// OnClickNextButton and OnClickPreviousButton don't change the data of Room
        /// </summary>
        private void OnClickNextButton()
        {
            // Ignored while a move runs, when the strip is already on the furthest reachable
            // index, or while a room reset is in progress.
            if (!isCompleted || RoomIndex == (playerData.Detail.totalRoomIDUnlocked) || OnResetRoom)
                return;
            isCompleted = false;


            // Any running move is killed first, so the new target is 35 units left of the current
            // position.
            view.bluePrintView.BluePrintContent.transform.parent.DOKill(false);
            view.bluePrintView.BluePrintContent.transform.parent.DOLocalMoveX(view.bluePrintView.BluePrintContent.transform.parent.localPosition.x - 35f, 0.3f).SetEase(Ease.OutBack).
                OnComplete(() =>
                {
                    // The part buttons are disabled here and re-enabled by OnChangeRoom at the end
                    // of this callback.
                    setEnableButton(false);
                    RoomIndex += 1;
                    Debugger.Log("Click Next " + RoomIndex);

                    // The next arrow hides on the furthest reachable index, or on index 14, the
                    // last slot, once all 15 rooms are unlocked.
                    if (RoomIndex == playerData.Detail.totalRoomIDUnlocked ||
                        (RoomIndex == 14 && playerData.Detail.totalRoomIDUnlocked == 15))
                    {
                        view.bluePrintView.btnNextRoom.gameObject.SetActive(false);
                    }
                    // Reaching index 1 means the previous arrow was hidden at index 0, so it is
                    // grown back in from zero scale.
                    if (RoomIndex == 1)
                    {
                        view.bluePrintView.btnPreviousRoom.gameObject.SetActive(true);
                        view.bluePrintView.btnPreviousRoom.transform.localScale = Vector3.zero;
                        view.bluePrintView.btnPreviousRoom.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
                    }
                    isCompleted = true;
                    OnChangeRoom(RoomIndex + 1);
                });
        }

        /// <summary>
        /// Moves one room to the left. Unlike OnClickNextButton, this refreshes the room panel at
        /// once rather than in the tween callback. OnChangeRoom(RoomIndex) runs while RoomIndex
        /// still holds the old index, which equals the ID of the target room: from index 3 (room 4)
        /// it shows room 3.
        /// </summary>
        private void OnClickPreviousButton()
        {
            if (!isCompleted || RoomIndex == 0 || OnResetRoom)
                return;
            setEnableButton(false);
            isCompleted = false;


            view.bluePrintView.BluePrintContent.transform.parent.DOKill(false);
            view.bluePrintView.BluePrintContent.transform.parent.DOLocalMoveX(view.bluePrintView.BluePrintContent.transform.parent.localPosition.x + 35f, 0.3f).SetEase(Ease.OutBack).OnComplete(() =>
            {
                RoomIndex -= 1;
                if (RoomIndex == 0)
                {
                    view.bluePrintView.btnPreviousRoom.gameObject.SetActive(false);
                }
                // The next arrow returns, grown from zero scale, only when it was hidden and the
                // new index is below the furthest reachable one.
                if (RoomIndex <= (playerData.Detail.totalRoomIDUnlocked - 1) && !view.bluePrintView.btnNextRoom.gameObject.activeSelf)
                {
                    view.bluePrintView.btnNextRoom.gameObject.SetActive(true);
                    view.bluePrintView.btnNextRoom.transform.localScale = Vector3.zero;
                    view.bluePrintView.btnNextRoom.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
                }
                isCompleted = true;
            });
            OnChangeRoom(RoomIndex);
        }

        /// <summary>
        /// Refreshes the panel for a room ID after waiting 0.6 seconds.
        /// </summary>
        IEnumerator DelayChangeRoom(int index)
        {
            yield return new WaitForSeconds(0.6f);
            OnChangeRoom(index);
        }

        /// <summary>
        /// Refreshes the panel for a room ID (not an index): title, price label, icons, button
        /// labels and buttonClickCommand. Floors 1 to 9 offer a free upgrade once three parts are
        /// held. Later floors split into three cases: unlocked (upgrade once the parts reach
        /// BlueprintNumber), locked but buildable (unlock for gas), and locked without enough parts
        /// (open a box).
        /// </summary>
        private void OnChangeRoom(int RoomID)
        {
            setEnableButton(true);
            // While ChangeButtonStateToOpenABox is still shrinking the buttons, the normal-part
            // and buy-chest tweens are killed without completing. Their callback therefore never
            // hides the normal-part button or shows the chest button after this refresh.
            if (isChangingToOpenAbox)
            {
                view.bluePrintView.btnUseNormalPart.transform.DOKill(false);
                view.bluePrintView.btnBuyAChest.transform.DOKill(false);
            }
            view.bluePrintView.lbBuildItOrUpgrade.text = string.Empty;
            view.bluePrintView.btnUseNormalPart.transform.DoFadeIncludeChildren(1, 0.2f);
            view.bluePrintView.btnUseUniquePart.transform.DoFadeIncludeChildren(1, 0.2f);

            if (view.bluePrintView.lbUnlockedPrice.gameObject.activeSelf)
            {
                view.bluePrintView.openABoxIconObj.SetActive(true);
                view.bluePrintView.buildFloorIconObj.SetActive(false);
            }

            RoomViewModel currentRoom = null;
            // An ID of 0 is read as room 1.
            if (RoomID == 0) RoomID = 1;
            currentRoom = roomViewModelCollection.Find(e => e.model.Info.ID == RoomID);
            string titleMessage = ScriptLocalization.Get(currentRoom.model.Info.DisplayName);
            // The short-name check matches words in the localized name, so it depends on the
            // current language's text.
            if (titleMessage.ToLower().Contains("water"))
            {
                titleMessage = ScriptLocalization.Get("TID_SHORTNAME_2");
            }
            else if (titleMessage.ToLower().Contains("communication"))
            {
                titleMessage = ScriptLocalization.Get("TID_SHORTNAME_1");
            }
            Debug.Log(titleMessage);
            view.lbTitle.text = titleMessage + (currentRoom.model.DoubleProfitUpgradeTime >= 1 ? " +" + currentRoom.model.DoubleProfitUpgradeTime : string.Empty);
            RoomViewModel roomViewModel = roomViewModelCollection.Find(e => e.model.Info.ID == RoomID);
            view.bluePrintView.lbUnlockedPrice.text = string.Empty;
            // On floors 1 to 9, three held parts, matching the three-part prefab, make a free
            // upgrade available.
            if (RoomID <= 9)
            {
                if (roomViewModel.model.BluePrint.TotalBluePrint == 3)
                {
                    view.bluePrintView.lbUnlockedPrice.text = ScriptLocalization.Get("TID_TEXT_FREE");
                    view.bluePrintView.buildFloorIconObj.SetActive(true);
                    view.bluePrintView.openABoxIconObj.SetActive(false);
                    view.bluePrintView.btnUseNormalPart.transform.DoFadeIncludeChildren(1, 0.5f);
                    view.bluePrintView.btnUseUniquePart.transform.DoFadeIncludeChildren(1, 0.5f);
                    view.bluePrintView.buildFloorIconObj.transform.DoFadeIncludeChildren(1, 0.5f);
                    view.bluePrintView.lbUpgradeOrBuildRoom.text = ScriptLocalization.Get("TID_BT_BLUEPRINT_4");
                    view.bluePrintView.lbCompletedText.text = ScriptLocalization.Get("TID_BLUEPRINT_4");
                    SwapUpgradeButton(true);
                    buttonClickCommand = ButtonClickCommand.Upgrade;
                    view.bluePrintView.lbBuildItOrUpgrade.text = ScriptLocalization.Get("TID_BLUEPRINT_5");
                    view.bluePrintView.btnUseNormalPart.transform.DoFadeIncludeChildren(1, 0.5f);
                    view.bluePrintView.btnUseUniquePart.transform.DoFadeIncludeChildren(1, 0.5f);
                    view.bluePrintView.buildFloorIconObj.transform.DoFadeIncludeChildren(1, 0.5f);

                }
                else
                {
                    view.bluePrintView.lbCompletedText.text = ScriptLocalization.Get("TID_BLUEPRINT_9");
                    view.bluePrintView.lbUpgradeOrBuildRoom.text = GetLbUpgradeOrBuildRoomText();
                    ChangeButtonStateToOpenABox();
                    SwapUpgradeButton(false);
                }
            }
            else
            {
                // The price label pops from 0.6 to full scale each time a later floor is shown.
                view.bluePrintView.lbUnlockedPrice.transform.localScale = Vector3.one * 0.6f;
                view.bluePrintView.lbUnlockedPrice.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
                if (roomViewModel.model.IsUnlocked)
                {
                    // An unlocked floor with fewer parts than BlueprintNumber still needs boxes.
                    // With all its parts it can be upgraded for free.
                    if (roomViewModel.model.UnlockCondition.BlueprintNumber > roomViewModel.model.BluePrint.TotalBluePrint)
                    {
                        view.bluePrintView.buildFloorIconObj.SetActive(false);
                        view.bluePrintView.openABoxIconObj.SetActive(true);
                        view.bluePrintView.lbCompletedText.text = ScriptLocalization.Get("TID_BLUEPRINT_9");
                        view.bluePrintView.lbUpgradeOrBuildRoom.text = GetLbUpgradeOrBuildRoomText();
                        ChangeButtonStateToOpenABox();
                        SwapUpgradeButton(false);
                    }
                    else
                    {
                        view.bluePrintView.buildFloorIconObj.SetActive(true);
                        view.bluePrintView.openABoxIconObj.SetActive(false);
                        view.bluePrintView.btnUseNormalPart.transform.DoFadeIncludeChildren(1, 0.5f);
                        view.bluePrintView.btnUseUniquePart.transform.DoFadeIncludeChildren(1, 0.5f);
                        view.bluePrintView.buildFloorIconObj.transform.DoFadeIncludeChildren(1, 0.5f);

                        view.bluePrintView.lbUnlockedPrice.text = ScriptLocalization.Get("TID_TEXT_FREE");
                        view.bluePrintView.lbUpgradeOrBuildRoom.text = ScriptLocalization.Get("TID_BT_BLUEPRINT_4");
                        view.bluePrintView.lbCompletedText.text = ScriptLocalization.Get("TID_BLUEPRINT_4");
                        view.bluePrintView.lbBuildItOrUpgrade.text = ScriptLocalization.Get("TID_BLUEPRINT_5");
                        SwapUpgradeButton(true);
                        buttonClickCommand = ButtonClickCommand.Upgrade;
                    }
                }
                else if(roomViewModel.model.BluePrint.TotalBluePrint >= roomViewModel.model.UnlockCondition.BlueprintNumber || !roomViewModel.model.IsFirstTimeUnlocked || roomViewModel.model.IsAbleToBuildWithBluePrint)
                {
                    view.bluePrintView.buildFloorIconObj.SetActive(true);
                    view.bluePrintView.openABoxIconObj.SetActive(false);
                    buttonClickCommand = ButtonClickCommand.UnlockRoom;
                    SwapUpgradeButton(true);

                    view.bluePrintView.lbCompletedText.text = String.Format(ScriptLocalization.Get("TID_BLUEPRINT_7"), ScriptLocalization.Get(roomViewModel.model.Info.DisplayName));
                    view.bluePrintView.lbUnlockedPrice.text = ZombieMath.ConvertToWackyString(roomViewModel.model.UnlockCondition.BigPrice, 2);
                    view.bluePrintView.lbUpgradeOrBuildRoom.text = ScriptLocalization.Get("TID_BT_BLUEPRINT_3");

                    // Enough gas shows the button at full opacity. Too little dims it to half and
                    // shows the not-enough text, and the click handler then ignores the button.
                    if (roomViewModel.model.UnlockCondition.BigPrice <= playerData.Detail.gas)
                    {


                        view.bluePrintView.btnUseNormalPart.transform.DoFadeIncludeChildren(1, 0.5f);
                        view.bluePrintView.lbBuildItOrUpgrade.text = ScriptLocalization.Get("TID_BLUEPRINT_10");
                    }
                    else
                    {
                        view.bluePrintView.btnUseNormalPart.transform.DoFadeIncludeChildren(0.5f, 0.5f);
                        view.bluePrintView.lbCompletedText.text = String.Format(ScriptLocalization.Get("TID_BLUEPRINT_7"), ScriptLocalization.Get(roomViewModel.model.Info.DisplayName));
                        view.bluePrintView.lbBuildItOrUpgrade.text = ScriptLocalization.Get("TID_BLUEPRINT_6");
                    }
                }
                else
                {
                    // Otherwise the floor still lacks parts, so the panel offers to open a box.
                    view.bluePrintView.buildFloorIconObj.SetActive(false);
                    view.bluePrintView.openABoxIconObj.SetActive(true);
                    view.bluePrintView.lbCompletedText.text = ScriptLocalization.Get("TID_BLUEPRINT_1");
                    view.bluePrintView.lbUpgradeOrBuildRoom.text = GetLbUpgradeOrBuildRoomText();
                    ChangeButtonStateToOpenABox();
                    SwapUpgradeButton(false);
                }
            }
        }

        /// <summary>
        /// True while ChangeButtonStateToOpenABox is shrinking the part buttons away. OnChangeRoom
        /// kills those tweens when it is set.
        /// </summary>
        private bool isChangingToOpenAbox ;

        /// <summary>
        /// Switches the command to opening a box. With no toolbox of either kind, both part buttons
        /// shrink to half size over 0.3 s and are then hidden, and the buy-chest button is shown at
        /// full scale. Otherwise the part buttons slide to x 37 and 12, and each fades to full or
        /// half opacity depending on whether its stock is above zero.
        /// </summary>
        private void ChangeButtonStateToOpenABox()
        {
            buttonClickCommand = ButtonClickCommand.OpenABox;
            if (playerData.Detail.toolbox < 1 && playerData.Detail.uniqueToolBox < 1)
            {
                isChangingToOpenAbox = true;
                view.bluePrintView.btnUseNormalPart.transform.DOScale(Vector3.one * 0.5f, 0.3f).SetEase(Ease.InBack).OnComplete(() =>
                {
                    view.bluePrintView.btnUseNormalPart.gameObject.SetActive(false);
                    view.bluePrintView.btnBuyAChest.gameObject.SetActive(true);

                    view.bluePrintView.btnBuyAChest.transform.DOKill(false);
                    view.bluePrintView.btnBuyAChest.transform.localScale = Vector3.one;
                    isChangingToOpenAbox = false;
                });
                view.bluePrintView.btnUseUniquePart.transform.DOScale(Vector3.one * 0.5f, 0.3f).SetEase(Ease.InBack).OnComplete(() =>
                {
                    view.bluePrintView.btnUseUniquePart.gameObject.SetActive(false);
                });
            }
            else
            {
                view.bluePrintView.btnBuyAChest.gameObject.SetActive(false);
                view.bluePrintView.btnUseNormalPart.gameObject.SetActive(true);
                view.bluePrintView.btnUseUniquePart.gameObject.SetActive(true);
                view.bluePrintView.btnUseNormalPart.transform.DOLocalMoveX(37f, 0.3f).SetEase(Ease.OutBack);
                view.bluePrintView.btnUseUniquePart.transform.DOLocalMoveX(12f, 0.3f).SetEase(Ease.OutBack);

                if (playerData.Detail.toolbox > 0)
                {
                    view.bluePrintView.btnUseNormalPart.transform.DoFadeIncludeChildren(1, 0.5f);
                    view.bluePrintView.buildFloorIconObj.transform.DoFadeIncludeChildren(1, 0.5f);
                }
                else
                {
                    view.bluePrintView.btnUseNormalPart.transform.DoFadeIncludeChildren(0.5f, 0.5f);
                    view.bluePrintView.buildFloorIconObj.transform.DoFadeIncludeChildren(0.5f, 0.5f);
                }

                if (playerData.Detail.uniqueToolBox > 0)
                {
                    view.bluePrintView.btnUseUniquePart.transform.DoFadeIncludeChildren(1, 0.5f);
                }
                else
                {
                    view.bluePrintView.btnUseUniquePart.transform.DoFadeIncludeChildren(0.5f, 0.5f);
                }

            }
        }

        /// <summary>
        /// Runs after an upgrade or unlock. For one second it blocks the arrows and scrolling and
        /// shows the completed text, then hides every part of the room's blueprint. After a further
        /// 0.5 s it refreshes the panel for the room at RoomIndex and redraws the parts from the
        /// room's current data, so only the parts still recorded reappear.
        /// </summary>
        IEnumerator ResetRoomBluePrint(RoomViewModel roomViewModel)
        {
            OnResetRoom = true;
            view.bluePrintView.scrollToolBoxView.enabled = false;
            view.bluePrintView.lbCompletedText.text = ScriptLocalization.Get("TID_BLUEPRINT_9");
            yield return new WaitForSeconds(1f);
            ResetBigBluePrint(roomViewModel);
            view.bluePrintView.scrollToolBoxView.enabled = true;
            OnResetRoom = false;
            yield return new WaitForSeconds(0.5f);
            // RoomIndex + 1 is the room on screen, which can differ from the reset room because
            // scrolling is already re-enabled by this point.
            OnChangeRoom(RoomIndex + 1);
            ShowCurrentBluePrint(roomViewModel);
        }

        /// <summary>
        /// Opens each part listed in the room's blueprint data on its view. Any exception, such as
        /// a KeyNotFoundException for a room with no view, is logged instead of thrown.
        /// </summary>
        private void ShowCurrentBluePrint(RoomViewModel roomViewModel)
        {
            try
            {
                int roomID = roomViewModel.model.Info.ID;
                for (int i = 0; i < roomViewModel.model.BluePrint.Data.Count; i++)
                {
                    view.bluePrintView.bluePrinPartViewCollection[roomViewModel.model].OpenPart(roomViewModel.model.BluePrint.Data[i], roomID, true);
                }
            }
            catch (Exception e)
            {
                Debugger.Log("Exception : " + e);
            }
        }

        /// <summary>
        /// Set while ResetRoomBluePrint runs. Both arrow handlers return early while it is true.
        /// </summary>
        private bool OnResetRoom;

        /// <summary>
        /// Hides every part of the room's blueprint view. The room must already have a view,
        /// because the dictionary indexer throws on a missing key.
        /// </summary>
        private void ResetBigBluePrint(RoomViewModel roomViewModel)
        {
            view.bluePrintView.bluePrinPartViewCollection[roomViewModel.model].HideAllPart();
        }

        /// <summary>
        /// These two flags make each direction of SwapUpgradeButton run its animations only once
        /// until the other direction is requested, so repeated refreshes in the same mode do not
        /// restart them.
        /// </summary>
        private bool isButtonChangedToUpradeOrBuildState;
        private bool isButtonChangedToOpenBoxState;
        /// <summary>
        /// Switches between the single upgrade/build button and the open-box buttons. In
        /// upgrade/build mode the buy-chest button is hidden, the normal-part button slides and
        /// scales in, and the unique-part button is hidden. In open-box mode the buy-chest button
        /// shows only when no toolbox of either kind is held; otherwise both part buttons show and
        /// slide to x 37 and 12.
        /// </summary>
        private void SwapUpgradeButton(bool isUpgradeOrBuild)
        {
            if (isUpgradeOrBuild)
            {
                if (!isButtonChangedToUpradeOrBuildState)
                {
                    view.bluePrintView.btnBuyAChest.transform.DOKill(false);
                    view.bluePrintView.btnBuyAChest.transform.DOScale(Vector3.one * 0.3f, 0.3f);
                    view.bluePrintView.btnBuyAChest.gameObject.SetActive(false);
                    view.bluePrintView.btnUseNormalPart.gameObject.SetActive(true);
                    view.bluePrintView.btnUseUniquePart.gameObject.SetActive(true);
                    view.bluePrintView.btnUseNormalPart.transform.DOLocalMoveX(37f, 0.3f).SetEase(Ease.OutBack);
                    view.bluePrintView.btnUseUniquePart.transform.DOLocalMoveX(12f, 0.3f).SetEase(Ease.OutBack);

                    view.bluePrintView.btnUseNormalPart.transform.localScale = Vector3.one * 1f;
                    view.bluePrintView.btnUseNormalPart.transform.DOLocalMoveX(26f, 0.3f).SetEase(Ease.OutBack).OnComplete(() =>
                    {
                        view.bluePrintView.btnUseNormalPart.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
                    });

                    view.bluePrintView.btnUseUniquePart.gameObject.SetActive(false);
                    view.bluePrintView.btnUseUniquePart.transform.localScale = Vector3.one * 1f;
                    view.bluePrintView.btnUseUniquePart.transform.DOLocalMoveX(26f, 0.3f).SetEase(Ease.OutBack).OnComplete(() =>
                    {
                        view.bluePrintView.btnUseUniquePart.transform.DOScale(Vector3.one, 0.3f).SetEase(Ease.OutBack);
                        view.bluePrintView.btnUseUniquePart.gameObject.SetActive(false);
                    });
                    isButtonChangedToUpradeOrBuildState = true;
                }
                isButtonChangedToOpenBoxState = false;
            }
            else
            {
                if (!isButtonChangedToOpenBoxState)
                {
                    bool hasAnyPart = playerData.Detail.toolbox > 0 || playerData.Detail.uniqueToolBox > 0;
                    view.bluePrintView.btnUseNormalPart.transform.DOKill(false);
                    view.bluePrintView.btnBuyAChest.gameObject.SetActive(!hasAnyPart);
                    view.bluePrintView.btnBuyAChest.transform.DOKill(false);
                    view.bluePrintView.btnBuyAChest.transform.DOScale(Vector3.one, 0.3f);
                    view.bluePrintView.btnUseNormalPart.gameObject.SetActive(hasAnyPart);
                    view.bluePrintView.btnUseNormalPart.transform.DOLocalMoveX(37f, 0.3f).SetEase(Ease.OutBack);
                    view.bluePrintView.btnUseUniquePart.gameObject.SetActive(hasAnyPart);
                    view.bluePrintView.btnUseUniquePart.transform.DOLocalMoveX(12f, 0.3f).SetEase(Ease.OutBack);
                    isButtonChangedToOpenBoxState = true;
                }
                isButtonChangedToUpradeOrBuildState = false;
            }
        }

        /// <summary>
        /// Leaves the congrats view for the blueprint strip with a punch-scale bounce that ends by
        /// resetting the scale to one. It then jumps to the last opened room's index (ID - 1) with
        /// forceChange, so the panel refreshes even if that index is already shown, and recycles
        /// the box FX through OpenBlueBoxMediator.
        /// </summary>
        void View_congratsView_btnAwesome_OnClick()
        {
            if (isDuplicate)
            {
                changeGasSignal.Dispatch(0, true);
                changeDiamondSignal.Dispatch(0);
            }

            view.congratsObject.gameObject.SetActive(false);
            view.bluePrintViewObject.SetActive(true);
            view.transform.DOPunchScale(new Vector3(0.2f, 0.2f, 0.2f), 0.5f, 3, 1).OnComplete(() =>
            {
                view.transform.localScale = Vector3.one;
            });
            ForceViewBluePrintAtRoom(mLastRoomIDWhenOpenBlueBox - 1, 0.004f, true);
            ServiceLocator.Get<OpenBlueBoxMediator>().RecycleBluePrintFX();
        }

        /// <summary>
        /// Shows the congrats view for a part taken from a box for the given room ID. It hides part
        /// graphics three, four, six and eight, opens the popup only if it is not already current,
        /// and picks the title from isDuplicated. The room ID must exist in the collection, since
        /// its display name fills the part info label.
        /// </summary>
        public void OpenWithBluePrintBox(int roomID, bool isDuplicated = false)
        {
            mLastRoomIDWhenOpenBlueBox = roomID;
            view.congratsObject.partThree.gameObject.SetActive(false);
            view.congratsObject.partFour.gameObject.SetActive(false);
            view.congratsObject.partSix.gameObject.SetActive(false);
            view.congratsObject.partEight.gameObject.SetActive(false);
            // The condition is true exactly when the current popup is not this one, including when
            // it is null.
            if (popupController.currentPopup != null && popupController.currentPopup != this || popupController.currentPopup == null)
            {
                popupController.Open(this);
            }
            view.congratsObject.gameObject.SetActive(true);
            view.congratsObject.ShowDuplicated(false);
            view.bluePrintViewObject.SetActive(false);
            if (isDuplicated)
            {
                view.lbTitle.text = ScriptLocalization.Get("TID_BLUEPRINT_11");
            }
            else
            {
                view.lbTitle.text = ScriptLocalization.Get("TID_BLUEPRINT_2");
            }
            Debug.Log("Last Room ID " + mLastRoomIDWhenOpenBlueBox);
            RoomViewModel unlockedRoom = roomViewModelCollection.Find(e => e.model.Info.ID == mLastRoomIDWhenOpenBlueBox);
            view.congratsObject.lbPartInfo.text = (ScriptLocalization.Get(unlockedRoom.model.Info.DisplayName));
        }

        /// <summary>
        /// Works like OpenWithBluePrintBox, but shows the open-all layout and always uses the
        /// new-part title.
        /// </summary>
        public void OpenAllBluePrintBox(int roomID)
        {
            mLastRoomIDWhenOpenBlueBox = roomID;
            view.congratsObject.partThree.gameObject.SetActive(false);
            view.congratsObject.partFour.gameObject.SetActive(false);
            view.congratsObject.partSix.gameObject.SetActive(false);
            view.congratsObject.partEight.gameObject.SetActive(false);
            if (popupController.currentPopup != null && popupController.currentPopup != this || popupController.currentPopup == null)
            {
                popupController.Open(this);
            }
            view.congratsObject.gameObject.SetActive(true);
            view.congratsObject.ShowOpenAll();
            view.bluePrintViewObject.SetActive(false);
            view.lbTitle.text = ScriptLocalization.Get("TID_BLUEPRINT_2");
            Debug.Log("Last Room ID " + mLastRoomIDWhenOpenBlueBox);
            RoomViewModel unlockedRoom = roomViewModelCollection.Find(e => e.model.Info.ID == mLastRoomIDWhenOpenBlueBox) ;
            view.congratsObject.lbPartInfo.text = ScriptLocalization.Get(unlockedRoom.model.Info.DisplayName);
        }

        /// <summary>
        /// Enables input by setting isCompleted and shows the blueprint strip with the current
        /// stock counts. Each part button is dimmed to half opacity when its stock is zero. It then
        /// refreshes the panel for the room at RoomIndex and plays the open animation.
        /// </summary>
        public void Open()
        {
            isCompleted = true;
            view.lbTitle.text = ScriptLocalization.Get("TID_TEXT_FLOOR");
            view.congratsObject.gameObject.SetActive(false);
            view.bluePrintViewObject.SetActive(true);
            view.bluePrintView.lbTotalBluePrint.text = "x" + playerData.Detail.toolbox.ToString();
            view.bluePrintView.lbTotalUniquePart.text = "x" + playerData.Detail.uniqueToolBox.ToString();

            if (playerData.Detail.toolbox > 0)
            {
                view.bluePrintView.btnUseNormalPart.transform.DoFadeIncludeChildren(1, 0.5f);
            }
            else
            {
                view.bluePrintView.btnUseNormalPart.transform.DoFadeIncludeChildren(0.5f, 0.5f);
            }

            if (playerData.Detail.uniqueToolBox > 0)
            {
                view.bluePrintView.btnUseUniquePart.transform.DoFadeIncludeChildren(1, 0.5f);
            }
            else
            {
                view.bluePrintView.btnUseUniquePart.transform.DoFadeIncludeChildren(0.5f, 0.5f);
            }
            OnChangeRoom(RoomIndex + 1);
            PopupController.OpenWithAnimate(transform);
        }

        /// <summary>
        /// Moves the strip to the room's index (ID - 1) almost instantly, then opens the popup. The
        /// panel is refreshed only if the index changes.
        /// </summary>
        public void ViewBluePrintWithRoomID(int roomID)
        {
            ForceViewBluePrintAtRoom(roomID - 1, 0.003f);
            popupController.Open(this);
        }

        /// <summary>
        /// Closes with animation, first dispatching zero-amount gas and diamond changes when
        /// isDuplicate is set.
        /// </summary>
        public void Close()
        {
            if (isDuplicate)
            {
                changeGasSignal.Dispatch(0, true);
                changeDiamondSignal.Dispatch(0);
            }
            PopupController.CloseWithAnimate(transform);
        }

        /// <summary>
        /// Toggles the button components rather than their objects, so the buttons stay visible but
        /// stop reacting.
        /// </summary>
        private void setEnableButton(bool check)
        {
            view.bluePrintView.btnUseNormalPart.enabled = check;
            view.bluePrintView.btnBuyAChest.enabled = check;
            view.bluePrintView.btnUseUniquePart.enabled = check;
        }

        public GamePopup Name { get { return GamePopup.BluePrintSystem; } }


        /// <summary>
        /// Fills the localized label's placeholder with a line break, which splits the text over
        /// two lines.
        /// </summary>
        string GetLbUpgradeOrBuildRoomText()
        {
            return String.Format(ScriptLocalization.Get("TID_BT_BLUEPRINT_2"), Environment.NewLine);
        }
    }
}
