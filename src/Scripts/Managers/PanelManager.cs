/*
 * Drives the game's UI panels, which are organised into PanelGroups, along with a set of pop-ups.
 * Awake publishes the component through the static Instance, and Start resets each group to "no
 * active panel" and tells every panel which group and slot it belongs to. Callers then move
 * through groups by ID string, or fetch and show a specific pop-up. Most pop-up accessors use the
 * inspector-assigned field first; if that is empty, they search the children, inactive ones
 * included, and cache what they find in that same field. Warning and ticker-tape requests are not
 * handled here but forwarded to static WarningPopUpList and TickerTapeList methods.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using SampleClassLibrary;

public class PanelManager : MonoBehaviour
{


	#region Fields

	/// <summary>
	/// Assigned in Awake, so if several PanelManagers exist, the last one to wake overwrites the
	/// others.
	/// </summary>
	public static PanelManager Instance;

	/// <summary>
	/// Group IDs are matched by exact string in GetPanelGroup. Any group whose ID contains "POPUP",
	/// in any letter case, is treated as a pop-up group by IsPopUpActive.
	/// </summary>
	public PanelGroup[] m_panelGroups; // Array of Panel Groups that can be controlled by the panel manager

    /// <summary>
    /// The references below work both as inspector slots and as caches: when one is left null, the
    /// matching accessor fills it on first use from the children of this object.
    /// </summary>
    public WarningsPopUp warningPopUp;
    public TickerTapePopUp tickerTapePopUp;
    public RewardsPopUp rewardsPopUp;
    public BadgeAchievementRewardPopUp badgeAchievementEewardsPopUp;
    public AdvancingPopUp advancingPopUp;
    public HomeScreen_Panel homeScreen;
    public PurchaseCoinsPopUp buyCoinsPanel;
    public HintsAndTipsPanel hintsAndTipsPanel;
    public SquadList_Panel squadListPanel;
	public SquadList_Panel squadListPanelEditor;
    public TextEntryPopUp textEntryPopUp;
    public SimpleQuestionPopUp simpleQuestionPopUp;
    public ForceTacticsPopUp forceTacticsPopUp;
    public NotificationPopUp notification;
    public LoginPanel loginPanel;
    public ProcessingPanel processingPanel;
	public AchievementPanel achievementPanel;

	#endregion // Fields


	#region Unity Methods

	// Use this for initialization
	void Awake()
	{
		// Unity runs every Awake before any Start for objects active at scene load, so other
		// components can rely on Instance from their Start onwards.
		Instance = this;
    }

	// Use this for initialization
	void Start()
	{
		// Startup setup
		foreach (PanelGroup group in m_panelGroups)
		{
			// An index of -1 means no panel in the group is showing. IsPopUpActive reads exactly
			// this value.
			group.m_activePanelIndex = -1;
			for (int iPanel = 0; iPanel < group.m_panels.Length; ++iPanel)
			{
				// Each panel receives its owning group and its position within that group's array.
				group.m_panels[iPanel].SetParentGroup(group, iPanel);
			}
			// The index was set to -1 just above, so the background is shown only if one of the
			// SetParentGroup calls changed the active index.
			if (group.m_background != null && group.m_activePanelIndex >= 0)
			{
				group.m_background.Show();
			}
		}
	}

	// Update is called once per frame
	void Update()
	{

	}

	#endregion // Unity Methods

    /// <summary>
    /// Unlike the other show methods, this one never searches the children: if nothing is assigned,
    /// the call does nothing.
    /// </summary>
    public void ShowProcessingPanel()
	{
		if(processingPanel != null)
        {
			processingPanel.BringIn();
        }
	}

	/// <summary>
	/// Passing true to GetComponentInChildren includes inactive objects. The result is cached, and
	/// null comes back without any log if no AchievementPanel exists.
	/// </summary>
	public AchievementPanel GetAchievementPanel()
	{
		if(achievementPanel == null)
		{
			achievementPanel = GetComponentInChildren<AchievementPanel>(true);
		}
		return achievementPanel;
	}
	
	/// <summary>
	/// This is a case-insensitive substring test. For example, "MainPopUps" becomes "MAINPOPUPS",
	/// which contains "POPUP", so the result is true. A null groupID throws.
	/// </summary>
	public bool IsPopUpGroup(string groupID)
	{
		if(groupID.ToUpper().Contains("POPUP"))
			return true;

		return false;
	}
	
	/// <summary>
	/// Returns true as soon as any pop-up group has a panel showing, that is, an index other than
	/// -1. Non-pop-up groups are ignored.
	/// </summary>
	public bool IsPopUpActive()
	{
		foreach(PanelGroup group in m_panelGroups)
		{
			if(IsPopUpGroup(group.m_groupID))
			{
				if(group.m_activePanelIndex != -1)
					return true;
			}			
		}		

		return false;
	}
	
	/// <summary>
	/// An unknown group ID is ignored without any log.
	/// </summary>
	public void MoveToLastPanel(string groupID)
	{
		PanelGroup group = GetPanelGroup(groupID);
		
		if(group != null)
		{
			group.PreviousPanel();
		}
	}

	public void MoveToNextPanel(string groupID)
	{
		PanelGroup group = GetPanelGroup(groupID);
		
		if(group != null)
		{
			group.NextPanel();
		}	
	}
	
	/// <summary>
	/// Uses a case-sensitive, exact comparison. If two groups share an ID, the first one in
	/// m_panelGroups wins. Returns null when nothing matches.
	/// </summary>
	public PanelGroup GetPanelGroup(string id)
	{
		foreach(PanelGroup group in m_panelGroups)
		{
			if(group.m_groupID == id)
			{
				return group;
			}
		}
		
		return null;
	}	
	
	/// <summary>
	/// Compares by reference and returns the first group whose m_panels array holds this exact
	/// panel.
	/// </summary>
	public PanelGroup GetGroupContainingPanel(BasePanel panel)
	{
		foreach(PanelGroup group in m_panelGroups)
		{
			foreach(BasePanel p in group.m_panels)
			{
				if(p == panel)
				{
					return group;
				}
			}
		}
		
		return null;
	}

    /// <summary>
    /// The three overloads differ only in the subject attached to the warning. Whichever of player
    /// or staff is not given is passed as null.
    /// </summary>
    public void ShowWarning(string title, string message, int avatar, bool isPlayer = false, bool offerTierUpgrade = false)
    {
        WarningPopUpList.NewWarning(title, message, avatar, isPlayer, offerTierUpgrade, null, null);
    }

    public void ShowWarning(string title, string message, int avatar, bool isPlayer, bool offerTierUpgrade, Player player)
    {
		WarningPopUpList.NewWarning(title, message, avatar, isPlayer, offerTierUpgrade, player, null);
    }

    public void ShowWarning(string title, string message, int avatar, bool isPlayer, bool offerTierUpgrade, Staff staff)
    {
		WarningPopUpList.NewWarning(title, message, avatar, isPlayer, offerTierUpgrade, null, staff);
    }

    public WarningsPopUp GetWarningPopUp()
    {
        if(warningPopUp == null)
        {
            warningPopUp = GetComponentInChildren<WarningsPopUp>(true);
        }

		return warningPopUp;
    }

	/// <summary>
	/// Not cached: every call searches the hierarchy again, inactive objects included, and returns
	/// an empty array if nothing is found.
	/// </summary>
	public Newspaper[] GetNewsPapers()
	{
		return GetComponentsInChildren<Newspaper>(true);
	}
  
    /// <summary>
    /// The four overloads differ only in the subject: staff, player, club or an int agent. The
    /// defaults are delay 0 and -1 for each extra parameter.
    /// </summary>
    public void ShowTickerTapeMessage(Staff staff, TickerTapeEntry.TickerTapePanelType panelType, string backBtnText, string advanceBtnText, int delay = 0, int param1 = -1, int param2 = -1, int param3 = -1, bool showInstQuit = false)
    {
        TickerTapeList.NewMessage(staff, panelType, backBtnText, advanceBtnText, delay, param1, param2, param3, showInstQuit);
    }

    public void ShowTickerTapeMessage(Player player, TickerTapeEntry.TickerTapePanelType panelType, string backBtnText, string advanceBtnText, int delay = 0, int param1 = -1, int param2 = -1, int param3 = -1, bool showInstQuit = false)
    {
        TickerTapeList.NewMessage(player, panelType, backBtnText, advanceBtnText, delay, param1, param2, param3, showInstQuit);
    }
    public void ShowTickerTapeMessage(Club club, TickerTapeEntry.TickerTapePanelType panelType, string backBtnText, string advanceBtnText, int delay = 0, int param1 = -1, int param2 = -1, int param3 = -1, bool showInstQuit = false)
    {
        TickerTapeList.NewMessage(club, panelType, backBtnText, advanceBtnText, delay, param1, param2, param3, showInstQuit);
    }

    public void ShowTickerTapeMessage(int agent, TickerTapeEntry.TickerTapePanelType panelType, string backBtnText, string advanceBtnText, int delay = 0, int param1 = -1, int param2 = -1, int param3 = -1, bool showInstQuit = false)
    {
        TickerTapeList.NewMessage(agent, panelType, backBtnText, advanceBtnText, delay, param1, param2, param3, showInstQuit);
    }

    public TickerTapePopUp GetTickerTapePopUp()
    {
        if(tickerTapePopUp == null)
        {
            tickerTapePopUp = GetComponentInChildren<TickerTapePopUp>(true);
        }

		return tickerTapePopUp;
    }

	public RewardsPopUp GetRewardsPopUp()
    {
        if(rewardsPopUp == null)
        {
            rewardsPopUp = GetComponentInChildren<RewardsPopUp>(true);
        }

		return rewardsPopUp;
    }

	public BadgeAchievementRewardPopUp GetBadgeAchievementRewardsPopUp()
	{
		if(badgeAchievementEewardsPopUp == null)
        {
            badgeAchievementEewardsPopUp = GetComponentInChildren<BadgeAchievementRewardPopUp>(true);
        }

		return badgeAchievementEewardsPopUp;
    }

    /// <summary>
    /// Show methods like this one log an error and return when the pop-up cannot be found. Several
    /// Get accessors instead return null silently.
    /// </summary>
    public void ShowAdvancingPopUp()
    {
        if (advancingPopUp == null)
        {
            advancingPopUp = GetComponentInChildren<AdvancingPopUp>(true);
            if(advancingPopUp == null)
            {
                Debug.LogError("Advancing popup does not exist");
                return;
            }            
        }
        advancingPopUp.BringIn();        
    }

	/// <summary>
	/// The fixtures panel is looked up afresh on every call and never stored.
	/// </summary>
	public void ShowFixtures()
    {
		FixturesResultsDisplay_Panel fixturesPanel = GetComponentInChildren<FixturesResultsDisplay_Panel>(true);
        if (fixturesPanel == null)
        {
           Debug.LogError("Fixtures does not exist");
           return;                       
        }

		fixturesPanel.BringIn();;        
    }

	/// <summary>
	/// Uses the same lookup and cache as ShowAdvancingPopUp, so whichever runs first fills
	/// advancingPopUp for the other.
	/// </summary>
	public void HideAdvancingPopUp()
    {
        if (advancingPopUp == null)
        {
            advancingPopUp = GetComponentInChildren<AdvancingPopUp>(true);
            if(advancingPopUp == null)
            {
                Debug.LogError("Advancing popup does not exist");
                return;
            }            
        }
        advancingPopUp.Dismiss();        
    }

    /// <summary>
    /// The three ShowTextEntryPopUp overloads share one cached pop-up and differ only in which
    /// setter runs before BringIn.
    /// </summary>
    public void ShowTextEntryPopUp(Club editClub)
    {
        if (textEntryPopUp == null)
        {
            textEntryPopUp = GetComponentInChildren<TextEntryPopUp>(true);
            if (textEntryPopUp == null)
            {
                Debug.LogError("TextEntry popup does not exist");
                return;
            }
        }
        textEntryPopUp.SetClub(editClub);
        textEntryPopUp.BringIn();
    }
    public void ShowTextEntryPopUp(Player editPlayer)
    {
        if (textEntryPopUp == null)
        {
            textEntryPopUp = GetComponentInChildren<TextEntryPopUp>(true);
            if (textEntryPopUp == null)
            {
                Debug.LogError("TextEntry popup does not exist");
                return;
            }
        }
        textEntryPopUp.SetPlayer(editPlayer);
        textEntryPopUp.BringIn();
    }
    public void ShowTextEntryPopUp(string competitionID)
    {
        if (textEntryPopUp == null)
        {
            textEntryPopUp = GetComponentInChildren<TextEntryPopUp>(true);
            if (textEntryPopUp == null)
            {
                Debug.LogError("TextEntry popup does not exist");
                return;
            }
        }
        textEntryPopUp.SetCompetition(competitionID);
        textEntryPopUp.BringIn();
    }

    /// <summary>
    /// The question is set on the pop-up before it is brought in.
    /// </summary>
    public void ShowSimpleQuestionPopUp(SimpleQuestionPopUp.SimpleQuestions question)
    {
        if (simpleQuestionPopUp == null)
        {
            simpleQuestionPopUp = GetComponentInChildren<SimpleQuestionPopUp>(true);
            if (simpleQuestionPopUp == null)
            {
                Debug.LogError("Simple Question popup does not exist");
                return;
            }
        }
        simpleQuestionPopUp.SetQuestion(question);
        simpleQuestionPopUp.BringIn();
    }

    /// <summary>
    /// Logs an error and returns null if the pop-up is missing, so callers must check the result.
    /// </summary>
    public ForceTacticsPopUp GetForceTacticsPopUp()
    {
        if (forceTacticsPopUp == null)
        {
            forceTacticsPopUp = GetComponentInChildren<ForceTacticsPopUp>(true);
            if (forceTacticsPopUp == null)
            {
                Debug.LogError("Force Tactics popup does not exist");
                return null;
            }
        }

		return forceTacticsPopUp;
    }

    public void DoNotifiedSave()
    {
        // The notification methods below return quietly while Instance is unset, for example
        // before any PanelManager has run Awake. After that, they share the same lazily cached
        // NotificationPopUp.
        if (Instance == null)
        {
            return;
        }
        if (notification == null)
        {
            notification = GetComponentInChildren<NotificationPopUp>(true);
            if (notification == null)
            {
                Debug.LogError("Notification Pop Up does not exist");
                return;
            }
        }
        notification.DoNotificationSave();
    }

    public void ShowProcessingMessage()
    {
        if (Instance == null)
        {
            return;
        }
        if (notification == null)
        {
            notification = GetComponentInChildren<NotificationPopUp>(true);
            if (notification == null)
            {
                Debug.LogError("Notification Pop Up does not exist");
                return;
            }
        }
        notification.ShowProcessingMessage();
    }

    public void ShowImportingMessage()
    {
        if (Instance == null)
        {
            return;
        }
        if (notification == null)
        {
            notification = GetComponentInChildren<NotificationPopUp>(true);
            if (notification == null)
            {
                Debug.LogError("Notification Pop Up does not exist");
                return;
            }
        }
        notification.ShowImportingMessage();
    }

    public void ShowExportingMessage()
    {
        if (Instance == null)
        {
            return;
        }
        if (notification == null)
        {
            notification = GetComponentInChildren<NotificationPopUp>(true);
            if (notification == null)
            {
                Debug.LogError("Notification Pop Up does not exist");
                return;
            }
        }
        notification.ShowExportingMessage();
    }

    public void DismissProcessingMessage()
    {
        if (Instance == null)
        {
            return;
        }
        if (notification == null)
        {
            notification = GetComponentInChildren<NotificationPopUp>(true);
            if (notification == null)
            {
                Debug.LogError("Notification Pop Up does not exist");
                return;
            }
        }
        notification.DismissProcessingMessage();
    }

    public void GoToHomeScreenPanel()
    {
        if (homeScreen == null)
        {
            homeScreen = GetComponentInChildren<HomeScreen_Panel>(true);
            if (homeScreen == null)
            {
                Debug.LogError("Home Screen Panel does not exist");
                return;
            }
        }
        homeScreen.BringIn();
    }

    public void GoToLoginPanel()
    {
        if (loginPanel == null)
        {
            loginPanel = GetComponentInChildren<LoginPanel>(true);
            if (loginPanel == null)
            {
                Debug.LogError("Login Panel does not exist");
                return;
            }
        }
        loginPanel.BringIn();
    }

    /// <summary>
    /// Does nothing, without logging, when no HomeScreen_Panel exists. This lets it be called
    /// before the home screen is present.
    /// </summary>
    public void EnableNavButtons(bool enable)
    {
        if (homeScreen == null)
        {
            homeScreen = GetComponentInChildren<HomeScreen_Panel>(true);
        }
        if (homeScreen != null)
        {
            homeScreen.EnableNavButtons(enable);
        }
    }

    /// <summary>
    /// The flag defaults to true and is passed straight through to ShowPurchaseCoins.
    /// </summary>
    public void ShowBuyCoinsPanel(bool notEnoughCoinsError = true)
    {
        if (buyCoinsPanel == null)
        {
            buyCoinsPanel = GetComponentInChildren<PurchaseCoinsPopUp>(true);
            if (buyCoinsPanel == null)
            {
                Debug.LogError("Purchase Coins Panel does not exist");
                return;
            }
        }
        buyCoinsPanel.ShowPurchaseCoins(notEnoughCoinsError);
    }

    /// <summary>
    /// Shares the buyCoinsPanel cache with ShowBuyCoinsPanel and returns null, after logging, when
    /// the pop-up is missing.
    /// </summary>
    public PurchaseCoinsPopUp GetPurchaseCoinsPanel()
    {
        if (buyCoinsPanel == null)
        {
            buyCoinsPanel = GetComponentInChildren<PurchaseCoinsPopUp>(true);
            if (buyCoinsPanel == null)
            {
                Debug.LogError("Purchase Coins Panel does not exist");
                return null;
            }
        }
		return buyCoinsPanel;
    }

    public HintsAndTipsPanel GetHintsAndTipsPanel()
    {
        if(hintsAndTipsPanel == null)
        {
            hintsAndTipsPanel = GetComponentInChildren<HintsAndTipsPanel>(true);
        }

		return hintsAndTipsPanel;
    }

    /// <summary>
    /// Finds the squad list by panel name through GetPanelByName, then caches its SquadList_Panel
    /// component. The result stays null if no name matches or the panel lacks that component.
    /// </summary>
    public SquadList_Panel GetSquadListPanel()
    {
        if (squadListPanel == null)
        {
            BasePanel p = GetPanelByName("Team Main");
            if (p != null)
            {
                squadListPanel = p.GetComponent<SquadList_Panel>();
            }
        }
		return squadListPanel;
    }

	public SquadList_Panel GetSquadListEditorPanel()
    {
        if (squadListPanelEditor == null)
        {
            // Depends on a group with ID "MainNav" existing and holding at least 37 panels.
            // Otherwise GetPanelGroup's null or the array index throws here.
            BasePanel p = GetPanelGroup("MainNav").m_panels[36];//hardcoded since both the main squadlist and this one have the same name
            if (p != null)
            {
                squadListPanelEditor = p.GetComponent<SquadList_Panel>();
            }
        }
		return squadListPanelEditor;
    }

    /// <summary>
    /// Searches groups in array order, then panels in slot order, and returns the first whose
    /// GameObject name contains panelName. The match is a case-sensitive substring, so "Team Main"
    /// would also match a name such as "Team Main Editor" if that came first.
    /// </summary>
    public BasePanel GetPanelByName(string panelName)
    {
        foreach (PanelGroup g in m_panelGroups)
        {
            for (int i = 0; i < g.m_panels.Length; i++)
            {
                if (g.m_panels[i].name.Contains(panelName))
                {
                    return g.m_panels[i];
                }
            }
        }
        return null;
    }

}
