/*
 * Draws one player's last-match summary in a slot: avatar and kit, card, injury, substitution,
 * assist and goal icons, name, position, ratings and a fitness bar. Passing null hides the slot; a
 * later non-null call shows it again.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using System.Linq;

public class HTPlayerDisplay : MonoBehaviour
{
	public Player _player;
	public Text _playerName, _position, _playerRating, _matchRating;
	public Avatar _playerAvatar;
	public GameObject _visuals;

	public Image _bookingIcon, _redcardIcon, _injuryIcon, _subIcon, _assistIcon;
	public Image[] _goalIcons;
	public Image _matchRatingBG, _positionBG;
	public Slider _fitnessSlider;

	public void SetPlayer(Player player)
	{
		_player = player;
		if(_player == null) {
			_visuals.SetActive(false);
			return;
		}

		_playerAvatar.SetFromSeed(_player._avatarID);

		// Goalkeepers get kit style 2 in gray and white instead of the club kit.
		if(_player.Position == PlayingPosition.GK)
		{
			_playerAvatar.SetPlayerClothes(2, Color.gray, Color.white);
		}
		else
		{
			_playerAvatar.SetPlayerClothes(player.GetKitStyle(), player.GetKitColor(1), player.GetKitColor(2));
		}

		if(!_visuals.activeSelf) {
			_visuals.SetActive(true);
		}

		_bookingIcon.enabled = _player._lastMatchStats._yellowCards == 1;
		_redcardIcon.enabled = _player._lastMatchStats._redCards == 1;
		_injuryIcon.enabled = _player.IsInjured();
		// Cleared first so a reused slot does not keep the last player's icon. If both later tests
		// pass, red wins because it is set last.
		_subIcon.enabled = false;

		if (_player._lastMatchStats._startTime > 0)
		{
			_subIcon.enabled = true;
			_subIcon.color = Color.green;
		}

		if (_player._lastMatchStats._endTime >= 0)
		{
			_subIcon.enabled = true;
			_subIcon.color = Color.red;
		}

		_assistIcon.enabled = _player._lastMatchStats._assists > 0;

		// Shows one icon per goal, up to the number of icons.
		for (int i = 0; i < _goalIcons.Length; i++)
		{
			if(i < _player._lastMatchStats._goals) {
				_goalIcons[i].enabled = true;
			} else {
				_goalIcons[i].enabled = false;
			}
		}

		_playerName.text = player.PlayerName;
		_position.text = player.Position.ToString();
		_playerRating.text = player.GetRoundedOverallRating().ToString();
		// A stored 680 displays as "6.8".
		_matchRating.text = (player._matchRating[0]/100f).ToString("N1");

		float rRatio = (player._matchRating[0]/1000f);

		_positionBG.color = Utils.GetRoleColour(player.GetRole());
		// Example: 680 gives rRatio 0.68, red min(2.25-1.36,1)=0.89 and green (0.68-0.3)/0.7≈0.54.
		// Red stays at 1 up to a ratio of 0.625, and green rises from 0.3.
		_matchRatingBG.color = new Color(Mathf.Min(2.25f - (rRatio * 2f), 1f), Mathf.Min((rRatio - 0.3f)/(1f - 0.3f), 1f), 0f);

		_fitnessSlider.value = _player.Fitness/100f;
		// Fitness 90 gives a value of 0.9, red 0.45 and green ≈0.86.
		_fitnessSlider.fillRect.GetComponent<Image>().color = new Color(Mathf.Min(2.25f - (_fitnessSlider.value * 2f), 1f), Mathf.Min((_fitnessSlider.value - 0.3f)/(1f - 0.3f), 1f), 0f);
	}
}
