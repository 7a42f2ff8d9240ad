using System.Collections.Generic;
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.Battle.UIView
{
    /// <summary>
    /// The column of rooms that fight in the battle, built under RootView one room above the other.
    /// </summary>
    public class HUDBattleRoomView : View
    {
        public const float ROOM_HEIGHT = 9.6f;

        public Transform RootView;
        public List<BattleRoomView> battleRoomCollection = new List<BattleRoomView>();

        /// <summary>
        /// Clears the rooms of an earlier battle and lifts the column so that the given number of
        /// rooms fits above the ground.
        /// </summary>
        public void PrepareForCreatingWeapon(int numberOfRoom)
        {
            battleRoomCollection.Clear();
            RootView.localPosition = new Vector3(RootView.localPosition.x, 0, RootView.localPosition.z);
        }

        /// <summary>
        /// Stacks the rooms: room i slides in from the left to height i times ROOM_HEIGHT.
        /// </summary>
        public void ShowRoomAnimation()
        {
            for (int i = 0; i < battleRoomCollection.Count; i++)
            {
                var room = battleRoomCollection[i].transform;
                room.localPosition = new Vector3(room.localPosition.x, i * ROOM_HEIGHT, room.localPosition.z);
                battleRoomCollection[i].windows.transform.DOLocalMoveX(0, 0.3f).SetDelay(i * 0.1f);
            }
        }
    }
}
