using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A player's token on the team selection screen. Pressed it shows the player's card; dragged onto another token
/// or an empty slot it changes the line-up through the panel (switch, move to the eleven or the bench); dropped
/// anywhere else it goes back where it was.
/// </summary>
[RequireComponent(typeof(CanvasGroup))]
public class PlayerSelectMarker : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler
{
    public GameObject _visuals;
    public Avatar _avatar;
    public Text _playerName;
    public Text _position;
    public Text _rating;
    public Image _positionBG;
    public Slider _fitnessSlider;
    public GameObject _injuredIcon;
    public GameObject _suspendedIcon;

    private Player _player;
    private TeamSelection_Panel _panel;
    private SelectionState _selectionState;
    private PlayerDropZone _dropZone;
    private bool _interactable = true;
    private bool _dragging;
    private bool _dropped;

    public void SetPlayer(Player player, TeamSelection_Panel panel)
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

        _injuredIcon.SetActive(player.IsInjured());
        _suspendedIcon.SetActive(player.IsSuspended());
    }

    public Player GetPlayer()
    {
        return _player;
    }

    public TeamSelection_Panel GetPanel()
    {
        return _panel;
    }

    /// <summary>
    /// The opponent's tokens are shown but cannot be pressed or moved
    /// </summary>
    public void SetInteractable(bool interactable)
    {
        _interactable = interactable;
    }

    public bool IsInteractable()
    {
        return _interactable;
    }

    public void SetSelectionState(SelectionState state)
    {
        _selectionState = state;
    }

    public SelectionState GetSelectionState()
    {
        return _selectionState;
    }

    public PlayerDropZone GetDropZone()
    {
        return _dropZone;
    }

    /// <summary>
    /// Set by the drop zone that now holds this token
    /// </summary>
    public void SetDropZone(PlayerDropZone zone)
    {
        _dropZone = zone;
    }

    /// <summary>
    /// Takes the token out of the slot it was in
    /// </summary>
    public void ClearZone()
    {
        if (_dropZone != null)
        {
            PlayerDropZone zone = _dropZone;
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
        if (_interactable && _player != null)
        {
            _panel.PlayerPressed(this);
        }
    }

    /// <summary>
    /// Tells a dragged token that it was dropped on a target which has placed it
    /// </summary>
    public void MarkDropped()
    {
        _dropped = true;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!_interactable || _player == null)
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

        if (!_dropped)
        {
            ReturnToPlace();
        }
    }

    /// <summary>
    /// Another token was dropped on this one: the two swap places
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        if (!_interactable || eventData.pointerDrag == null)
        {
            return;
        }

        PlayerSelectMarker dragged = eventData.pointerDrag.GetComponent<PlayerSelectMarker>();
        if (dragged == null || dragged == this || !dragged.IsInteractable() || dragged.GetPlayer() == null)
        {
            return;
        }

        dragged.MarkDropped();
        _panel.SwitchMarkers(dragged, this);
    }

    private void ReturnToPlace()
    {
        if (_dropZone != null)
        {
            _dropZone.SetMarker(this);
        }
        else
        {
            _panel.MoveToUnpicked(this);
        }
    }
}
