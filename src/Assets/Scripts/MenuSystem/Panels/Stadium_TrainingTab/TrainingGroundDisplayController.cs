/*
 * Picks one of the serialized display prefabs from the training and academy levels and keeps a
 * single instance of it as the first child of `_displayParent`, stretched by the fixed offset
 * pair. `UpdateDisplay` checks the level pair, turns it into a prefab index, and replaces the
 * active instance only when that instance's level differs from the index.
 */
using UnityEngine;

public class TrainingGroundDisplayController : MonoBehaviour
{
    [SerializeField]
    private TrainingGroundDisplay[] _prefabs = new TrainingGroundDisplay[11];
    public RectTransform _displayParent;
    [SerializeField]
    private TrainingGroundDisplay _activeDisplay;
    public Vector2 _stretchMin = Vector2.zero, _stretchMax = Vector2.zero;

    public void UpdateDisplay(int training, int academy)
    {
        // A valid pair has the academy equal to the training level or one below it; any other pair
        // is logged and treated as academy equal to training.
        if(training - academy > 1 || academy > training)
        {
            Debug.LogError("Academy and Training levels are not within a valid range");
            academy = training;
        }
        // For example, training 3 with academy 2 gives index 3, and training 3 with academy 3
        // gives index 4.
        int index = training + academy - 2;
        if(_activeDisplay != null)
        {
            if(_activeDisplay.GetLevel() != index)
            {
                Destroy(_activeDisplay.gameObject);
                _activeDisplay = Instantiate(_prefabs[index]);
                _activeDisplay.transform.SetParent(_displayParent);
                _activeDisplay.transform.SetAsFirstSibling();
                RectTransform rt = _activeDisplay.GetComponent<RectTransform>();
                rt.offsetMin = _stretchMin;
                rt.offsetMax = _stretchMax;
            }
        }
        else
        {
            _activeDisplay = Instantiate(_prefabs[index]);
            _activeDisplay.transform.SetParent(_displayParent);
            _activeDisplay.transform.SetAsFirstSibling();
            RectTransform rt = _activeDisplay.GetComponent<RectTransform>();
            rt.offsetMin = _stretchMin;
            rt.offsetMax = _stretchMax;
        }
    }
}
