/*
 * One selectable face card that lays out a head for the avatar's gender, picks a face sprite from
 * its card index and keeps its toggle in step with the avatar's face and age. For each gender, the
 * card indices run over two consecutive blocks of face ids. The same block arithmetic chooses the
 * sprite and decides which card shows as selected. Initialise must run before UpdateDisplay or
 * TogglePressed, because it sets the index, the parent panel and the toggle group.
 */
using UnityEngine;
using UnityEngine.UI;

public class FacePreview : MonoBehaviour
{
    [SerializeField]
    private Image _headImage;

    [SerializeField]
    private Image _faceImage;

    [SerializeField]
    private Toggle _toggle;

    private FaceOptions_Panel _parentPanel;
    private int _faceIndex;

    public void Initialise(int index, FaceOptions_Panel parentPanel, ToggleGroup tg)
    {
        _faceIndex = index;
        _toggle.group = tg;
        tg.RegisterToggle(_toggle);
        _parentPanel = parentPanel;
    }

    public void UpdateDisplay(Avatar avatar)
    {
        AvatarManager.Instance.SetHead(_headImage, avatar._genderID);

        if (avatar._genderID == 0)
        {
            _headImage.rectTransform.sizeDelta = new Vector2(145.91837f, 195);
            // Raising the face image's bottom anchor to a gender-specific fraction, with offsetMin
            // zeroed, keeps the face in the upper part of the card.
            _faceImage.rectTransform.anchorMin = new Vector2(0, 0.2143524f);
            _faceImage.rectTransform.offsetMin = Vector2.zero;
        }
        else
        {
            _headImage.rectTransform.sizeDelta = new Vector2(123.27586f, 195);
            _faceImage.rectTransform.anchorMin = new Vector2(0, 0.3390805f);
            _faceImage.rectTransform.offsetMin = Vector2.zero;
        }

        if (avatar._genderID == 0)
        {
            // Indices at or past Avatar.FaceCount fall into a second block: the sprite index is
            // shifted back by FaceCount, and 1 is passed as the last argument instead of 0.
            if (_faceIndex >= Avatar.FaceCount)
            {
                AvatarManager.Instance.SetFace(_faceImage, _faceIndex - Avatar.FaceCount, avatar._genderID, 1);
            }
            else
            {
                AvatarManager.Instance.SetFace(_faceImage, _faceIndex, avatar._genderID, 0);
            }

            // The selected card is faceID plus ageID whole blocks. If FaceCount were 6, faceID 2
            // with ageID 1 would select card 8, which is the card that draws face 2 with last
            // argument 1.
            int selectedFace = avatar._faceID + (avatar._ageID * Avatar.FaceCount);
            if (_faceIndex == selectedFace)
            {
                _toggle.isOn = true;
            }
            else if (_toggle.isOn)
            {
                _toggle.isOn = false;
            }
        }
        else
        {
            if (_faceIndex >= Avatar.FemaleFaceCount)
            {
                AvatarManager.Instance.SetFace(_faceImage, _faceIndex - Avatar.FemaleFaceCount, avatar._genderID, 1);
            }
            else
            {
                AvatarManager.Instance.SetFace(_faceImage, _faceIndex, avatar._genderID, 0);
            }


            // The female path first reduces faceID modulo FemaleFaceCount, so a faceID of
            // FemaleFaceCount + 1 selects the same card as faceID 1 for the same ageID.
            int selectedFace = (avatar._faceID % Avatar.FemaleFaceCount) + (avatar._ageID * Avatar.FemaleFaceCount);
            if (_faceIndex == selectedFace)
            {
                _toggle.isOn = true;
            }
            else if (_toggle.isOn)
            {
                _toggle.isOn = false;
            }
        }
        UpdateColour(AvatarManager.GetSkinColor(avatar._skinColorID));
    }

    public void UpdateColour(Color skinColour)
    {
        _headImage.color = skinColour;
    }

    public void TogglePressed()
    {
        // Reports a pick only while the toggle is on.
        if (_toggle.isOn)
        {
            _parentPanel.SetFace(_faceIndex);
        }
    }
}
