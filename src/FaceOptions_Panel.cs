/*
 * Shows one selectable card per face option for the avatar's current gender and passes picks to
 * the creation panel. When its manager brings the panel in, existing cards are kept and redrawn. A
 * larger count adds only the missing cards, and a smaller count destroys surplus cards from the
 * end, so each card's index stays equal to its position in _faces. The container width is then set
 * from the resulting card count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FaceOptions_Panel : AvatarOptions_Panel
{
    public FacePreview _facePrefab;

    [SerializeField]
    private RectTransform _faceContainer;

    [SerializeField]
    private ToggleGroup _toggleGroup;

    private List<FacePreview> _faces = new List<FacePreview>();


    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            int genderID = _creationPanel._avatarPreview._genderID;
            // The count is looked up per gender, so a gender switch can grow or shrink the card
            // set.
            int faceCount = AvatarManager.Instance.GetFaceCount(genderID);
            if (faceCount > _faces.Count)
            {
                // Existing cards are redrawn first, and new cards start at the current count so
                // their indices continue the sequence: growing from 6 cards to 10 adds indices 6
                // to 9.
                for (int i = 0; i < _faces.Count; i++)
                {
                    _faces[i].UpdateDisplay(_creationPanel._avatarPreview);
                }
                //Spawn in new cards
                for (int i = _faces.Count; i < faceCount; i++)
                {
                    FacePreview currentFace = Instantiate(_facePrefab);
                    currentFace.Initialise(i, this, _toggleGroup);
                    currentFace.UpdateDisplay(_creationPanel._avatarPreview);
                    _faces.Add(currentFace);
                    currentFace.transform.SetParent(_faceContainer);
                }
            }
            else
            {
                if (faceCount < _faces.Count)
                {
                    // Removing from the end backwards means RemoveAt never shifts an entry that
                    // the loop has still to visit.
                    for (int i = _faces.Count - 1; i >= faceCount; i--)
                    {
                        Destroy(_faces[i].gameObject);
                        _faces.RemoveAt(i);
                    }
                }
                for (int i = 0; i < faceCount; i++)
                {
                    _faces[i].UpdateDisplay(_creationPanel._avatarPreview);
                }
            }


            // The width uses the list count after the adjustment: 10 faces give (10 + 1) / 2 = 5,
            // so the container is 755 wide.
            _faceContainer.sizeDelta = new Vector2((_faces.Count + 1) / 2 * (151), _faceContainer.sizeDelta.y);
            _faceContainer.anchoredPosition = Vector2.zero;
        }
    }


    public override void UpdateColor(Color skinColor, Color hairColor)
    {
        base.UpdateColor(skinColor, hairColor);
        for (int i = 0; i < _faces.Count; i++)
        {
            _faces[i].UpdateColour(skinColor);
        }
    }

    public override void UpdateAppearance(Avatar avatar)
    {
        base.UpdateAppearance(avatar);
        for (int i = 0; i < _faces.Count; i++)
        {
            _faces[i].UpdateDisplay(avatar);
        }
    }


    public void SetFace(int index)
    {
        _creationPanel.SetFace(index);
    }
}
