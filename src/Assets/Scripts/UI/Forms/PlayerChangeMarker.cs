using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A player's token on the in-match changes screen. Dragged onto another token it asks the panel to switch them
/// (a bench token onto a starter makes a substitution); the on/off links record which substitution a token is part of.
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class PlayerChangeMarker : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler
{
    public GameObject _visuals;
    public Avatar _avatar;
    public Text _playerName;
    public Text _position;
    public Text _rating;
    public Image _positionBG;
    public Slider _fitnessSlider;
    public GameObject _subOnIcon;
    public GameObject _subOffIcon;

    private Player _player;
    private MatchChangesPanel _panel;
    private SelectionState _selectionState;
    private MovementState _movementState;
    private PlayerChangeDropZone _dropZone;
    private PlayerChangeMarker _onFor;
    private PlayerChangeMarker _offFor;
    private bool _dragging;
    private bool _dropped;

    public void SetPlayer(Player player, MatchChangesPanel panel)
    {
        _player = player;
        _panel = panel;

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
        _rating.text = player.GetRoundedOverallRating().ToString();
        _positionBG.color = Utils.GetRoleColour(player.GetRole());

        _fitnessSlider.value = player.Fitness / 100f;
        _fitnessSlider.fillRect.GetComponent<Image>().color = new Color(Mathf.Min(2.25f - (_fitnessSlider.value * 2f), 1f), Mathf.Min((_fitnessSlider.value - 0.3f) / 0.7f, 1f), 0f);
    }

    public Player GetPlayer()
    {
        return _player;
    }

    public void SetSelectionState(SelectionState state)
    {
        _selectionState = state;
    }

    public SelectionState GetSelectionState()
    {
        return _selectionState;
    }

    /// <summary>
    /// Marks a starter who came off the bench (AddedToStartingEleven) or a starter moved to the bench (Subbed)
    /// </summary>
    public void SetMovementState(MovementState state)
    {
        _movementState = state;
        _subOnIcon.SetActive(state == MovementState.AddedToStartingEleven);
        _subOffIcon.SetActive(state == MovementState.Subbed);
    }

    /// <summary>
    /// The token this one came on for
    /// </summary>
    public void SetOnFor(PlayerChangeMarker marker)
    {
        _onFor = marker;
    }

    public PlayerChangeMarker GetOnFor()
    {
        return _onFor;
    }

    /// <summary>
    /// The token this one went off for
    /// </summary>
    public void SetOffFor(PlayerChangeMarker marker)
    {
        _offFor = marker;
    }

    public PlayerChangeMarker GetOffFor()
    {
        return _offFor;
    }

    public PlayerChangeDropZone GetDropZone()
    {
        return _dropZone;
    }

    /// <summary>
    /// Set by the drop zone that now holds this token
    /// </summary>
    public void SetDropZone(PlayerChangeDropZone zone)
    {
        _dropZone = zone;
    }

    public void ClearZone()
    {
        if (_dropZone != null)
        {
            PlayerChangeDropZone zone = _dropZone;
            _dropZone = null;
            if (zone.GetMarker() == this)
            {
                zone.ClearMarker();
            }
        }
    }

    /// <summary>
    /// The token's button: show the player's card
    /// </summary>
    public void Pressed()
    {
        if (_player != null)
        {
            _panel.PlayerPressed(this);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (_player == null)
        {
            return;
        }

        _dragging = true;
        _dropped = false;
        GetComponent<CanvasGroup>().blocksRaycasts = false;
        _panel.PlayerGrabbed(this);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (_dragging)
        {
            transform.position = eventData.position;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!_dragging)
        {
            return;
        }

        _dragging = false;
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        _panel.PlayerReleased();

        if (!_dropped && _dropZone != null)
        {
            // not switched: back to its own slot
            _dropZone.SetMarker(this);
        }
    }

    /// <summary>
    /// Another token was dropped on this one: ask the panel to switch them
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        if (eventData.pointerDrag == null)
        {
            return;
        }

        PlayerChangeMarker dragged = eventData.pointerDrag.GetComponent<PlayerChangeMarker>();
        if (dragged == null || dragged == this || dragged.GetPlayer() == null)
        {
            return;
        }

        dragged._dropped = _panel.SwitchMarkers(dragged, this);
    }
}
