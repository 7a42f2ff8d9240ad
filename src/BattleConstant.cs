/*
 * Shared battle tuning values. The static fields, unlike the consts, can be reassigned at runtime,
 * as BattleController does with CRITICAL_DAMAGE_FACTOR from the global config.
 */
using UnityEngine;

public static class BattleConstant
{
    public const string BATTLE_CAMERA_TAG = "BattleCamera";
    public const string BATTLE_ROOT_TAG = "BattleRoot";

    public static int DEFAUTL_BATTLE_HEALTH = 10;
    
    public const float ATTACK_RANGE_OFFSET = 20f;
    public const float ZOMBIE_GENERATION_TIME = 2f;

    public static float CRITICAL_DAMAGE_FACTOR = 1.5f;
    public static Vector3 FIRE_POSITION_OFFSET = new Vector3(4.6f , -0.8f , 0);
    public const char A = 'A';

    public const int MAX_ACTIVE_SKILL = 4;
}
