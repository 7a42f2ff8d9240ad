/*
 * Empty mediator; the avatar element has no behaviour beyond its view.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using I2.Loc;

namespace VellaDor.Zombie.UI
{
    public class ZombieAvaItemElementMediator : EventMediator
    {

    }
}
