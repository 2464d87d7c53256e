/*
 * Shows one clothes option as a toggle, with head and clothes images drawn for the avatar's gender
 * and skin colour. Initialise must run first to store the option's index, parent panel and toggle
 * group. UpdateDisplay then redraws the images and matches the toggle to the avatar's chosen
 * clothes, and turning the toggle on sends the index back to the parent panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClothesPreview : MonoBehaviour
{
    [SerializeField]
    private Image _headImage;

    [SerializeField]
    private Image _clothesImage;

    [SerializeField]
    private Toggle _toggle;

    private ClothesOptions_Panel _parentPanel;
    private int _clothesIndex;


    public void Initialise(int index, ClothesOptions_Panel parentPanel, ToggleGroup tg)
    {
        _clothesIndex = index;
        _toggle.group = tg;
        tg.RegisterToggle(_toggle);
        _parentPanel = parentPanel;
    }

    public void UpdateDisplay(Avatar avatar)
    {
        // Gender 0 gets a wider head (101.544 against 85.78735) and a lower clothes box. Zero
        // offsets make the clothes rect span exactly its anchors, which reach past the parent on
        // both sides.
        if (avatar._genderID == 0)
        {
            _headImage.rectTransform.sizeDelta = new Vector2(101.544f, 135.7f);
            _clothesImage.rectTransform.anchorMin = new Vector2(-0.2363f, -0.3195f);
            _clothesImage.rectTransform.anchorMax = new Vector2(1.2363f, 0.3086f);
            _clothesImage.rectTransform.offsetMin = Vector2.zero;
            _clothesImage.rectTransform.offsetMax = Vector2.zero;
        }
        else
        {
            _headImage.rectTransform.sizeDelta = new Vector2(85.78735f, 135.7f);
            _clothesImage.rectTransform.anchorMin = new Vector2(-0.2363f, -0.15448f);
            _clothesImage.rectTransform.anchorMax = new Vector2(1.2363f, 0.38f);
            _clothesImage.rectTransform.offsetMin = Vector2.zero;
            _clothesImage.rectTransform.offsetMax = Vector2.zero;
        }

        AvatarManager.Instance.SetHead(_headImage, avatar._genderID);
        AvatarManager.Instance.SetClothes(_clothesImage, _clothesIndex, avatar._genderID);
        UpdateColour(AvatarManager.GetSkinColor(avatar._skinColorID));

        if (_clothesIndex == avatar._clothesID)
        {
            _toggle.isOn = true;
        }
        else
        {
            // Only a toggle that is on is switched off, so toggles already off are left alone.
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
        // Calls made while the toggle is off are ignored, so only a selected option reports its
        // index.
        if (_toggle.isOn)
        {
            _parentPanel.SetClothes(_clothesIndex);
        }
    }
}
