/*
 * A command that only logs a "Not Enough gas" message through the project's debugger delegate. It
 * changes no state.
 */
using VellaDor.Zombie.Model;
using strange.extensions.command.impl;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.ManagerView;
using VellaDor.Big;
using VellaDor.Utils;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.context.api;
using VellaDor.Utils.Debugger;

namespace VellaDor.Zombie.Controller {
    public class NotEnoughGasCommand : Command{
        public NotEnoughGasCommand() {
        }

        public override void Execute() {
            Debugger.Log.Invoke("Not Enough gas");
        }
    }
}
