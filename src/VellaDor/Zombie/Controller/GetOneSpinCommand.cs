/*
 * Command with an empty Execute; running it changes no state and dispatches nothing.
 */
using strange.extensions.command.impl;
using VellaDor.UI.Controller;
using VellaDor;

namespace VellaDor.Zombie.Controller
{
	public class GetOneSpinCommand :Command
	{
		public GetOneSpinCommand ()
		{
		}

		public override void Execute ()
		{
			
		}
	}
}
