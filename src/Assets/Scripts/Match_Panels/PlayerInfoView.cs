/*
 * Fills the player card from a Player, or hides it for null. It shows the avatar and kit, name,
 * position with its role colour, rating, age, morale, season totals, an injury or suspension line,
 * and fitness and sharpness bars. Every call rewrites all fields, so the same card is reused for
 * whichever player is pressed next.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Card on the team selection and match changes screens showing the player last pressed
/// </summary>
public class PlayerInfoView : MonoBehaviour
{
    public GameObject _visuals;
    public Avatar _avatar;
    public Text _playerName;
    public Text _position;
    public Text _rating;
    public Text _age;
    public Text _morale;
    public Text _seasonStats;
    public Text _status;
    public Image _positionBG;
    public Slider _fitnessSlider;
    public Slider _sharpnessSlider;

    public void SetPlayer(Player player)
    {
        if (player == null)
        {
            _visuals.SetActive(false);
            return;
        }

        if (!_visuals.activeSelf)
        {
            _visuals.SetActive(true);
        }

        _avatar.SetFromSeed(player._avatarID);
        // Goalkeepers get kit style 2 in grey and white instead of the club kit.
        if (player.Position == PlayingPosition.GK)
        {
            _avatar.SetPlayerClothes(2, Color.gray, Color.white);
        }
        else
        {
            _avatar.SetPlayerClothes(player.GetKitStyle(), player.GetKitColor(1), player.GetKitColor(2));
        }

        _playerName.text = player.PlayerName;
        _position.text = player.Position.ToString();
        _positionBG.color = Utils.GetRoleColour(player.GetRole());
        _rating.text = player.GetRoundedOverallRating().ToString();
        _age.text = ScriptLocalization.Age + " " + player.GetAge();
        _morale.text = Utils.GetMoraleString(player.Morale);

        PlayerSeasonStats stats = player.GetSeasonStats();
        _seasonStats.text = ScriptLocalization.Played + " " + stats._matchesPlayed + "   " + ScriptLocalization.Goals + " " + stats._goals + "   " + ScriptLocalization.Assists + " " + stats._assists;

        if (player.IsInjured())
        {
            _status.text = string.Format(ScriptLocalization.InjuredExpectedReturn, player.GetEstimatedDaysLeftUntilRecoveryString().ToLower());
        }
        else if (player.IsSuspended())
        {
            _status.text = ScriptLocalization.Suspended;
        }
        else
        {
            _status.text = string.Empty;
        }

        SetBar(_fitnessSlider, player.Fitness / 100f);
        SetBar(_sharpnessSlider, player.GetMatchSharpness() / 100f);
    }

    private void SetBar(Slider slider, float value)
    {
        slider.value = value;
        // The bar colour shifts from red to green as the value rises: red is min(2.25 − 2v, 1) and
        // green is min((v − 0.3)/0.7, 1). At v = 1 this gives (0.25, 1), mostly green. At v = 0.5
        // it gives (1, 0.29), orange. At v = 0.3 green reaches 0, leaving red.
        slider.fillRect.GetComponent<Image>().color = new Color(Mathf.Min(2.25f - (value * 2f), 1f), Mathf.Min((value - 0.3f) / 0.7f, 1f), 0f);
    }
}
