/*
 * One selectable card that draws a head in skin colour with one facial hair option tinted in hair
 * colour. Initialise must run first to set the index, the parent panel and the toggle group.
 * UpdateDisplay then redraws the card from an Avatar and syncs the toggle, and TogglePressed
 * reports the pick back.
 */
using UnityEngine;
using UnityEngine.UI;

public class FacialHairPreview : MonoBehaviour
{
    [SerializeField]
    private Image _headImage;

    [SerializeField]
    private Image _facialHairImage;

    [SerializeField]
    private Toggle _toggle;

    private FacialHairOptions_Panel _parentPanel;
    private int _facialHairIndex;


    public void Initialise(int index, FacialHairOptions_Panel parentPanel, ToggleGroup tg)
    {
        _facialHairIndex = index;
        _toggle.group = tg;
        tg.RegisterToggle(_toggle);
        _parentPanel = parentPanel;
    }

    public void UpdateDisplay(Avatar avatar)
    {
        AvatarManager.Instance.SetHead(_headImage, avatar._genderID);
        AvatarManager.Instance.SetFacialHair(_facialHairImage, _facialHairIndex, avatar._genderID);
        // The skin and hair colours are looked up from the avatar's colour ids, so the card
        // matches the avatar being edited.
        UpdateColour(AvatarManager.GetSkinColor(avatar._skinColorID),AvatarManager.GetHairColor(avatar._hairColorID));

        // The card shows as selected exactly when its index equals the avatar's facial hair id.
        if (_facialHairIndex == avatar._facialHairID)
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

    public void UpdateColour(Color skinColour, Color hairColour)
    {
        _headImage.color = skinColour;
        // The hair colour tints only the facial hair image, and the skin colour tints only the
        // head.
        _facialHairImage.color = hairColour;
    }

    public void TogglePressed()
    {
        // Reports a pick only while the toggle is on, so turning it off changes nothing.
        if (_toggle.isOn)
        {
            _parentPanel.SetFacialHair(_facialHairIndex);
        }
    }
}
