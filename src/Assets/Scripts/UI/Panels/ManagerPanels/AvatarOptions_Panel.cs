/*
 * Base for one tab of the avatar editor. CreateAvatar_Panel sets the parent in Awake and calls the
 * empty virtual UpdateColor and UpdateAppearance hooks, while the tab toggle shows this panel's
 * content and makes its tab the active one.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvatarOptions_Panel : BasePanel {

    protected CreateAvatar_Panel _creationPanel;

    public Toggle _panelTab;

    public GameObject panelContent;

    public void SetParent(CreateAvatar_Panel parent)
    {
        _creationPanel = parent;
    }

    public CreateAvatar_Panel GetParent()
    {
        return _creationPanel;
    }

    public virtual void UpdateColor(Color skinColor, Color hairColor)
    { }

    public virtual void UpdateAppearance(Avatar avatar)
    { }

    public void TogglePressed()
    {
        if (_panelTab.isOn)
        {
            BringIn();
            _creationPanel.SetActiveTab(_panelTab.gameObject);
            if (panelContent != null) panelContent.SetActive(true);
        }
        else
        {
            if (panelContent != null) panelContent.SetActive(false);
        }
    }
}
