/*
 * A strange command whose Execute does nothing. It receives a social service injected under the
 * GooglePlay key and a server data response, and reads neither.
 */
using VellaDor.Zombie.Common;
using VellaDor.Zombie.ManagerView;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.Service;
using strange.extensions.command.impl;
using VellaDor.Utils;
using strange.extensions.dispatcher.api;
using UnityEngine;
using strange.extensions.context.api;


namespace VellaDor.Zombie.Controller {
    public class LoadingCommand : Command{
        
        [Inject(SocialServiceProvider.GooglePlay)]
        public ISocialService social { get; set; }

        [Inject]
        public ServerDataResponse serverDataResponse { get; set; }

        public LoadingCommand() {
            
        }

        /// <summary>
        /// Empty body, so running this command leaves all game state unchanged.
        /// </summary>
        public override void Execute() {
            
        }
    }
}
