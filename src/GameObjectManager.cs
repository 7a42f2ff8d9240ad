/*
 * Runs a custom per-frame update for registered TimeScaleIndependentUpdate components. Each one
 * gets a fixed step scaled by the battle speed instead of Unity's frame time. Awake registers the
 * manager in the ServiceLocator, so components can find it and call AddObject from their own
 * Start. Start fetches the time controller, and Update depends on that lookup having worked.
 */
using System.Collections.Generic;
using VellaDor.Utilities;
using VellaDor.Utils;
using VellaDor.Zombie;
using VellaDor.Zombie.Battle;
using UnityEngine;

public class GameObjectManager : MonoBehaviour
{
    public List<TimeScaleIndependentUpdate> ObjectList;

    public IBattleTimeController timeController;
    
    public IBattleGameBridge battleGameBridge;

    public const float DELTA_TIME = 0.02f;

    /// <summary>
    /// Holds the last step handed out, and keeps the unscaled 0.02 until the first Update.
    /// </summary>
    public float deltaTime = DELTA_TIME;
    
    void Awake()
    {
        ServiceLocator.Set(this);
    }
    void Start()
    {
        timeController = ServiceLocator.Get<IBattleTimeController>();
        battleGameBridge = ServiceLocator.Get<IBattleGameBridge>();
    }

    public void OnDestroy()
    {

        ObjectList.Clear();
        
        ServiceLocator.Unset<GameObjectManager>();
    }

    public void AddObject(TimeScaleIndependentUpdate obj)
    {
        ObjectList.Add(obj);
    }

    public void RemoveObject(TimeScaleIndependentUpdate obj)
    {
        ObjectList.Remove(obj);
    }

    void Update()
    {

        // With BattleSpeed 2, every object gets 0.04 this frame, however long the frame really
        // took.
        deltaTime = DELTA_TIME * timeController.BattleSpeed;

        for (int i = 0; i < ObjectList.Count;  i++)
        {
            // Inactive objects stay in the list and are only skipped, so they resume when
            // reactivated.
            if (ObjectList[i].gameObject.activeSelf)
            {
                ObjectList[i].OnUpdate(deltaTime);
            }
        }
    }
}
