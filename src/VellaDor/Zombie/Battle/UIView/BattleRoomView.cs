using UnityEngine;

namespace VellaDor.Zombie.Battle.UIView
{
    /// <summary>
    /// One room of the battle HUD, carried by a weapon prefab. windows holds the window styles, one
    /// child each; ChangeWindow shows style n (1 is the first) and hides the others.
    /// </summary>
    public class BattleRoomView : MonoBehaviour
    {
        public GameObject windows;

        public int currentWindow;

        public void ChangeWindow(int n)
        {
            currentWindow = n;
            for (int i = 0; i < windows.transform.childCount; i++)
                windows.transform.GetChild(i).gameObject.SetActive(i == n - 1);
        }
    }
}
