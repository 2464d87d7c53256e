/*
 * Shows a mail body with a player card and a grid comparing that player against up to five squad
 * members. The squad members share the player's position and are ordered by Overall, best first.
 * Grid entries are kept between calls: missing ones are instantiated and surplus ones destroyed,
 * and then the mail object is activated.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class PlayerComparisonMail : MailBodyOption
{
    public PlayerDataCard _playerPreview;
    public Text _body;
    public GridLayoutGroup _compareGrid;
    public SquadComparerEntry _entryPrefab;

    /// <summary>
    /// Entry i always shows the i-th best matching squad player.
    /// </summary>
    List<SquadComparerEntry> _entries = new List<SquadComparerEntry>();

    public void ShowMail(string body, Player player)
    {
        _playerPreview.SetPlayer(player);
        _body.text = body;
        
        // Keeps the user's club players whose Position equals the mailed player's, then sorts them
        // by Overall, highest first.
        List<Player> playerList = GameController.Instance.GetMyClub()._squadController.GetPlayers().FindAll(
            delegate (Player p)
            {
                return p.Position == player.Position;
            }).OrderByDescending(
            delegate (Player p)
            {
                return p.Overall;
            }).ToList();

        RectTransform gridTransform = _compareGrid.GetComponent<RectTransform>();

        // At most five rows are filled. New entries are parented under the grid so its layout
        // group places them.
        for (int i = 0; i < playerList.Count && i < 5; i++)
        {
            if (i + 1 > _entries.Count)
            {
                SquadComparerEntry entry = Instantiate(_entryPrefab);
                entry.transform.SetParent(_compareGrid.transform);
                entry.SetPlayer(playerList[i]);
                _entries.Add(entry);
            }
            else
            {
                _entries[i].SetPlayer(playerList[i]);
            }
        }

        // Destroys from the end backwards so RemoveAt does not shift indices that are still to be
        // visited.
        if(_entries.Count > playerList.Count)
        {
            for (int i = _entries.Count - 1; i >= playerList.Count; i--)
            {
                Destroy(_entries[i].gameObject);
                _entries.RemoveAt(i);
            }
        }

        gameObject.SetActive(true);
    }
}
