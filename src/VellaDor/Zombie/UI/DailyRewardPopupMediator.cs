/*
 * Runs the daily reward popup. It lays out 24 day cells and, once per day after the player has won
 * at least one battle, opens itself to animate and grant the next reward. OnRegister hides the
 * object and waits for LoadDataSuccess, after which Init runs a second later to build the grid.
 * FirstWinBattle and the end of Init both call CheckIfCanGetReward, which starts the Wait
 * coroutine. Progress lives in the player data's currentDailyReward and lastTimeGetDailyReward,
 * which Init and Wait read and the item view updates.
 */
using System.Collections;
using System.Collections.Generic;
using VellaDor.Database.Google;
using VellaDor.Utils;
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
    public class DailyRewardPopupMediator : strange.extensions.mediation.impl.EventMediator, IPopupView
    {
        [Inject] public DailyRewardPopupView view { get; set; }
        [Inject] public IPopupController popupController { get; set; }
        [Inject] public IGlobalGameState gameState { get; set; }
        [Inject] public IPlayerData playerData { get; set; }
        [Inject] public IRoutineRunner routine { get; set; }

        /// <summary>
        /// Filled by LoadData; Init indexes it by cell, so it needs at least QUANTITY_OF_ITEM rows.
        /// </summary>
        private DailyRewardsRawData[] data;
        Vector2 START_POSITION = new Vector2(-4.8f, 20.9f);
        /// <summary>
        /// VSPACE is the x step between columns and HSPACE the y step between rows.
        /// </summary>
        const float VSPACE = 12.25f;
        const float HSPACE = 7.6f;
        /// <summary>
        /// 24 cells, laid out 4 per row in 6 rows.
        /// </summary>
        const int QUANTITY_OF_ITEM = 24;

        /// <summary>
        /// Cell objects in index order, so a claim index maps directly to its cell.
        /// </summary>
        List<GameObject> itemList = new System.Collections.Generic.List<GameObject>();

        public override void OnRegister()
        {
            // Registers under its popup name so the controller can open it; the object starts
            // inactive until Open.
            popupController.PopupDict.Add(GamePopup.DailyReward, this);
            base.gameObject.SetActive(false);
            dispatcher.AddListener(GameEvent.LoadDataSuccess, () =>
            {
                // Init is invoked by its name string after 1 s, so renaming the method breaks this
                // call.
                Invoke("Init", 1f);
            });
            view.btnClose.gameObject.SetActive(false);

            // Lets the first won battle start a claim that was held back by the battle
            // requirement.
            dispatcher.AddListener(GameEvent.FirstWinBattle, CheckIfCanGetReward);
        }
             
        void LoadData()
        {
            // Loaded by the type's full name, so the asset must sit under that resource path.
            data = Resources.Load<DailyRewards>(typeof(DailyRewards).FullName).dataArray;
        }

        void Init()
        {
            LoadData();

            GameObject item = Resources.Load<GameObject>(ResourceConfig.DailyRewardItem);

            // Reset progress when a new month has started
            var date = AlleyDateTime.NowTime();
            if (date.Month != System.DateTime.FromFileTime(playerData.Detail.lastTimeGetDailyReward).Month)
            {
                playerData.Detail.currentDailyReward = 0;
            }

            // Number of reward days remaining this month
            var yearNow = AlleyDateTime.NowTime().Year;
            var monthNow = AlleyDateTime.NowTime().Month;
            int daysInMonth = System.DateTime.DaysInMonth(yearNow, monthNow);
            var days = daysInMonth - AlleyDateTime.NowTime().Day + 1;
       
            //CURRENT DAILY REWARD
            int currentDailyReward = playerData.Detail.currentDailyReward;
            // Compares whole-day counts of the stored and current ticks. If the reward was taken
            // today, the local index steps back one so today's claimed cell counts as current.
            // Example: stored 4 becomes 3.
            if (System.TimeSpan.FromTicks(playerData.Detail.lastTimeGetDailyReward).Days != System.TimeSpan.FromTicks(AlleyDateTime.NowTicks()).Days) 
            {
                // do nothing                
            } else 
            {
                currentDailyReward--;
            }

                for (int i = 0; i < QUANTITY_OF_ITEM; i++)
            {
                var itemObject = Instantiate(item);
                // Columns 2 and 3 (i % 4 of 2 or 3) have their fade overlay and time badge shifted
                // left by 0.64361.
                if(i%4>1)
                {
                    itemObject.GetComponent<DailyRewardItemView>().impossibleFade.transform.localPosition -= new Vector3(0.64361f,0,0);
                    itemObject.GetComponent<DailyRewardItemView>().lbTimeRemain.transform.parent.localPosition -= new Vector3(0.64361f, 0, 0);
                }
                itemObject.transform.parent = this.view.content.transform;
                // Example: i = 6 is column 2, row 1, placed at (-4.8 + 24.5, 20.9 - 7.6) = (19.7,
                // 13.3).
                itemObject.transform.localPosition = START_POSITION + new Vector2(i % 4 * VSPACE, -i / 4 * HSPACE);
                // Cells before the index are marked claimed; the second argument counts days from
                // the current cell.
                itemObject.GetComponent<DailyRewardItemView>().Init(data[i], i - currentDailyReward, i < currentDailyReward);
                // Cells further ahead than the days left this month keep the fade. Example: on the
                // 29th of a 30-day month days is 2, so with index 10 cells 10 and 11 lose it but
                // cell 12 keeps it.
                if ((i - currentDailyReward) < days)
                {
                    itemObject.GetComponent<DailyRewardItemView>().impossibleFade.SetActive(false);
                }
                // Must follow the fade decision above, since SetActiveSomething reads
                // impossibleFade.
                itemObject.GetComponent<DailyRewardItemView>().SetActiveSomething();
                itemList.Add(itemObject);
            }

            if (System.TimeSpan.FromTicks(playerData.Detail.lastTimeGetDailyReward).Days != System.TimeSpan.FromTicks(AlleyDateTime.NowTicks()).Days) 
            {
                // do nothing.. waiting for wining battle
            }
            else 
            {
                // Already claimed today: the flag stops OnClosePopup from granting again, and the
                // current cell is shown as claimed.
                DailyRewardItemView.gotReward = true;
                itemList[currentDailyReward].GetComponent<DailyRewardItemView>().checkIcon.SetActive(true);
                itemList[currentDailyReward].GetComponent<DailyRewardItemView>().icon.gameObject.transform.DoFadeIncludeChildren(0.5f, 0, 0);
            }

            // Runs at the end of every Init, so a claim can start right after loading when its
            // conditions already hold.
            CheckIfCanGetReward();
        }

        /// <summary>
        /// Grant sequence: waits until no popup is open and the state is Normal, then opens this
        /// popup. After 0.5 s it starts the claim animation on the current cell, unless the popup
        /// was closed meanwhile.
        /// </summary>
        IEnumerator Wait()
        {
            var date = AlleyDateTime.NowTime();
            if (date.Month != System.DateTime.FromFileTime(playerData.Detail.lastTimeGetDailyReward).Month)
            {
                playerData.Detail.currentDailyReward = 0;
            }

            // Captured before the waits; GetReward later increments the stored value, so this copy
            // keeps pointing at the cell being claimed.
            int currentReward = playerData.Detail.currentDailyReward;

            yield return new WaitForSeconds(1);

            // Wait while another popup or state is blocking
            while (ServiceLocator.Get<PopupController>().currentPopup != null || gameState.currentState != GameState.Normal)
            {
                yield return null;
            }

            if (!gameObject.transform.gameObject.activeSelf)
            {
                yield return new WaitForSeconds(1);
            }

            popupController.Open(this);

            // With all 24 rewards claimed, the popup only shows its close button and grants
            // nothing.
            if (currentReward > QUANTITY_OF_ITEM - 1)
            {
                view.btnClose.gameObject.SetActive(true);
                yield break;
            }

            // Cleared before the 0.5 s wait; a close during the wait lets OnClosePopup grant and
            // set the flag again, which the check below sees.
            DailyRewardItemView.gotReward = false;

            yield return new WaitForSeconds(0.5f);

            // Closed meanwhile: OnClosePopup has granted the reward already.
            if (DailyRewardItemView.gotReward)
            {
                yield break;
            }

            itemList[currentReward].GetComponent<DailyRewardItemView>().TodayReward();

            if (itemList[currentReward].GetComponent<DailyRewardItemView>().data.REWARDTYPE == DailyRewardType.Diamond)
            {
                // Diamond rewards also play the view's diamond effect, starting from the cell
                // icon's world position.
                view.GetDiamond(itemList[currentReward].GetComponent<DailyRewardItemView>().icon.transform.position);
            }

            view.btnClose.gameObject.SetActive(true);
        }

        /// <summary>
        /// Refreshes the label once per second until the end of the current day.
        /// </summary>
        IEnumerator TimeLeft(int dayLeft, TMPro.TextMeshPro LbTimeLeft)
        {
            var timeSpan = GetTimeSpan();
            SetTimeLeft(timeSpan, dayLeft, LbTimeLeft);

            while (timeSpan.TotalSeconds > 0)
            {
                yield return new WaitForSeconds(1);
                timeSpan = GetTimeSpan();
                SetTimeLeft(timeSpan, dayLeft, LbTimeLeft);
            }
        }

        System.TimeSpan GetTimeSpan()
        {
            // Seconds left until midnight are 86400 minus the seconds elapsed today. Example: at
            // 18:30:00, 66600 have elapsed, leaving 19800, shown as 05H 30M 00S.
            double totalSecondPerDay = 24 * 60 * 60;
            double remainTimeOfDay = totalSecondPerDay - AlleyDateTime.NowTime().TimeOfDay.TotalSeconds;
            return System.TimeSpan.FromSeconds(remainTimeOfDay);

        }

        void SetTimeLeft(System.TimeSpan time, int dayLeft, TMPro.TextMeshPro lbTimeLeft)
        {
            // The day part is built in English ("1 day", "2 days") and inserted into the localized
            // template; hours, minutes and seconds are zero-padded to two digits.
            lbTimeLeft.text = string.Format(ScriptLocalization.Get("TID_POPUP_DAILY_REWARD_DAY_LEFT"), dayLeft +
                                       "day" + (dayLeft > 1 ? "s" : string.Empty) + " & " +
                                       time.Hours.ToString("00") + "H " +
                                       time.Minutes.ToString("00") + "M " +
                                       time.Seconds.ToString("00") + "S"
                                       );
        }

        void CheckIfCanGetReward()
        {
            // Both conditions must hold: today is not yet claimed (by whole-day tick count) and at
            // least one battle has been won.
            if (System.TimeSpan.FromTicks(playerData.Detail.lastTimeGetDailyReward).Days != System.TimeSpan.FromTicks(AlleyDateTime.NowTicks()).Days 
                && playerData.Detail.totalOfWinningBattle >= 1) 
            {
                var coroutine = Wait();
                // Started through the injected routine runner rather than this object, which may
                // still be inactive at this point.
                routine.StartCoroutine(coroutine);
            }
        }

        public void Close()
        {
            PopupController.CloseWithAnimate(transform);

            // After the last reward the index equals 24 and has no cell, hence the bound. After a
            // grant the index already points at the next cell, whose OnClosePopup returns at once
            // because gotReward is set.
            if (playerData.Detail.currentDailyReward < itemList.Count)
            {
                itemList[playerData.Detail.currentDailyReward].GetComponent<DailyRewardItemView>().OnClosePopup();
            }
        }

        public void Open()
        {
            gameObject.SetActive(true);
            PopupController.OpenWithAnimate(transform);
            view.btnClose.gameObject.SetActive(true);

            // Number of reward days remaining this month
            int yearNow = AlleyDateTime.NowTime().Year;
            int monthNow = AlleyDateTime.NowTime().Month;
            int daysInMonth = System.DateTime.DaysInMonth(yearNow, AlleyDateTime.NowTime().Month);
            int days = daysInMonth - AlleyDateTime.NowTime().Day + 1;
            // The countdown shows the full days after today plus the time left today. Example: the
            // 29th of a 30-day month gives days 2, so it reads 1 day plus the remaining hours.
            StartCoroutine(TimeLeft(days - 1, view.lbTimeLeft));
        }

        public GamePopup Name
        {
            get { return GamePopup.DailyReward; }
        }

    }
}
