/*
 * Shows one selectable facial hair card per option and passes picks to the creation panel. For
 * gender id 1 the count is forced to zero, so no cards are shown. When its manager brings the
 * panel in, surplus cards are destroyed from the end and the remaining cards are redrawn. Skin and
 * hair colour changes both go to every card in _previews.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FacialHairOptions_Panel : AvatarOptions_Panel
{
    public FacialHairPreview _facialHairPrefab;

    [SerializeField]
    private RectTransform _previewContainer;

    [SerializeField]
    private ToggleGroup _toggleGroup;

    private List<FacialHairPreview> _previews = new List<FacialHairPreview>();

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            int genderID = _creationPanel._avatarPreview._genderID;
            int facialHairCount = AvatarManager.Instance.GetFacialHairCount();

            // Gender id 1 gets no facial hair cards; forcing the count to 0 sends the code down
            // the shrink path, which destroys every existing card.
            if (genderID == 1)
            {
                facialHairCount = 0;
            }

            // The grow branch runs only when the count exceeds the cards held, and it builds cards
            // from index 0.
            if (facialHairCount > _previews.Count)
            {
                //Spawn in new cards
                for (int i = 0; i < facialHairCount; i++)
                {
                    FacialHairPreview currentFace = Instantiate(_facialHairPrefab);
                    currentFace.Initialise(i, this, _toggleGroup);
                    currentFace.UpdateDisplay(_creationPanel._avatarPreview);
                    _previews.Add(currentFace);
                    currentFace.transform.SetParent(_previewContainer);
                }
            }
            else
            {
                if (facialHairCount < _previews.Count)
                {
                    // Removing from the end backwards means RemoveAt never shifts an entry that
                    // the loop has still to visit.
                    for (int i = _previews.Count - 1; i >= facialHairCount; i--)
                    {
                        Destroy(_previews[i].gameObject);
                        _previews.RemoveAt(i);
                    }
                }
                for (int i = 0; i < facialHairCount; i++)
                {
                    _previews[i].UpdateDisplay(_creationPanel._avatarPreview);
                }
            }
            // The width uses the option count: at 0 cards it is (0 + 1) / 2 = 0, so the container
            // collapses.
            _previewContainer.sizeDelta = new Vector2((facialHairCount + 1) / 2 * (151), _previewContainer.sizeDelta.y);
            _previewContainer.anchoredPosition = Vector2.zero;
        }
    }

    public override void UpdateColor(Color skinColor, Color hairColor)
    {
        base.UpdateColor(skinColor, hairColor);
        // Unlike the other option panels, this one passes both the skin and the hair colour to
        // every card.
        for (int i = 0; i < _previews.Count; i++)
        {
            _previews[i].UpdateColour(skinColor, hairColor);
        }
    }

    public override void UpdateAppearance(Avatar avatar)
    {
        base.UpdateAppearance(avatar);
        for (int i = 0; i < _previews.Count; i++)
        {
            _previews[i].UpdateDisplay(avatar);
        }
    }


    public void SetFacialHair(int index)
    {
        _creationPanel.SetFacialHair(index);
    }
}
