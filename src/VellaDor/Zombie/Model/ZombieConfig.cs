/*
 * Plain data holders for zombie spawning: per-zombie data with its rewards, and global timings
 * with the zombie list. Every constructor is empty, so both list properties start null and must be
 * assigned before use.
 */
using System;
using System.Collections.Generic;

namespace VellaDor.Zombie.Model
{
	public class Reward
	{
		public Reward ()
		{
		}

		public RewardType RewardType {
			get;
			set;
		}

		/// <summary>
		/// Stored as given; nothing here clamps it to any range.
		/// </summary>
		public float DropRate {
			get;
			set;
		}

		public int RewardBonus {
			get;
			set;
		}
	}

	public class ZombieData
	{
		public ZombieData ()
		{
		}

		public string Name {
			get;
			set;
		}

		public ZombieType Type {
			get;
			set;
		}

		public float Speed {
			get;
			set;
		}

		public string Visual {
			get;
			set;
		}

		public int TapToKill {
			get;
			set;
		}

		public float AppearRate {
			get;
			set;
		}

		public List<Reward> Reward {
			get;
			set;
		}
	}

	public class ZombieConfig
	{
		public ZombieConfig ()
		{
		}

		public int WalkerTimeOnScreen {
			get;
			set;
		}

		public int WalkerTimeAppearMin {
			get;
			set;
		}

		public int WalkerTimeAppearMax {
			get;
			set;
		}

		public int TotalWalkerOnScreen {
			get;
			set;
		}

		public int FlyingZombieTimeOnScreen {
			get;
			set;
		}

		public int FlyingZombieTimeAppear {
			get;
			set;
		}

		public List<ZombieData> Zombie {
			get;
			set;
		}
	}
}
