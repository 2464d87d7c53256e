/*
 * Keeps one stadium display under _stadiumParent that matches a club's stadium tier and seating
 * tier. A tier change destroys the current display and instantiates the prefab at index tier - 1,
 * puts it first among its siblings and stretches it with the offset fields. A matching tier only
 * updates seating.
 */
using UnityEngine;

public class StadiumDisplayController : MonoBehaviour
{
    /// <summary>
    /// Applied as offsetMin and offsetMax on each new stadium's RectTransform.
    /// </summary>
    public Vector2 _stretchMin = Vector2.zero;
    public Vector2 _stretchMax = Vector2.zero;

    public StadiumDisplay[] stadiumPrefabs = default;
    public RectTransform _stadiumParent = default;

    [SerializeField] StadiumDisplay _activeStadium = default;

    public void SetStadium(int tier, int seating)
    {
        // SetStadium does nothing while no stadium is active, so the first display has to come
        // from UpdateStadium or the serialized field.
        if (_activeStadium != null)
        {
            if (_activeStadium.GetTier() != tier)
            {
                Destroy(_activeStadium.gameObject);
                // Tiers are 1-based: tier 1 uses stadiumPrefabs[0].
                _activeStadium = Instantiate(stadiumPrefabs[tier - 1]);
                _activeStadium.transform.SetParent(_stadiumParent);
                // First sibling means the stadium is drawn behind the parent's other children.
                _activeStadium.transform.SetAsFirstSibling();
                _activeStadium.transform.localPosition = Vector3.zero;

                RectTransform rt = _activeStadium.GetComponent<RectTransform>();
                rt.offsetMin = _stretchMin;
                rt.offsetMax = _stretchMax;
            }

            _activeStadium.SetSeatingLevel(seating);
        }
    }

    public void UpdateStadium(Club club)
    {
        if (club != null)
        {
            int tier = club.GetStadiumTier();
            // Tiers above 6 are clamped to 6, so the prefab index is at most 5.
            if (tier > 6)
            {
                tier = 6;
            }
            int seating = club.GetSeatingTier();

            if (_activeStadium != null)
            {
                if (_activeStadium.GetTier() != tier)
                {
                    Destroy(_activeStadium.gameObject);
                }
                else
                {
                    // Same tier: only the seating changes and the existing display is kept.
                    _activeStadium.SetSeatingLevel(seating);
                    return;
                }
            }

            _activeStadium = Instantiate(stadiumPrefabs[tier - 1]);
            _activeStadium.transform.SetParent(_stadiumParent);
            _activeStadium.transform.SetAsFirstSibling();
            _activeStadium.transform.localPosition = Vector3.zero;
            // Unlike SetStadium, this path also resets the scale to one.
            _activeStadium.transform.localScale = Vector3.one;

            RectTransform rt = _activeStadium.GetComponent<RectTransform>();
            rt.offsetMin = _stretchMin;
            rt.offsetMax = _stretchMax;

            _activeStadium.SetSeatingLevel(seating);
        }        
    }

    public void OverrideSeatingLevel(int tier)
    {
        if (_activeStadium != null)
        {
            _activeStadium.SetSeatingLevel(tier);
        }
    }
}
