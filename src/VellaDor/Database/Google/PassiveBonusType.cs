namespace VellaDor.Database.Google
{
	/// <summary>
	/// What a passive ability improves; the names joined by N improve two things.
	/// </summary>
	public enum PassiveBonusType
	{
		ZombieSpeed = 0,
		AttackSpeed,
		AttackSpeedNZombieSpeed,
		Damage,
		DamageNAttackSpeed,
		DamageNZombieSpeed,
		PernaltyZombie,
		ZombieHP
	}
}
