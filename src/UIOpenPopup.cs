/*
 * Opens the configured popup when the attached tk2d UI item is clicked, but only while no popup is
 * showing and the tutorial is done.
 */
using VellaDor.Zombie;
using VellaDor.Zombie.UI;
using VellaDor.Utils;
using UnityEngine;

public class UIOpenPopup : MonoBehaviour
{
    tk2dUIItem btn;

    public GamePopup gamePopup;
    public bool closeCurrentPopup = true;

    public void Start()
    {
        // Clicks are handled only after Start has run; the object needs a tk2dUIItem component.
        btn = this.GetComponent<tk2dUIItem>();
        btn.OnClick += Btn_OnClick;
    }

    void Btn_OnClick()
    {
        if (ServiceLocator.Get<PopupController>().currentPopup != null)
            return;

        if (closeCurrentPopup)
            ServiceLocator.Get<PopupController>().CloseCurrentPopup(true);

        if (ServiceLocator.Get<TutorialController>().IsDone)
        {
            ServiceLocator.Get<PopupController>().Open(gamePopup);
            ServiceLocator.Get<ButtonController>().OpenAllButton(false);
        }
    }
}
