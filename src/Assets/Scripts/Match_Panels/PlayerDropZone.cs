using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A slot of the team selection screen (a position of the starting eleven or a place on the bench) that holds one token
/// </summary>
public class PlayerDropZone : MonoBehaviour, IDropHandler
{
    private PlayerSelectMarker _marker;

    /// <summary>
    /// Puts the token in this slot, taking it out of the slot it was in
    /// </summary>
    public void SetMarker(PlayerSelectMarker marker)
    {
        _marker = marker;
        if (marker == null)
        {
            return;
        }

        PlayerDropZone previous = marker.GetDropZone();
        if (previous != null && previous != this && previous.GetMarker() == marker)
        {
            previous.ClearMarker();
        }

        marker.SetDropZone(this);
        marker.transform.SetParent(transform);
        marker.transform.localPosition = Vector3.zero;
    }

    public PlayerSelectMarker GetMarker()
    {
        return _marker;
    }

    public void ClearMarker()
    {
        if (_marker != null && _marker.GetDropZone() == this)
        {
            _marker.SetDropZone(null);
        }
        _marker = null;
    }

    /// <summary>
    /// A token was dropped on this slot: swap with the token here, or move it into the empty slot
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        if (eventData.pointerDrag == null)
        {
            return;
        }

        PlayerSelectMarker dragged = eventData.pointerDrag.GetComponent<PlayerSelectMarker>();
        if (dragged == null || !dragged.IsInteractable() || dragged.GetPlayer() == null)
        {
            return;
        }

        TeamSelection_Panel panel = dragged.GetPanel();

        if (_marker != null)
        {
            if (_marker != dragged && _marker.IsInteractable())
            {
                dragged.MarkDropped();
                panel.SwitchMarkers(dragged, _marker);
            }
            return;
        }

        if (Array.IndexOf(panel._subContainers, this) >= 0)
        {
            dragged.MarkDropped();
            panel.MoveToSubs(dragged, this);
        }
        else if (Array.IndexOf(panel._activeElevenContainers, this) >= 0)
        {
            dragged.MarkDropped();
            panel.MoveToActive(dragged, this);
        }
    }
}
