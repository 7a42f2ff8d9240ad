/*
 * Defines IAPData, a serializable record holding a store product's id, display price, icon sprite
 * name and localization key, which IAPItem displays and purchases.
 */
using UnityEngine;
using VellaDor.Service;
using Zenject;
using Pathfinding.Serialization.JsonFx;
using VellaDor.Utils;
using VellaDor.ResourceManagement;

namespace VellaDor.Zombie
{
    [System.Serializable]
    public class IAPData
    {
        public string productID;
        public string price;
        public string icon;
        public string description;

    }
}

namespace VellaDor.Zombie.UI
{
    public class GenrateIAPContent : MonoBehaviour
    {
        void Start()
        {
           
        }
    }
}
