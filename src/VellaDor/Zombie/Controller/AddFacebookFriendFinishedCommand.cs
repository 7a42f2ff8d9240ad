/*
 * Merges the friend IDs just added into the player's saved list, skips any already there, and
 * counts each new one as invited. The first time the bonus is not yet active, it starts the
 * friends' countdown and raises FirstTimeAddFriendSuccess. Every non-empty call then recalculates
 * all room revenue and raises AddFriendFinished.
 */
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Utils;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Adds the invited friends to the player's list. The first friends start the friends' bonus
	/// for FacebookFriendsCountDownDays days.
	/// </summary>
	public class AddFacebookFriendFinishedCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewModels { get; set; }

		[Inject]
		public List<string> friends { get; set; }

		public override void Execute ()
		{
			// An empty or missing list changes nothing and dispatches no event.
			if (friends == null || friends.Count == 0) {
				return;
			}
			// The code works on a copy of the saved array. Each new ID joins the copy at once, so
			// a repeat within friends is also skipped.
			var friendIDs = new List<string> (playerData.Detail.friendIDs);
			foreach (var id in friends) {
				if (!friendIDs.Contains (id)) {
					friendIDs.Add (id);
					playerData.OtherInfo.TotalInvitedFriends++;
				}
			}
			playerData.Detail.friendIDs = friendIDs.ToArray ();
			playerData.Detail.totalFriends = friendIDs.Count;

			if (!playerData.Bonus.IsFacebookFriendsActivated) {
				playerData.Bonus.IsFacebookFriendsActivated = true;
				// Days become seconds at 86400 a day, so 7 days would give 604800.
				playerData.Bonus.FacebookTimeRemain = (long)(ZombieGameConstant.FacebookFriendsCountDownDays * 86400);
				playerData.Detail.firstTimeFacebookFriendsActivated = AlleyDateTime.NowTicks ();
				dispatcher.Dispatch (GameEvent.FirstTimeAddFriendSuccess);
			}
			ZombieMath.ReCalculatedAllRoomRevenue (roomViewModels, playerData);
			dispatcher.Dispatch (GameEvent.AddFriendFinished);
		}
	}
}
