using strange.extensions.context.impl;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// The root of the battle context prefab (Battle/Prefabs/BattleContext).
    /// </summary>
    public class BattleContextView : ContextView
    {
        void Awake()
        {
            context = new BattleContext(this);
        }
    }
}
