/*
 * A serializable pairing of a sponsor's logo sprite and its name.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Sponsor
{
    public Sprite logo;
    public string name;
}
