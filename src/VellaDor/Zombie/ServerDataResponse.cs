/*
 * Holds a PlayerDataResponse. When constructed through injection, it registers itself in the
 * ServiceLocator only if none is set yet, so the first instance wins.
 */
using VellaDor.Utils;
using VellaDor.Zombie.Service.Server;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace VellaDor.Zombie
{
	public class ServerDataResponse
	{
		public ServerDataResponse () { }
		public PlayerDataResponse playerDataResponse { get; set; }
		[PostConstruct]
		public void Init(){
			if (!ServiceLocator.IsSet<ServerDataResponse> ()) {
				ServiceLocator.Set<ServerDataResponse> (this);
			}
		}
	}
}
