/*
 * Shows one selectable clothes card per option for the avatar's current gender and passes the pick
 * to the creation panel. When its manager brings the panel in, a change in the option count
 * triggers a full rebuild of the cards. An unchanged count only redraws the existing cards. The
 * container is then resized, and colour and appearance updates go to every card in _clothes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ClothesOptions_Panel : AvatarOptions_Panel
{
    public ClothesPreview _clothesPrefab;

    [SerializeField]
    private RectTransform _clothesContainer;

    [SerializeField]
    private ToggleGroup _toggleGroup;

    private List<ClothesPreview> _clothes = new List<ClothesPreview>();


    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            int genderID = _creationPanel._avatarPreview._genderID;
            // The count is looked up per gender, so a gender switch can change it.
            int clothesCount = AvatarManager.Instance.GetClothesCount(genderID);
            // When the count changes, every old card is destroyed and the list is cleared before a
            // fresh set is built from index 0, so card indices always run from 0 to count - 1.
            if (clothesCount != _clothes.Count)
            {
                //Spawn in new cards
                foreach (ClothesPreview oldCard in _clothes) Destroy(oldCard.gameObject);
                _clothes.Clear();
                for (int i = 0; i < clothesCount; i++)
                {
                    ClothesPreview currentFace = Instantiate(_clothesPrefab);
                    currentFace.Initialise(i, this, _toggleGroup);
                    currentFace.UpdateDisplay(_creationPanel._avatarPreview);
                    _clothes.Add(currentFace);
                    currentFace.transform.SetParent(_clothesContainer);
                }
            }
            else
            {
                for (int i = 0; i < clothesCount; i++)
                {
                    _clothes[i].UpdateDisplay(_creationPanel._avatarPreview);
                }
            }
            // Width grows by 151 for each pair of cards, rounded up: 4 options give (4 + 1) / 2 =
            // 2, so the container is 302 wide.
            _clothesContainer.sizeDelta = new Vector2((clothesCount + 1) / 2 * (151), _clothesContainer.sizeDelta.y);
            _clothesContainer.anchoredPosition = Vector2.zero;
        }
    }


    public override void UpdateColor(Color skinColor, Color hairColor)
    {
        base.UpdateColor(skinColor, hairColor);
        // Only the skin colour goes to the cards, because it tints the head image alone.
        for (int i = 0; i < _clothes.Count; i++)
        {
            _clothes[i].UpdateColour(skinColor);
        }
    }

    public override void UpdateAppearance(Avatar avatar)
    {
        base.UpdateAppearance(avatar);
        for (int i = 0; i < _clothes.Count; i++)
        {
            _clothes[i].UpdateDisplay(avatar);
        }
    }


    public void SetClothes(int index)
    {
        _creationPanel.SetClothes(index);
    }

}
