/*
 * Holds a fixed stadium tier and a set of seating-tier objects, and shows only the one matching a
 * 1-based seating level.
 */
using UnityEngine;

public class StadiumDisplay : MonoBehaviour
{
    public GameObject[] _seatingTiers;
    [SerializeField]
    private int _stadiumTier;
    private int _seatingLevel;

    public int GetTier()
    {
        return _stadiumTier;
    }

    public void SetSeatingLevel(int display)
    {
        // Converts the 1-based level to an index; for example, 3 becomes index 2. Values above the
        // count clamp to the last object. A result of -1 (input 0 or less) leaves every object as
        // it was.
        display--;
        _seatingLevel = Mathf.Clamp(display, -1, _seatingTiers.Length - 1);
        if(_seatingLevel > -1)
        {
            for (int i = 0; i < _seatingTiers.Length; i++)
            {
                if (i == _seatingLevel)
                {
                    if (!_seatingTiers[i].activeSelf)
                        _seatingTiers[i].SetActive(true);
                }
                else if (_seatingTiers[i].activeSelf)
                    _seatingTiers[i].SetActive(false);
            }
        }
    }
}
