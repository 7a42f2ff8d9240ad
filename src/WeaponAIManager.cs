using System;
using VellaDor.Utilities;
using VellaDor.Utils;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Model;
using Company.ProjectName;
using DG.Tweening;
using P31.Utils;
using UnityEngine;
using EasyMotion2D.Pathfinding;
using UnityEngine.UI;
using File = System.IO.File;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

/// <summary>
/// Start and Update are empty, so this component has no runtime effect despite its many imports.
/// </summary>
public class WeaponAIManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
