/*
 * Empty component; Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CompDropdown : MonoBehaviour {
    void Start () {
		
	}
	
	void Update () {
    }
}
