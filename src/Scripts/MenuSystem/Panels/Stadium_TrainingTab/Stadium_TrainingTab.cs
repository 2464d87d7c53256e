/*
 * Serializable bundle of the UI references that each window's construction-progress view updates.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

[System.Serializable]
public class ConstructionDisplay
{
    public GameObject gameObject;
    public Slider progressBar;
    public Text remainingDuration;
    public Text percentComplete;
    public Button expediteButton;
}
