/*
 * One selectable card that draws a head in the avatar's skin colour with a single accessory over
 * it. Initialise must run first, because it stores the card index and parent panel and joins the
 * shared toggle group. UpdateDisplay then redraws the card from an Avatar and syncs the toggle,
 * and TogglePressed reports the choice back to the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccessoryPreview : MonoBehaviour
{
    [SerializeField]
    private Image _headImage;

    [SerializeField]
    private Image _accessoryImage;

    [SerializeField]
    private Toggle _toggle;

    private AccessoriesOptions_Panel _parentPanel;
    private int _accessoryIndex;


    public void Initialise(int index, AccessoriesOptions_Panel parentPanel, ToggleGroup tg)
    {
        _accessoryIndex = index;
        _toggle.group = tg;
        tg.RegisterToggle(_toggle);
        _parentPanel = parentPanel;
    }

    public void UpdateDisplay(Avatar avatar)
    {
        // Gender 0 gets a wider head rect than any other gender id, at the same height of 195.
        if (avatar._genderID == 0)
        {
            _headImage.rectTransform.sizeDelta = new Vector2(145.91837f, 195);
        }
        else
        {
            _headImage.rectTransform.sizeDelta = new Vector2(123.27586f, 195);
        }

        AvatarManager.Instance.SetHead(_headImage, avatar._genderID);
        AvatarManager.Instance.SetAccessory(_accessoryImage, _accessoryIndex);
        UpdateColour(AvatarManager.GetSkinColor(avatar._skinColorID));

        // The card shows as selected exactly when its index equals the avatar's accessory id; the
        // other cards are switched off only if they are currently on.
        if (_accessoryIndex == avatar._accessoryID)
        {
            _toggle.isOn = true;
        }
        else
        {
            if (_toggle.isOn)
            {
                _toggle.isOn = false;
            }
        }
    }

    public void UpdateColour(Color skinColour)
    {
        _headImage.color = skinColour;
    }

    public void TogglePressed()
    {
        // Acts only while the toggle is on, so a change that leaves it off does not alter the
        // chosen accessory.
        if (_toggle.isOn)
        {
            _parentPanel.SetAccessory(_accessoryIndex);
        }
    }
}
