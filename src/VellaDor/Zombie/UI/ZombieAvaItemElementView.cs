/*
 * Shows one zombie avatar in the battle-ready grid: the zombie's icon, its count and a frame that
 * marks bosses. BattleReadyPopupMediator pools these objects and calls Init every time one is
 * reused.
 */
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
    public class ZombieAvaItemElementView : View
    {
        public tk2dSprite ava;
        public tk2dTextMesh quantity;
        public tk2dSprite frame;
        /// <summary>
        /// Maps each zombie code to its sprite name; being static, all instances share one table.
        /// SKATER and SKATER_2 use the same icon.
        /// </summary>
        public static Dictionary<Battle.ZombieCodeName, string> iconImageDic = new Dictionary<Battle.ZombieCodeName, string>()
{
            {Battle.ZombieCodeName.TYPE_1,"Zicon_Type1"},
            {Battle.ZombieCodeName.TYPE_2,"Zicon_Type2"},
            {Battle.ZombieCodeName.TYPE_3,"Zicon_Type3"},
            {Battle.ZombieCodeName.SKATER,"Zicon_Skater"},
            {Battle.ZombieCodeName.FOOTBALLER,"Zicon_Football"},
            {Battle.ZombieCodeName.TRANS,"Zicon_Trans"},
            {Battle.ZombieCodeName.BIKER,"Zicon_Biker"},
            {Battle.ZombieCodeName.TANK,"Zicon_Tank"},
            {Battle.ZombieCodeName.BLOB,"ZIcon_Blob"},
            {Battle.ZombieCodeName.KONG,"Zicon_Kong"},
            {Battle.ZombieCodeName.MECH,"Zicon_Mech"},
            {Battle.ZombieCodeName.SKATER_2,"Zicon_Skater"},
            {Battle.ZombieCodeName.FLY,"Zicon_Fly"},
            {Battle.ZombieCodeName.PILOT,"Zicon_Pilot"},
            {Battle.ZombieCodeName.ALIEN,"Zicon_Alien"},
            {Battle.ZombieCodeName.GODZILLA,"Zicon_Godzilla"},

        };
        /// <summary>
        /// A zombie type missing from the table makes the dictionary lookup throw
        /// KeyNotFoundException.
        /// </summary>
        public void Init(ZombieAvaElementData data)
        {
            quantity.text = data.quantity.ToString();
            ava.SetSprite(iconImageDic[data.zombieType]);
            // Bosses get the purple frame and the rest the metal one; these three assignments
            // fully reset a reused avatar.
            frame.SetSprite(!data.isBoss? "metalFrame": "item_frame_purple");
        }
    }

}
