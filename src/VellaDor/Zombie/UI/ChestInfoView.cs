/*
 * Shows a chest's contents as a two-stage animated panel. Opening fades in the blurred background
 * and chest icon, then slides the content rows to x 0; closing slides the rows out, then fades the
 * background. The running flag blocks new Apear calls while a stage is animating, and openOther
 * makes the end of a close reopen the panel for the chest type passed in. Init puts everything
 * back in the hidden state and runs on registration and whenever the object is disabled.
 */
using UnityEngine;
using Zenject;
using Utils;
using strange.extensions.mediation.impl;
using VellaDor.Utils;
using VellaDor.Big;
using TMPro;
using DG.Tweening;
using VellaDor.Zombie.Battle;
using VellaDor.Database.Google;

namespace VellaDor.Zombie.UI
{
    public class ChestInfoView : View
    {
        public GameObject totalCard;
        public GameObject containAtLeast;
        public GameObject totalBluePrint;
        public GameObject guaranteeReceive;
        public GameObject diamondRecive;
        public tk2dTextMesh lbTotalCard;
        public tk2dTextMesh lbRareCard;
        public tk2dTextMesh lbLegendaryCard;
        public tk2dTextMesh lbBluePrint;
        public tk2dTextMesh lbGuaranteeBluePrint;
        public tk2dSprite blurBG, blurIcon;
        public GameObject btnCommonInfo, btnRareInfo, btnLegendaryInfo;
        public tk2dUIItem btnBG;
        GameObject btnInfo;
        /// <summary>
        /// Set while a background or content tween is in progress; Apear returns immediately while
        /// it is true.
        /// </summary>
        public bool running = false;
        public bool apear = false;
        /// <summary>
        /// Set by callers before Apear(true) when the panel is already open; the close chain then
        /// reopens it for the new chest type.
        /// </summary>
        public bool openOther = false;
        ChestDataRawData data;
        ChestType chestType;


        /// <summary>
        /// A request to open while already open becomes a close that carries the new chest type, so
        /// with openOther set the old panel animates out and the new one animates in.
        /// </summary>
        public void Apear(bool apear, ChestType chestType = ChestType.Common)
        {
            if (running)
                return;
            // The chest data is read on every call, closing included, and InitData uses it before
            // the opening animation starts.
            data = ConfigReader.ReadChestData(chestType);
            this.chestType = chestType;
            if (apear && this.apear) {
                Apear(false, chestType);                
            }
            else if (apear && !this.apear)
            {
                InitData();
                this.apear = true;
                switch (chestType)
                {
                    case ChestType.Common:
                        blurBG.SetSprite("bg_common_blur");
                        blurIcon.SetSprite("chest_common_blur");
                        btnInfo = btnCommonInfo;
                        // Moves the whole panel sideways by chest type: Common to x -15.9, Rare to
                        // 0, Legendary to 15.9.
                        this.transform.localPosition = new Vector2(-15.9f, 0);
                        break;
                    case ChestType.Rare:
                        blurBG.SetSprite("bg_rare_blur");
                        blurIcon.SetSprite("chest_rare_blur");
                        btnInfo = btnRareInfo;
                        this.transform.localPosition = new Vector2(0, 0);
                        break;
                    case ChestType.Legendary:
                        blurBG.SetSprite("bg_legendary_blur");
                        blurIcon.SetSprite("chest_legendary_blur");
                        btnInfo = btnLegendaryInfo;
                        this.transform.localPosition = new Vector2(15.9f, 0);
                        break;
                    default:
                        break;
                }
                ApearBackGround(true, chestType);
            }
            else
            {
                this.apear = false;
                ApearContent(false, chestType);
            }
        }

        /// <summary>
        /// The opening stage fades in and then starts the content slide; the closing stage runs
        /// after the content has slid out and ends by restoring the info button.
        /// </summary>
        private void ApearBackGround(bool apear, ChestType chestType = ChestType.Common)
        {
            running = true;
            // Stops earlier fades and scale tweens so a new stage starts from the current values
            // instead of competing with a half-finished tween.
            blurBG.DOKill();
            blurIcon.DOKill();
            btnInfo.transform.DOKill();
            if (apear)
            {
                // When the background fade completes, the info button shrinks to zero with its
                // collider off, and the content slide starts, which sets running again.
                blurBG.DOFade(1f, 0.33f).OnComplete(() =>
                {
                    running = false;
                    btnInfo.transform.DOScale(0, 0.2f).SetEase(Ease.InBack);
                    btnInfo.GetComponent<BoxCollider>().enabled = false;
                    ApearContent(apear, chestType);
                });
                blurIcon.DOFade(1f, 0.33f);
            }
            else
            {
                blurBG.DOFade(0f, 0.33f);
                // Only the icon fade's completion ends this stage, and because both fades last
                // 0.33 s the background has finished by then.
                blurIcon.DOFade(0f, 0.33f).OnComplete(() =>
                {
                    running = false;
                    btnInfo.transform.DOScale(1f, 0.2f).SetEase(Ease.OutBack);
                    btnInfo.GetComponent<BoxCollider>().enabled = true;
                    // Reopening from inside the close callback happens after running is cleared,
                    // so the nested Apear call is not blocked.
                    if (openOther)
                        Apear(true, chestType);
                });
            }
        }

