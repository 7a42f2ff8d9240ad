/*
 * Holds a nested list of float drop rates and has no behaviour.
 */
using System.Collections.Generic;

namespace VellaDor.Zombie.Model.BluePrint
{
	public class BluePrintDropRate
	{
		public  List<List<float>> dropRate;
		public BluePrintDropRate ()
		{
		}
	}
}
