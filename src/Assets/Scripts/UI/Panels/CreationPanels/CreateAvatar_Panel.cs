/*
 * Drives an avatar editor in which each control handler forwards the choice to the preview Avatar
 * and then logs its seed, which GetAvatarID returns as the avatar's identity. Awake gives each
 * options panel a back-reference so that its tab toggle can call SetActiveTab, which moves tab
 * objects between the active and inactive containers. When the manager brings the panel in, the
 * preview is randomized, the colour toggles and options panels are synced to it, and the current
 * user's name and nationality are shown. Colour changes are pushed to every options panel through
 * UpdateColor.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateAvatar_Panel : BasePanel {

    public Avatar _avatarPreview;
    public AvatarOptions_Panel[] _optionsPanels;
    public Toggle[] _skinColorToggles;
    public Toggle[] _hairColorToggles;

    [SerializeField]
    private Toggle _facialHairToggle;

    [SerializeField]
    private GameObject _activeTab;

    [SerializeField]
    private Transform _inactiveTabContainer;

    [SerializeField]
    private Transform _activeTabContainer;

    [SerializeField]
    private Text _userName;

    [SerializeField]
    private Text _userNationality;

    /// <summary>
    /// Sets the panel shown in the design tab
    /// </summary>
    /// <param name="tab">New tab to have active</param>
    public void SetActiveTab(GameObject tab)
    {
        if (tab == _activeTab) return;

        tab.transform.SetParent(_activeTabContainer);
        // The outgoing tab is moved before the reference is replaced, so _activeTab has to be set
        // in the inspector before the first call.
        _activeTab.transform.SetParent(_inactiveTabContainer);
        _activeTab = tab;
    }

    public override void Awake()
    {
        base.Awake();
        // This has to run before any options panel's TogglePressed, because that calls
        // SetActiveTab through the parent reference set here.
        for(int i = 0; i < _optionsPanels.Length; i++)
        {
            _optionsPanels[i].SetParent(this);
        }
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        // Only entries driven by the manager reset the preview, so other BringIn calls keep the
        // design in progress.
        if(calledByManager)
        {
            // Unlike RandomizeAvatar_Pressed, which passes the current gender ID, this always
            // passes 0 as the first argument.
            _avatarPreview.Randomize(0, 2);

            // Set the matching skin and hair color toggles on
            _skinColorToggles[_avatarPreview._skinColorID % _skinColorToggles.Length].isOn = true;
            // The modulo keeps the toggle index in range when a colour ID is larger than the
            // toggle count; for example, ID 7 with 5 toggles turns on toggle 2.
            _hairColorToggles[_avatarPreview._hairColorID % _hairColorToggles.Length].isOn = true;

            // Set the design tab contents
            for (int i = 0; i < _optionsPanels.Length; i++)
            {
                _optionsPanels[i].UpdateAppearance(_avatarPreview);
                // Only the content of options panel 0 is left visible, so the design tab always
                // reopens on the first panel.
                if (_optionsPanels[i].panelContent != null) _optionsPanels[i].panelContent.SetActive(i == 0);
            }

            // Facial hair can be chosen only while the gender ID is 0.
            _facialHairToggle.enabled = _avatarPreview._genderID == 0;

            // DataManager.Instance.CurrentUser must already be set when the manager brings this
            // panel in.
            _userName.text = DataManager.Instance.CurrentUser.firstName + " " + DataManager.Instance.CurrentUser.lastName;
            _userNationality.text = DataManager.Instance.CurrentUser.nationality;

            Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
        }
    }

    public void RandomizeAvatar_Pressed()
    {
        // This rerolls but keeps the current gender, then repeats the sync done in BringIn without
        // changing which panel content is visible.
        _avatarPreview.Randomize(_avatarPreview._genderID, 2);

        // Set the matching skin and hair color toggles on
        _skinColorToggles[_avatarPreview._skinColorID % _skinColorToggles.Length].isOn = true;
        _hairColorToggles[_avatarPreview._hairColorID % _hairColorToggles.Length].isOn = true;

        // Set the design tab contents
        for (int i = 0; i < _optionsPanels.Length; i++)
        {
            _optionsPanels[i].UpdateAppearance(_avatarPreview);
        }

        _facialHairToggle.enabled = _avatarPreview._genderID == 0;

        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    /// <summary>
    /// The seed is read live, so it reflects every setter call made on the preview so far.
    /// </summary>
    public int GetAvatarID() // used for generating managers
    {
        return _avatarPreview.GetSeed();
    }

    public void SetGender(int index)
    {
        _avatarPreview.SetGender(index);
        // This is re-evaluated because a gender change can allow or forbid facial hair.
        _facialHairToggle.enabled = _avatarPreview._genderID == 0;
        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    public void SetFace(int index)
    {
        //this keeps 0-15 for adult and 16-31 for kids
        if (index >= (_avatarPreview._genderID == 0 ? Avatar.FaceCount : Avatar.FemaleFaceCount))
            _avatarPreview.SetAge(1);
        else
            _avatarPreview.SetAge(0);

        // The index chooses both age and face: an index at or above the gender's face count sets
        // age 1, and the modulo folds it back into range; for gender 0 with a count of 16, index
        // 20 gives age 1 and face 4.
        _avatarPreview.SetFace(index % Avatar.FaceCount);
        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    public void SetFacialHair(int index)
    {
        _avatarPreview.SetFacialHair(index);
        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    public void SetHair(int index)
    {
        _avatarPreview.SetHair(index);
        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    public void SetAccessory(int index)
    {
        _avatarPreview.SetAccessory(index);
        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    public void SetClothing(int index)
    {
    }

    public void SetSkinColor(int index)
    {
        _avatarPreview.SetSkinColor(index);
        for (int i = 0; i < _optionsPanels.Length; i++)
        {
            // Both current colours are looked up from the avatar's IDs through AvatarManager and
            // passed to every options panel, even though only one colour changed.
            _optionsPanels[i].UpdateColor(AvatarManager.GetSkinColor(_avatarPreview._skinColorID),
                                          AvatarManager.GetHairColor(_avatarPreview._hairColorID));
        }
        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    public void SetHairColor(int index)
    {
        // Mirrors SetSkinColor, so both colours reach the options panels after a hair colour
        // change too.
        _avatarPreview.SetHairColor(index);
        for (int i = 0; i < _optionsPanels.Length; i++)
        {
            _optionsPanels[i].UpdateColor(AvatarManager.GetSkinColor(_avatarPreview._skinColorID),
                                          AvatarManager.GetHairColor(_avatarPreview._hairColorID));
        }
        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }

    public void SetClothes(int index)
    {
        _avatarPreview.SetClothes(index);
        Debug.Log("Current Seed: " + _avatarPreview.GetSeed());
    }
}
