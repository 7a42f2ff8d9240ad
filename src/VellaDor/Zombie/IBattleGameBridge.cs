/*
 * Surface between battle and game: a BigDouble gas total, calls to start, end and retry a battle
 * and reset the camera, and flags for fighting and battle sound.
 */
using VellaDor.Big;

namespace VellaDor.Zombie
{
    public interface IBattleGameBridge
    {
        BigDouble TotalGas { get; set; }

        void BattleStart();
        /// <summary>
        /// Each call site compiles in the defaults, so a caller that omits both arguments passes
        /// true and false.
        /// </summary>
        void BattleEnd(bool openAllButton = true, bool playBattle = false);
        void ReTryBattle();
        void ResetCamera();

        bool IsFighting { get; set; }
        bool IsBattleSound { get; set; }
    }
}
