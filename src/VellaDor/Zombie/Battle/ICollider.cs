namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// A 2D hit shape placed at its owner's position.
    /// </summary>
    public interface ICollider
    {
    }
}
