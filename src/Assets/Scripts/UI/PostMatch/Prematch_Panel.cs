/*
 * MonoBehaviour whose Start and Update methods are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class Prematch_Panel : MonoBehaviour
{
    void Start ()
    {
    }

    void Update ()
    {
    }
}
