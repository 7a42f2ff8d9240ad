/*
 * Name prompt view: Apear shows it with empty input and fades the background and its children to
 * 0.7 over 0.33; DisApear fades them to 0 and deactivates the object once that fade completes.
 */
using UnityEngine;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;
using VellaDor.Utils;
using DG.Tweening;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
    public class PlayerNameRequestView : View
    {
        public void Apear()
        {
            gameObject.SetActive(true);
            // Both the label and the input's Text are cleared, so the previous entry does not show
            // again.
            textInput.inputLabel.text = string.Empty;
            textInput.Text = string.Empty;
            this.backGround.transform.DoFadeIncludeChildren(0.7f, 0.33f);
        }

        public void DisApear()
        {
            backGround.transform.DoFadeIncludeChildren(0f, 0.33f).OnComplete(() =>
            {
                this.gameObject.SetActive(false);
            });
        }

        public tk2dUIItem btnOk;

        public tk2dUITextInput textInput;

        public tk2dBaseSprite backGround;

        public GameObject note;
    }
}
