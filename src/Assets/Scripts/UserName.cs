/*
 * Sets the attached Text to the current user's first and last name, separated by a space, at
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class UserName : MonoBehaviour {
    void Start () {
        this.GetComponent<Text>().text = DataManager.Instance.CurrentUser.firstName + " " + DataManager.Instance.CurrentUser.lastName;
    }
}
