/*
 * Drives one day cell of a calendar grid. SetDate records the date, shows the short weekday and
 * day number, switches a transfer-window marker on or off, and searches the player's club fixtures
 * for a match that day to show the opponent's badge and name. When there is no player club or no
 * match, the badge and name are hidden. The position and size helpers fetch the RectTransform on
 * first use, so they work even when called before Awake has run.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class CalendarEntry : MonoBehaviour
{
    public DateTime _date { get; private set; }
    RectTransform _rect = null;

    public Text _dateText = null;

    public Image _transferActive = null;

    public ClubBadge _badge = null;

    public Text _opponentText = null;

    private void Awake()
    {
        if (_rect == null)
        {
            _rect = this.gameObject.GetComponent<RectTransform>();
        }
    }

    public Vector2 GetPosition()
    {
        if (_rect == null)
        {
            _rect = this.gameObject.GetComponent<RectTransform>();
        }

        return _rect.anchoredPosition;
    }

    public void SetDate(DateTime newDate)
    {
        _date = newDate;
        _dateText.text = newDate.ToString("ddd dd");

        // The marker shows only in July, August and January; for example, 15 Aug shows it and 15
        // Sep hides it.
        _transferActive.enabled = (newDate.Month == 7 || newDate.Month == 8 || newDate.Month == 1);

        Club playerClub = GameController.Instance.GetMyClub();
        if (playerClub != null)
        {
            Club opponent = null;
            // find opponent
            Fixture fixture = FixtureManager.GetAllFixturesForClub(playerClub).FirstOrDefault(f => f._matchDate.Date == newDate.Date);
            if (fixture != null)
            {
                // The opponent is whichever side is not the player's club, compared by reference
                // against GetMyClub.
                opponent = fixture._homeTeam == GameController.Instance.GetMyClub() ? fixture._awayTeam : fixture._homeTeam;
            }

            if (opponent != null)
            {
                _badge.gameObject.SetActive(true);
                // find opponent badge
                _badge.SetBadge(opponent);
                _opponentText.text = opponent.ClubName;
            }
            else
            {
                _badge.gameObject.SetActive(false);
                _opponentText.text = string.Empty;
            }
        }
        else
        {
            _badge.gameObject.SetActive(false);
            _opponentText.text = string.Empty;
        }
    }

    public void SetPosition(Vector2 newPosition)
    {
        if (_rect == null)
        {
            _rect = this.gameObject.GetComponent<RectTransform>();
        }

        _rect.anchoredPosition = newPosition;
    }

    public void Move(Vector2 moveAmount)
    {
        if (_rect == null)
        {
            _rect = this.gameObject.GetComponent<RectTransform>();
        }

        // The offset is added to the current anchored position; for example, (10,0) moved by
        // (0,-5) ends at (10,-5).
        _rect.anchoredPosition = _rect.anchoredPosition + moveAmount;
    }

    public void SetSize(Vector2 newSize)
    {
        if (_rect == null)
        {
            _rect = this.gameObject.GetComponent<RectTransform>();
        }

        _rect.sizeDelta = newSize;
    }
}
