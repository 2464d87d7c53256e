using UnityEngine;

/// <summary>
/// A slot of the in-match changes screen (a position on the pitch or a place on the bench) that holds one token
/// </summary>
public class PlayerChangeDropZone : MonoBehaviour
{
    private PlayerChangeMarker _marker;

    /// <summary>
    /// Puts the token in this slot, taking it out of the slot it was in
    /// </summary>
    public void SetMarker(PlayerChangeMarker marker)
    {
        _marker = marker;
        if (marker == null)
        {
            return;
        }

        PlayerChangeDropZone previous = marker.GetDropZone();
        if (previous != null && previous != this && previous.GetMarker() == marker)
        {
            previous.ClearMarker();
        }

        marker.SetDropZone(this);
        marker.transform.SetParent(transform);
        marker.transform.localPosition = Vector3.zero;
    }

    public PlayerChangeMarker GetMarker()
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
}
