/*
 * References for the room info popup. pantry is the panel on screen; the mediator swaps it with
 * nextPantry, which it sets from a clone.
 */
using UnityEngine;
using VellaDor.Zombie.Common;
using TMPro;

namespace VellaDor.Zombie.UI
{
    public class RoomInforView : strange.extensions.mediation.impl.View
    {
        public RoomInfoPantryView pantry;
        public RoomInfoPantryView nextPantry;
        public GameObject itemTemplate;
        public GameObject content;
        public tk2dUIItem btnBack;
        public TextMeshPro lbAchievementHeader;
        public tk2dUIScrollableArea scrollableArea;    
    }
}
