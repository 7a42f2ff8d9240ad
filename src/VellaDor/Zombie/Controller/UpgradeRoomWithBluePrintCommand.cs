/*
 * Spends a room's blueprints on a double-profit upgrade. It adds one upgrade count, clears the
 * stored blueprints and their small view, then recalculates the room's revenue.
 */
using strange.extensions.command.impl;
using VellaDor.Zombie.UI;
using UnityEngine;

namespace VellaDor.Zombie.Controller
{	
	public class UpgradeRoomWithBluePrintCommand : Command
	{
		[Inject]
		public IRoomData roomData { set;get;}
	
		[Inject]
		public RoomMediator roomMediator { set;get;}
		
		[Inject]
		public IPlayerData playerData { set;get;}

		public override void Execute ()
		{

			// The count is raised before the revenue recalculation at the end, so the new revenue
			// includes it.
			roomData.DoubleProfitUpgradeTime +=1;
			roomData.BluePrint.Data.Clear();

			roomMediator.view.ResetSmallBluePrint();

			ZombieMath.ReCalculatedRoomRevenue (roomData, playerData);
		}
	}
}
