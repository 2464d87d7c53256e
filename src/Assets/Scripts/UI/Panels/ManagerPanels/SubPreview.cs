using UnityEngine;
using UnityEngine.UI;
using SampleClassLibrary;

/// <summary>
/// Bench entry that shows only the player's name.
/// </summary>
public class SubPreview : MonoBehaviour {

    public Text _playerName;

    /// <summary>
    /// Assigns input player to this prefab
    /// </summary>
    /// <param name="player"></param>
    public void SetPlayer(Player player)
    {
        _playerName.text = player.PlayerName;
    }
}
