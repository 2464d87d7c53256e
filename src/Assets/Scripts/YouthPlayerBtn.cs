/*
 * A button that shows a youth player's name and, when clicked, passes that player to a physio
 * popup. The name is refreshed by SetPlayer and each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class YouthPlayerBtn : MonoBehaviour {
    public Text playerName;
    public Text injury;
    public Text returnDate;
    public PhysioPopUp targetPanel;

    Player youthPlayer;

    void OnEnable() {
        if (youthPlayer != null) {
            UpdateButton();
        }
    }

    private void UpdateButton() {
        if (youthPlayer == null) {
            return;
        }

        if (playerName != null) {
            playerName.text = youthPlayer.PlayerName;
        }
    }

    public void SetPlayer(Player player) {
        youthPlayer = player;
        if(youthPlayer != null) {
            UpdateButton();
        }
    }

    public void SetTargetPanel(PhysioPopUp newTargetPanel) {
        targetPanel = newTargetPanel;
    }

    public void OnClick() {
        // The double negation goes through Unity's object-to-bool conversion, so a destroyed panel
        // counts as absent.
        if (!!targetPanel) {
            targetPanel.ShowInjuredPlayer(youthPlayer);
        }
    }
}
