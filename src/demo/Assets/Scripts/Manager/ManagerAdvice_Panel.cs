/*
 * One row in a player list. It shows the avatar, name, rating, position, fitness and sharpness
 * bars, an advice icon and an injury icon. It also records the player, upgrade priority and final
 * advice so the owning panel can read them. SetParent links the row to either a
 * ManagerAdvice_Panel or a SportsScientistPanel, and OnPressed sends the pressed player to the
 * manager parent first, or else to the sports scientist parent. SetPlayer decides the final
 * advice: a positive priority forces Upgrade, a null player gives an empty placeholder slot, and
 * an unadvised player rated well above the club becomes Star.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerAdvice_Display : MonoBehaviour
{
    [SerializeField] private Avatar _avatar;
    [SerializeField] private Text _playerName;
    [SerializeField] private Text _playerRating;
    [SerializeField] private Text _playerPos;
    [SerializeField] private Image _adviceIcon;
    [SerializeField] private Image _injuryIcon;
    [SerializeField] public Image positionBackground;
    public Slider fitness;
    public Slider sharpness;
    public Sprite[] _icons;

    /// <summary>
    /// The RectTransform is looked up once, on the first GetWidth or GetHeight call, and then
    /// reused.
    /// </summary>
    private RectTransform rect;

    public float _upgradePriority { get; private set; }
    public bool _sell { get; private set; }
    public bool _release { get; private set; }
    public bool _oneToWatch { get; private set; }
    public Player _player { get; private set; }
    
    private ManagerAdvice_Panel managerParent;
    private SportsScientistPanel ssParent;
    public ManagerAdvice _advice { get; private set; }

    /// <summary>
    /// The icon switch in SetPlayer has no case for Buy or None, so the advice icon is hidden for
    /// them.
    /// </summary>
    public enum ManagerAdvice { Buy, Upgrade, OneToWatch, Sell, Release, Star, None }

    public float GetWidth()
    {
        if (rect == null)
        {
            rect = this.gameObject.GetComponent<RectTransform>();
        }
        // sizeDelta equals the rect's real width only when its horizontal anchors coincide.
        return rect.sizeDelta.x;
    }

    public float GetHeight()
    {
        if (rect == null)
        {
            rect = this.gameObject.GetComponent<RectTransform>();
        }
        return rect.sizeDelta.y;
    }

    public void SetParent(ManagerAdvice_Panel parent)
    {
        managerParent = parent;
    }

    public void SetParent(SportsScientistPanel parent)
    {
        ssParent = parent;
    }

    public void SetPlayer(Player player)
    {
        // This overload reads player._squadStatus, so player must not be null. With activePos left
        // as None, the position text turns yellow unless the player's own position is None.
        SetPlayer(player, player._squadStatus, 0f, PlayingPosition.None, ManagerAdvice.None);
    }

    public void SetPlayer(Player player, SquadStatus status, float prio=0f, PlayingPosition activePos=PlayingPosition.None, ManagerAdvice advice = ManagerAdvice.None)
    {
        // A positive priority overrides any advice passed in.
        if (prio > 0f)
        {
            advice = ManagerAdvice.Upgrade;
        }

        if (player != null)
        {
            _avatar.SetFromSeed(player._avatarID);
            _avatar.SetPlayerClothes(1, player.GetKitColor(1), player.GetKitColor(2));
            _playerName.text = player.PlayerName;
            _playerName.color = Color.black;
            _playerRating.text = Mathf.Floor(player.Overall).ToString();
            _playerPos.text = player.Position.ToString();
            _upgradePriority = prio;

            // A player shown outside the slot's active position has the position text highlighted
            // in yellow.
            if (player.Position != activePos)
            {
                _playerPos.color = Color.yellow;
            }
            else
            {
                 _playerPos.color = Color.white;
            }

            // A player with no advice becomes Star when rated more than 4 above the club. With a
            // club rating of 70, a rating of 75 qualifies and 74 does not.
            if (advice == ManagerAdvice.None && player.Overall > player.GetClub().GetClubRating() + 4)
            {
                advice = ManagerAdvice.Star;
            }

            if (fitness != null)
            {
                fitness.value = player.Fitness / 100f;
                // The colour ramp uses red = min(2.25 − 2v, 1), green = min((v − 0.3) / 0.7, 1)
                // and blue 0. At v = 1 this gives red 0.25 and green 1, a green bar. At v = 0.5 it
                // gives red 1 and green about 0.29, an orange bar. Below 0.3 the green term goes
                // negative and the bar is red.
                fitness.fillRect.GetComponent<Image>().color = new Color(Mathf.Min(2.25f - (fitness.value * 2), 1), Mathf.Min((fitness.value - 0.3f) / 0.7f, 1), 0);
            }

            if (sharpness != null)
            {
                sharpness.value = player.GetMatchSharpness() / 100f;
                sharpness.fillRect.GetComponent<Image>().color = new Color(Mathf.Min(2.25f - (sharpness.value * 2), 1), Mathf.Min((sharpness.value - 0.3f) / 0.7f, 1), 0);
            }

            if (positionBackground != null)
            {
                positionBackground.color = Utils.GetRoleColour(player.Position);
            }
        }
        else
        {
            _avatar.SetNullAvatar();
            _playerName.text = "???";
            _playerName.color = Color.red;
            _playerRating.text = string.Empty;
            _playerPos.text = activePos.ToString();
            _playerPos.color = Color.white;
            // An empty slot records priority 2 and no advice, and its position text shows the
            // wanted position.
            _upgradePriority = 2;
            advice = ManagerAdvice.None;
        }

        _player = player;
        _advice = advice;

        // setup the advice icon
        if (_adviceIcon != null)
        {
            // The sprite is cleared first, so advice without a case leaves it null, and the icon
            // is then disabled below.
            _adviceIcon.sprite = null;

            switch(advice)
            {
                case ManagerAdvice.Sell:
                    // The icon slots are 0 for Upgrade, 1 for Sell, 2 for OneToWatch, 3 for
                    // Release and 4 for Star, so _icons needs five entries once Star can occur.
                    _adviceIcon.sprite = _icons[1];
                    _adviceIcon.color = Color.white;
                    break;
                case ManagerAdvice.Upgrade:
                    _adviceIcon.sprite = _icons[0];
                    // This is the same ramp as the bars, fed with 1 − prio, so higher priority
                    // turns redder. Priority 1 gives pure red, while priority 0.2 gives red 0.65
                    // and green about 0.71.
                    _adviceIcon.color = new Color(Mathf.Min(2.25f - ((1f - prio) * 2), 1), Mathf.Min((1f - prio - 0.3f) / 0.7f, 1), 0);
                    break;
                case ManagerAdvice.Release:
                    _adviceIcon.sprite = _icons[3];
                    _adviceIcon.color = Color.white;
                    break;
                case ManagerAdvice.OneToWatch: 
                    _adviceIcon.sprite = _icons[2];
                    _adviceIcon.color = Color.white;
                    break;
                case ManagerAdvice.Star:
                    _adviceIcon.sprite = _icons[4];
                    _adviceIcon.color = Color.white;
                    break;
                default:
                    break;
            }

            if (_adviceIcon.sprite == null)
            {
                _adviceIcon.enabled = false;
            }
            else
            {
                _adviceIcon.enabled = true;
            }
        }

        // display an injury icon
        if (_injuryIcon != null)
        {
            if (player != null)
            {
                _injuryIcon.enabled = player.IsInjured();
            }
            else
            {
                _injuryIcon.enabled = false;
            }
        }
    }

    public void OnPressed()
    {
        // Presses on empty slots are ignored, and only one parent is notified.
        if (_player != null)
        {
            if (managerParent != null)
            {
                managerParent.PlayerPressed(_player);
            }
            else if (ssParent != null)
            {
                ssParent.PlayerPressed(_player);
            }
        }
    }
}
