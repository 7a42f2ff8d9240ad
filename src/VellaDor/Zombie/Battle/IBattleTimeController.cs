namespace VellaDor.Zombie.Battle
{
    public interface IBattleTimeController
    {
        /// <summary>
        /// Read-only, so only the implementer decides when battle time stops.
        /// </summary>
        bool IsStopped { get; }
		//Speed changed would trigger an event
		float BattleSpeed { get; set; }
        event BattleTimeController.BattleSpeedChanged OnBattleSpeedChanged;
    }
}