        /// <summary>
        /// The rows only move along x; the x 0 target and the ±17 exit positions match those set in
        /// Init.
        /// </summary>
        private void ApearContent(bool apear, ChestType chestType = ChestType.Common)
        {
            running = true;
            totalCard.transform.DOKill();
            containAtLeast.transform.DOKill();
            totalBluePrint.transform.DOKill();
            guaranteeReceive.transform.DOKill();
            if (apear)
            {
                totalCard.transform.DOLocalMoveX(0, 0.33f).SetEase(Ease.OutBack);
                containAtLeast.transform.DOLocalMoveX(0, 0.33f).SetEase(Ease.OutBack);
                totalBluePrint.transform.DOLocalMoveX(0, 0.33f).SetEase(Ease.OutBack);
                diamondRecive.transform.DOLocalMoveX(0, 0.33f).SetEase(Ease.OutBack);
                // Only the guarantee row's tween clears running, since all the rows use the same
                // duration.
                guaranteeReceive.transform.DOLocalMoveX(0, 0.33f).SetEase(Ease.OutBack).OnComplete(() =>
                {
                    running = false;
                });
            }
            else
            {
                // Rows leave on alternating sides (-17 or 17) and return to the off-screen
                // positions Init uses.
                totalCard.transform.DOLocalMoveX(-17, 0.33f).SetEase(Ease.InBack);
                containAtLeast.transform.DOLocalMoveX(17, 0.33f).SetEase(Ease.InBack);
                totalBluePrint.transform.DOLocalMoveX(-17, 0.33f).SetEase(Ease.InBack);
                diamondRecive.transform.DOLocalMoveX(17, 0.33f).SetEase(Ease.InBack);
                // The background fade-out starts only after the content has left, which keeps
                // closing in the reverse order of opening.
                guaranteeReceive.transform.DOLocalMoveX(17, 0.33f).SetEase(Ease.InBack).OnComplete(() =>
                {
                    running = false;
                    ApearBackGround(false, chestType);
                });
            }

        }
            
        /// <summary>
        /// Re-enables the last info button's collider, which the opening animation turned off, so
        /// that chest can be tapped again after the panel returns.
        /// </summary>
        void OnDisable()
        {
            if (btnInfo != null)
            {
                btnInfo.GetComponent<BoxCollider>().enabled = true;
            }
            Init();
        }
        /// <summary>
        /// Places every row at its off-screen start position, hides the blurs at once with
        /// zero-length fades, and clears all three flags.
        /// </summary>
        public void Init()
        {
            
            totalCard.transform.localPosition = new Vector2(-17, 7.9f);
            containAtLeast.transform.localPosition = new Vector2(17, 0);
            totalBluePrint.transform.localPosition = new Vector2(-17, -2.3f);
            diamondRecive.transform.localPosition = new Vector2(17, -7);
            guaranteeReceive.transform.localPosition = new Vector2(17, 0);
            blurBG.DOFade(0f, 0);
            blurIcon.DOFade(0f, 0);
            running = false;
            apear = false;
            openOther = false;
        }

        /// <summary>
        /// Fills the labels from the chest data and shows or hides rows for this.chestType; Apear
        /// sets that field before it calls this method.
        /// </summary>
        public void InitData()
        {
            Debug.Log(data.CHESTTYPE);
            // The card range is the total item count minus the blueprint count, minus one more
            // slot for non-Common chests. Example: Totalitem 10, Minblueprint 2, Maxblueprint 4 on
            // a Rare chest gives 10-4-1 = 5 to 10-2-1 = 7, shown "5-7"; the largest blueprint
            // count gives the lower bound.
            lbTotalCard.text = (data.Totalitem - data.Maxblueprint - ((data.CHESTTYPE == ChestType.Common) ? 0 : 1))
                               + "-" + (data.Totalitem - data.Minblueprint - ((data.CHESTTYPE == ChestType.Common) ? 0 : 1)).ToString();
            lbBluePrint.text = data.Minblueprint.ToString() + "-" + data.Maxblueprint.ToString();
            // Rare and legendary counts are shown as a range from the configured value to that
            // value plus one.
            lbLegendaryCard.text = data.Legendarycards.ToString() + "-" + (data.Legendarycards + 1).ToString();
            lbRareCard.text = data.Rarecards.ToString() + "-" + (data.Rarecards + 1).ToString();

            // Sets the defaults first: diamond row hidden, at-least and guarantee rows shown; the
            // branches below then change them per chest type.
            diamondRecive.SetActive(false);
            containAtLeast.SetActive(true);
            guaranteeReceive.SetActive(true);
            if (chestType == ChestType.Common)
            {
                containAtLeast.SetActive(false);
                guaranteeReceive.SetActive(false);
            }
            else if (chestType == ChestType.Rare)
            {
                // Rare chests hide the legendary row's parent and show the diamond row instead of
                // the guarantee row; the Legendary branch turns that parent back on.
                lbLegendaryCard.gameObject.transform.parent.gameObject.SetActive(false);
                guaranteeReceive.SetActive(false);
                diamondRecive.SetActive(true);

            }
            else
            {

                lbLegendaryCard.gameObject.transform.parent.gameObject.SetActive(true);
            }


        }
    }
}
