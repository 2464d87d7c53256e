using UnityEngine;

/// <summary>
/// RequireComponent guarantees the Avatar read in Start exists on this object.
/// </summary>
[RequireComponent(typeof(Avatar))]
public class UserAvatar : MonoBehaviour {

    void Start () {
        // Start should run after Awake, this make sure avatarid is set
        this.GetComponent<Avatar>().SetFromSeed(DataManager.Instance.CurrentUser.avatar);
    }
}
