/*
 * Checks the player name typed into the name-request view. OK accepts names of 5 to 15 characters,
 * stores the name in player data and on the player info popup label, and hides the view; any other
 * length plays a warning animation instead. On registration the mediator puts itself in the
 * service locator, hooks the OK button, fades the background to 0 and deactivates its object.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using DG.Tweening;
using VellaDor.Utils;

namespace VellaDor.Zombie.UI
{
    public class PlayerNameRequestMediator : EventMediator
    {
        [Inject]
        public PlayerNameRequestView view { get; set; }

        [Inject]
        public IPlayerData playerData { get; set; }

        [Inject]
        public IPopupController popupController { get; set; }

        public override void OnRegister()
        {
            ServiceLocator.Set<PlayerNameRequestMediator>(this);
            view.btnOk.OnClick += OnButtonOKClick;
            view.backGround.transform.DoFadeIncludeChildren(0f, 0.1f);
            this.gameObject.SetActive(false);
        }

        public void OnButtonOKClick()
        {
            // Both bounds are inclusive: "Bob" (3 characters) is rejected, a 15-character name is
            // accepted and a 16-character name is rejected.
            if (this.NameIsInMinimumForm() && this.NameIsInMaximumForm())
            {
                this.playerData.Detail.playerName = this.view.textInput.inputLabel.text;
                ServiceLocator.Get<PlayerInfoPopupMediator>().view.stats.lbName.text =
                    this.playerData.Detail.playerName;
                view.DisApear();
            } else
            {
                this.ShowNotification();
            }
        }

        public bool NameIsInMinimumForm()
        {
            return view.textInput.inputLabel.text.Length >= 5;
        }

        public bool NameIsInMaximumForm()
        {
            return this.view.textInput.inputLabel.text.Length <= 15;
        }

        public void ShowNotification()
        {
            this.view.note.GetComponent<tk2dTextMesh>().text = "Player name must be from 5 characters\nand do not exceed 15 characters";
            this.view.note.transform.position = new Vector2(0f, 10f);
            this.view.note.SetActive(true);
            // Kills running tweens on the note so that a repeated click restarts the animation
            // from full scale.
            DOTween.Kill(this.view.note.transform);
            this.view.note.transform.localScale = Vector3.one;
            this.view.note.transform.DOScale(Vector3.one * 0.5f, 3).SetEase(Ease.InBack).OnComplete(() =>
            {
                this.view.note.SetActive(false);
            });
            // Starts after the 3-second delay, at the moment the scale tween ends and hides the
            // note.
            this.view.note.transform.DOLocalMoveY(12, 1, false).SetDelay(3);
        }
    }
}
