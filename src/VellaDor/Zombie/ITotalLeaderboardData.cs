/*
 * Two dictionaries keyed by int, one holding a LeaderboadData and one holding a list of ScoreData
 * for each key. Reading a missing key through the indexer throws.
 */
using System.Collections.Generic;
using VellaDor.Zombie.Model;

namespace VellaDor.Zombie
{
    public interface ITotalLeaderboardData
    {
        Dictionary<int, LeaderboadData> listLeaderboadData { get; set; }

        Dictionary<int, List<ScoreData>> listScore { get; set; }
    }
}
