/*
 * Holds a serialized level compared against the chosen prefab index.
 */
using UnityEngine;

public class TrainingGroundDisplay : MonoBehaviour
{
    [SerializeField]
    private int _level;

    public int GetLevel()
    {
        return _level;
    }
}
