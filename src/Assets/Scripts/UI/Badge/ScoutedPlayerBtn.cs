/*
 * Button for one player. It shows the player's name, and when clicked it passes the player to the
 * assigned PhysioPopUp's ShowInjuredPlayer. SetPlayer stores the player and refreshes the text,
 * and OnEnable refreshes it again.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class ScoutedPlayerBtn : MonoBehaviour
{
    public Text playerName;
    public Text injury;
    public Text returnDate;

    public PhysioPopUp targetPanel;

    Player scoutedPlayer;
    void OnEnable()
    {
        if(scoutedPlayer != null)
        {
            UpdateButton();   
        }
    }

    void UpdateButton()
    {
        if (scoutedPlayer == null)
            return;

        if (playerName != null)
        {
            playerName.text = scoutedPlayer.PlayerName;
        }
    }

    public void SetPlayer(Player player)
    {
        scoutedPlayer = player;
        if (scoutedPlayer != null)
        {
            UpdateButton();
        }
    }

    public void SetTargetPanel(PhysioPopUp newTargetPanel)
    {
        targetPanel = newTargetPanel;
    }

    public void OnClick()
    {
        // Unity's implicit bool check skips the call when no panel is assigned or the panel has
        // been destroyed.
        if (targetPanel)
        {
            targetPanel.ShowInjuredPlayer(scoutedPlayer);
        }
    }
}
