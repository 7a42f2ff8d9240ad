/*
 * Names a list of shop items; it adds no members.
 */
using System.Collections.Generic;

namespace VellaDor.Zombie.Model
{
	public class ListItemData : List<ItemData>
	{
	}
}
