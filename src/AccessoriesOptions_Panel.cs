/*
 * Shows one selectable preview card per accessory in the avatar creator and passes the player's
 * pick on to the creation panel. When its manager brings the panel in, cards are created or
 * redrawn from the avatar preview held by _creationPanel, and the container is resized to fit
 * them. Colour and appearance changes go to every card already in _previews, and a card's
 * SetAccessory call is relayed to _creationPanel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AccessoriesOptions_Panel : AvatarOptions_Panel
{
    public AccessoryPreview _accessoryPrefab;

    [SerializeField]
    private RectTransform _previewContainer;

    [SerializeField]
    private ToggleGroup _toggleGroup;

    private List<AccessoryPreview> _previews = new List<AccessoryPreview>();


    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            int genderID = _creationPanel._avatarPreview._genderID;
            int accessoryCount = AvatarManager.Instance.GetAccessoryCount();
            // Cards are spawned only when the list length differs from the accessory count;
            // otherwise the existing cards are just redrawn for the current avatar.
            if (accessoryCount != _previews.Count)
            {
                //Spawn in new cards
                for (int i = 0; i < accessoryCount; i++)
                {
                    AccessoryPreview currentFace = Instantiate(_accessoryPrefab);
                    currentFace.Initialise(i, this, _toggleGroup);
                    currentFace.UpdateDisplay(_creationPanel._avatarPreview);
                    _previews.Add(currentFace);
                    currentFace.transform.SetParent(_previewContainer);
                }
            }
            else
            {
                for (int i = 0; i < accessoryCount; i++)
                {
                    _previews[i].UpdateDisplay(_creationPanel._avatarPreview);
                }
            }
            // Width grows by 151 for each pair of cards, rounded up through integer division: 5
            // accessories give (5 + 1) / 2 = 3, so the container is 453 wide.
            _previewContainer.sizeDelta = new Vector2((accessoryCount + 1) / 2 * (151), _previewContainer.sizeDelta.y);
            // Resetting the anchored position returns the container to its start each time the
            // panel opens.
            _previewContainer.anchoredPosition = Vector2.zero;
        }
    }


    public override void UpdateColor(Color skinColor, Color hairColor)
    {
        base.UpdateColor(skinColor, hairColor);
        // Only the skin colour reaches the cards, because an accessory card tints only its head
        // image.
        for (int i = 0; i < _previews.Count; i++)
        {
            _previews[i].UpdateColour(skinColor);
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


    public void SetAccessory(int index)
    {
        _creationPanel.SetAccessory(index);
    }

}
