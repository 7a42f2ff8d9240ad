namespace VellaDor.Zombie.UI
{
    /// <summary>
    /// The tabs of the ranking popup, in the order of its toggle buttons.
    /// </summary>
    public enum RankingTabDefine
    {
        SeasonRanking = 0,
        RankingTiers
    }
}
