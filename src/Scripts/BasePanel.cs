/*
 * A panel component belongs to a PanelGroup and shows or hides itself through transitions played
 * by its TransitionManager. The public BringIn, Dismiss and Toggle calls hand the panel to the
 * parent group, and the overloads called with calledByManager true play the transition. Input is
 * locked through UIManager while a transition plays and unlocked in the completion events. Those
 * events also raise BringInComplete or DismissComplete. Pressing Escape in Update either dismisses
 * a popup panel or steps back through the group.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[RequireComponent(typeof(Canvas))]
[RequireComponent(typeof(TransitionManager))]
[RequireComponent(typeof(CanvasGroup))]
public class BasePanel : MonoBehaviour {
    protected static int PanelsQueued;

    /// <summary>
    /// When true, an inactive panel has both its GameObject and its Canvas disabled, and both are
    /// enabled again when it is shown.
    /// </summary>
    public bool m_hideInactive = true;
    public bool m_allowBackOnEsc = true;

    protected int m_queueID;
    protected PanelGroup m_parentGroup;
    protected int m_panelIndex;
    [HideInInspector]
    public Canvas m_canvas;
    public bool m_startActive = false;
    protected bool m_bActive;

    protected TransitionManager m_transitionManager;

    public Action BringInComplete;
    public Action DismissComplete;

    public Image primaryColTitleBarImage;
    public Text[] secondaryColText;

    public virtual void Awake() {
        m_transitionManager = GetComponent<TransitionManager>();
        m_canvas = GetComponent<Canvas>();
    }

    public virtual PanelGroup GetParentGroup() {
        if (m_parentGroup != null) {
            return m_parentGroup;
        }
        else {
            Debug.LogError(gameObject.name + " has not been assigned to a panel group");
            return null;
        }
    }

    public virtual int GetGroupIndex() {
        return m_panelIndex;
    }

    /// <summary>
    /// The Canvas is fetched here if it is still null, so this also works when called before Awake.
    /// </summary>
    public virtual void SetParentGroup(PanelGroup parent, int index) {
        m_parentGroup = parent;
        m_panelIndex = index;

        if (m_startActive) {
            // Only the first start-active panel claims the group, because this check needs a
            // negative index. If the index is -1 and panel 2 starts active, the index becomes 2. A
            // later start-active panel then sees 2, logs a warning and keeps its current
            // visibility.
            if (m_parentGroup.m_activePanelIndex < 0) {
                m_parentGroup.m_activePanelIndex = index;
                m_bActive = true;
                if (m_hideInactive) {
                    if (m_canvas == null) {
                        m_canvas = GetComponent<Canvas>();
                    }
                    m_canvas.enabled = true;
                    gameObject.SetActive(true);
                }
            }
            else {
                Debug.LogWarning("Multiple panels in same group set to start active, Group ID: " + m_parentGroup.m_groupID);
            }
        }
        else if(m_hideInactive){
            if(m_canvas == null) {
                m_canvas = GetComponent<Canvas>();
            }
            gameObject.SetActive(false);
            m_canvas.enabled = false;
        }
    }

    /// <summary>
    /// The title bar is coloured before the group shows the panel. A missing group throws here,
    /// whereas Toggle only logs a warning.
    /// </summary>
    public void BringIn() {
        ColourTitleBar();
        if (m_parentGroup != null) {
            m_parentGroup.ShowPanel(this, true);
        }
        else {
            throw new Exception("Panel has no parent group on " + gameObject.name);
        }

        Debugger.Print("BringIn : " + gameObject.name);
    }

    /// <summary>
    /// With false, the request goes through the group. With true, any running transition is
    /// force-ended before the object is enabled and the bring-in transition starts.
    /// </summary>
    public virtual void BringIn(bool calledByManager) {
        if (!calledByManager) {
            m_parentGroup.ShowPanel(this, true);
        }
        else {
            if (IsTransitioning()) {
                Debug.Log("Panel already transitioning");
                m_transitionManager.ForceEndTransitions();
            }
            if (m_hideInactive) {
                gameObject.SetActive(true);
                m_canvas.enabled = true;
            }

            m_bActive = true;
            // This lock is released only by BringInCompleteEvent, which runs when the transition's
            // callback fires.
            UIManager.Instance.LockInput();
            m_transitionManager.PlayTransition(TransitionPlacement.BringIn, delegate {
                BringInCompleteEvent();
            });
        }
    }

    public virtual void BringInCompleteEvent() {
        UIManager.Instance.UnlockInput();
        if (BringInComplete != null) {
            BringInComplete();
        }
    }

    public virtual void Update() {
        // Escape is ignored during transitions so that a back or dismiss request cannot start
        // mid-animation.
        if (!m_allowBackOnEsc || m_parentGroup == null || IsTransitioning()) {
            return;
        }

        if (Input.GetKeyUp(KeyCode.Escape)) {
            // A panel in a popup group closes itself. Other panels navigate back only while no
            // popup is active, so Escape never moves the screen behind an open popup.
            if (PanelManager.Instance.IsPopUpGroup(m_parentGroup.m_groupID)) {
                Debug.Log("Dismiss");
                Dismiss();
            }
            else if (!PanelManager.Instance.IsPopUpActive()) {
                Debug.Log("Go Back");
                GoToLastPanel();
            }
        }
    }

    /// <summary>
    /// Unlike BringIn, nothing is hidden here, because deactivation waits for DismissCompleteEvent
    /// so the dismiss animation stays visible.
    /// </summary>
    public virtual void Dismiss(bool calledByManager) {
        if (!calledByManager) {
            m_parentGroup.HidePanel(this, true);
        }
        else {
            if (IsTransitioning()) {
                Debug.Log("Panel already transitioning");
                m_transitionManager.ForceEndTransitions();
            }
            UIManager.Instance.LockInput();
            m_transitionManager.PlayTransition(TransitionPlacement.Dismiss, delegate {
                DismissCompleteEvent();
            });
        }
    }

    /// <summary>
    /// DismissComplete runs before m_bActive is cleared and the object is deactivated, so its
    /// handlers still see the panel as active.
    /// </summary>
    public virtual void DismissCompleteEvent() {
        UIManager.Instance.UnlockInput();
        if (DismissComplete != null) {
            DismissComplete();
        }

        m_bActive = false;
        if (m_hideInactive) {
            gameObject.SetActive(false);
            m_canvas.enabled = false;
        }
    }

    public virtual void Dismiss() {
        Debugger.Print("Dismiss : " + gameObject.name);
        Dismiss(false);
    }

    public void Toggle() {
        if (m_parentGroup != null) {
            m_parentGroup.TogglePanel(this);
        }
        else {
            Debug.LogWarning("Panel has no parent group " + this.name);
        }
    }

    /// <summary>
    /// The TransitionManager is fetched lazily because Update or SetParentGroup paths can reach
    /// this before Awake.
    /// </summary>
    public bool IsTransitioning() {
        if (m_transitionManager == null) {
            m_transitionManager = GetComponent<TransitionManager>();
        }
        return m_transitionManager.IsTransitioning();
    }

    public bool IsActive() {
        return m_bActive;
    }

    public void GoToLastPanel() {
        if (m_parentGroup != null) {
            m_parentGroup.PreviousPanel();
        }
    }

    /// <summary>
    /// Sets the title bar image to the club's Color1 and each text to Color2, assigning only when
    /// the colour differs. Null entries are skipped, and nothing happens without a GameController
    /// or club.
    /// </summary>
    private void ColourTitleBar() {
        if (GameController.Instance == null) {
            return;
        }
        Club myClub = GameController.Instance.GetMyClub();
        if (myClub != null) {
            if (primaryColTitleBarImage != null && primaryColTitleBarImage.color != Utils.HexToColor(myClub.Color1)) {
                primaryColTitleBarImage.color = Utils.HexToColor(myClub.Color1);
            }

            if (secondaryColText != null) {
                for (int i = 0; i < secondaryColText.Length; i++) {
                    if (secondaryColText[i] != null && secondaryColText[i].color != Utils.HexToColor(myClub.Color2)) {
                        secondaryColText[i].color = Utils.HexToColor(myClub.Color2);
                    }
                }
            }
        }
    }
}
