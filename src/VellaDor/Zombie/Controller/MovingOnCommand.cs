/*
 * A strange command with an empty Execute, so running it has no effect.
 */
using strange.extensions.command.impl;

namespace VellaDor.Zombie.Controller {
    public class MovingOnCommand : Command{
        public MovingOnCommand() {
        }
        public override void Execute() {
        }
    }
}
