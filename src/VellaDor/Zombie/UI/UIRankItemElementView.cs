using UnityEngine;
using strange.extensions.mediation.impl;
using VellaDor.Utils;

namespace VellaDor.Zombie.UI
{
    /// <summary>
    /// One row of the season ranking: row index (1 is the top) shows the loaded leaderboard entry
    /// index - 1, rows sitting 4.7 units apart. A row past the loaded entries is blank.
    /// </summary>
    public class UIRankItemElementView : View
    {
        public const float ROW_HEIGHT = 4.7f;

        public int index;
        public tk2dTextMesh txtRank;
        public tk2dTextMesh txtName;
        public tk2dTextMesh txtScore;
        public GameObject highlight;

        public void Init(int index)
        {
            this.index = index;
            transform.localPosition = new Vector3(transform.localPosition.x, -(index - 1) * ROW_HEIGHT, transform.localPosition.z);

            var detail = ServiceLocator.Get<IPlayerData>().Detail;
            var list = detail.listUserLeaderBoard;
            if (index < 1 || index > list.Count)
            {
                txtRank.text = string.Empty;
                txtName.text = string.Empty;
                txtScore.text = string.Empty;
                highlight.SetActive(false);
                return;
            }

            ScoreData score = list[index - 1];
            txtRank.text = score.rank.ToString();
            txtName.text = score.name;
            txtScore.text = score.score.ToString();
            highlight.SetActive(score.id == ServiceLocator.Get<IPlayerData>().OtherInfo.PlayerID);
        }
    }
}
