using System.Collections.Generic;
using UnityEngine;
//all panels in a PanelGroup can only be shows one at a time
[System.Serializable]
public class PanelGroup
{
    //Make sure that all the panels in the group have a unique index assigned in their Inspector.
    public string m_groupID;
    public BasePanel[] m_panels;
    public PanelBackground m_background;
    //Inspector Variables for sounds that will play when toggling panels.
    public bool m_playTransitionSound;
    public MelriLio_Enums.SFX m_inSound;
    public MelriLio_Enums.SFX m_outSound;
    //Store the index of the current active panel.
    [HideInInspector]
    public int m_activePanelIndex = -1;

    //Helper list to get the last panel.
    private List<BasePanel> m_panelHistory = new List<BasePanel>();

    //Returns true if one of the panels is active.
    public bool IsPanelActive()
    {
        // -1 means no panel in the group is shown.
        return m_activePanelIndex >= 0;
    }
    /// <summary>
    /// Goes back to the last stored panel. Passing false keeps the panel being left out of history,
    /// so going back does not grow the list.
    /// </summary>
    public void PreviousPanel()
    {
        if (m_panelHistory.Count > 0)//Confirm that at least one panel has been previously shown
        {
            // The entry is removed after showing, so it is consumed whether or not ShowPanel
            // returns early.
            ShowPanel(m_panelHistory[m_panelHistory.Count - 1], false);
            m_panelHistory.RemoveAt(m_panelHistory.Count - 1);
        }
    }

    public void NextPanel()
    {
        // With no active panel (-1) this opens panel 0. Past the last panel it wraps to 0.
        int panelIndex = m_activePanelIndex + 1;
        if (panelIndex >= m_panels.Length)
        {
            panelIndex = 0;
        }
        ShowPanel(m_panels[panelIndex], true);
    }
    //Call to show a specific panel if hidden, or hide it if it's already active.
    public void TogglePanel(BasePanel panel)
    {
        // Panels from another group are ignored.
        if (panel.GetParentGroup() != this)
        {
            return;
        }
        Debugger.Print("Toggling Panel " + panel.gameObject.name);
        //Check if the panel you are trying to toggle is currently active and hide it.
        if (panel.GetGroupIndex() == m_activePanelIndex)
        {
            HidePanel(panel, true);
        }
        else//If it's not currently active show it.
        {
            ShowPanel(panel, true);
        }
    }

    //Call to show a specific panel.
    public void ShowPanel(BasePanel panel, bool storePrevious)
    {
        Debugger.Print(m_activePanelIndex);
        // The current panel is hidden first so only one stays active. Showing the already active
        // panel returns early, with no sound or background change.
        if (m_activePanelIndex >= 0)//This means that there is currently an active panel.
        {
            if (m_activePanelIndex != panel.GetGroupIndex())//Conditional to prevent toggling off panel if code tries to show it again.
            {
                HidePanel(m_panels[m_activePanelIndex], storePrevious);
            }
            else
            {
                return;
            }
        }
        //Play transition sound if it's enabled.
        if (m_playTransitionSound && !SoundManager.Get().IsSoundEffectPlaying(m_inSound))
        {
            SoundManager.Get().PlaySoundEffect(m_inSound, false);
        }
        panel.BringIn(true);
        if (m_background != null)
        {
            m_background.Show();
        }
        // Relies on each panel's group index matching its slot in m_panels, which HidePanel and
        // NextPanel use to index the array.
        m_activePanelIndex = panel.GetGroupIndex();
    }

    public void HidePanel(BasePanel panel, bool storePrevious)
    {
        //Only hide panel if it matches the panel we are trying to hide.
        if (m_activePanelIndex == panel.GetGroupIndex())
        {
            //Play transition sound if it's enabled.
            if (m_playTransitionSound && !SoundManager.Get().IsSoundEffectPlaying(m_outSound))
            {
                SoundManager.Get().PlaySoundEffect(m_outSound, false);
            }
            panel.Dismiss(true);
            // Only hides caused by switching or toggling are stored. Going back passes false.
            if (storePrevious)
            {
                AddToPreviousPanels(panel);
            }

            if (m_background != null)
            {
                m_background.Hide();
            }
            // Reset to -1 so IsPanelActive reports false and the next ShowPanel skips hiding.
            m_activePanelIndex = -1;
        }
    }

    /// <summary>
    /// History keeps at most 10 panels and drops the oldest first.
    /// </summary>
    public void AddToPreviousPanels(BasePanel panel)
    {
        m_panelHistory.Add(panel);
        if (m_panelHistory.Count > 10)
            m_panelHistory.RemoveAt(0);
    }
}
