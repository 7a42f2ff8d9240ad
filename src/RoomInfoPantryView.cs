/*
 * Labels and floor sprite of one room's info panel; the room info popup swaps two of these when
 * swiping.
 */
using VellaDor.Zombie.Common;
using TMPro;
using UnityEngine;

public class RoomInfoPantryView : strange.extensions.mediation.impl.View
{
    public TextMeshPro lbRoomInfo;
    public tk2dTextMesh lbRoomName; 
    public tk2dTextMesh lbSpeedBonus;
    public tk2dTextMesh lbDameBonus;
    public tk2dTextMesh lbFireRateBonus;
    public tk2dSprite roomBackGround;    
}
