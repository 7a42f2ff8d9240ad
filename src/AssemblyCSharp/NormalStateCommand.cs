/*
 * Empty placeholder class: it has only a no-argument constructor, with no fields and no behavior.
 */
using VellaDor.Zombie.Model;
using strange.extensions.command.impl;

namespace AssemblyCSharp {
    public class NormalStateCommand{

        public NormalStateCommand(){

        }
    }
}
