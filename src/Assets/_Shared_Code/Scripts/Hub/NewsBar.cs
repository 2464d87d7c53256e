/*
 * Scrolls a looping ticker of news strings across the screen, built from today's fixture results
 * or recent transfers depending on newsType. Startup builds a pool of four Text fields once, by
 * reusing defaultText and cloning it, then fills newsText and starts the first string if none is
 * showing yet. On each physics step FixedUpdate moves every field by scrollSpeed. When the newest
 * string's tail passes exitPos, the next string is placed at startPos in the next slot. Slots and
 * strings are both reused in rotation, so the ticker repeats endlessly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using I2.Loc;

public class NewsBar : MonoBehaviour
{
	//Runs news ticker along the centre of the screen.
	private const int numTextFields = 4;
	public Text defaultText;
	public RectTransform startPos;
	public RectTransform exitPos;
	public NewsType newsType;
	/// <summary>
	/// Units per second added to each field's x on every FixedUpdate; the default negative value
	/// moves text left.
	/// </summary>
	public float scrollSpeed = -200;

	private Text[] textFields = new Text[numTextFields];
	/// <summary>
	/// Slot holding the newest string; -1 means the ticker has not started yet, and FixedUpdate
	/// does nothing until then.
	/// </summary>
	private int lastUsedSlot = -1;
	private float scrollTime;
	/// <summary>
	/// Index in newsText of the next string to show; it wraps back to 0 after the last one.
	/// </summary>
	private int stringsShown;
	private List <string> newsText = new List<string>();
	private bool initialised;

	private void Initialise ()
	{
		// Guards against building the pool twice, so later Startup calls only refresh the content.
		if (initialised)
		{
			return;
		}
		scrollTime = 0f;
		lastUsedSlot = -1;
		stringsShown = 0;
		// Slot 0 reuses defaultText itself. The other slots are clones placed under the same
		// parent at startPos, with the same scale and empty text.
		textFields[0] = defaultText;
		for (int i = 1 ; i < numTextFields; i++)
		{
			textFields[i] = Instantiate(defaultText);
			textFields[i].transform.parent = defaultText.transform.parent;
			textFields[i].rectTransform.position = startPos.position;
			textFields[i].transform.localScale = defaultText.transform.localScale;
			textFields[i].text = "";
		}
		initialised = true;
	}

	public void Startup()
	{
		Initialise();
		switch (newsType)
		{
			case NewsType.transfers:
			{
				SetupTodaysTransferMessages();
				break;
			}
			case NewsType.results:
			{
				SetupTodaysFixtureMessages();
				break;
			}
		}
		// Only the first Startup starts the chain; after that FixedUpdate keeps it running and
		// picks up the refreshed newsText as it goes.
		if (lastUsedSlot == -1)
		{
			SetupNextString();
		}
	}

	void FixedUpdate ()
	{
		//first scroll strings
		if (lastUsedSlot < 0)
		{
			return;
		}
		// Every slot moves, including empty or already-exited ones, so all strings keep the same
		// spacing.
		for (int i = 0 ; i < numTextFields; i++)
		{
			Vector3 pos = textFields[i].rectTransform.position;
			float newX = pos.x + Time.fixedDeltaTime * scrollSpeed;
			textFields[i].rectTransform.position = new Vector3(newX, pos.y, pos.z);
		}
		//then see if the last used one is about to leave screen
		float firstpos = textFields[lastUsedSlot].rectTransform.position.x;
		// Only the newest string is checked. Example: at x 900 with preferred width 300 and
		// exitPos.x 1250, 900 + 300 = 1200 < 1250, so the next string starts at startPos.
		float length = GetLengthOfMessage(textFields[lastUsedSlot]);
		if (firstpos + length < exitPos.position.x)
		{
			SetupNextString();
		}
	}

	private void SetupNextString()
	{
		// Moves round the ring, so with four slots slot 3 wraps to 0 and overwrites the oldest
		// string.
		lastUsedSlot++;
		if (lastUsedSlot >= numTextFields)
		{
			lastUsedSlot = 0;
		}		
		textFields[lastUsedSlot].text = GetNextString();
		textFields[lastUsedSlot].rectTransform.position = startPos.position;
	}

	private string GetNextString()
	{
		// An empty list gives empty strings, so the chain keeps cycling blank slots until content
		// arrives.
		if (newsText.Count > 0)
		{
			string returnVal = newsText[stringsShown];
			stringsShown++;
			// With three strings the order is 0, 1, 2, then 0 again.
			if (stringsShown >= newsText.Count)
			{
				stringsShown = 0;
			}
			return returnVal;
		}
		else
		{
			return "";
		}
	}

	private float GetLengthOfMessage(Text message)
	{
		// preferredWidth is the width the text needs for its content, not the width of its
		// RectTransform.
		return message.preferredWidth;
	}

	/// <summary>
	/// Rebuilds newsText as competition-name headers followed by score lines; resetting
	/// stringsShown keeps GetNextString inside the new list.
	/// </summary>
	public void SetupTodaysFixtureMessages()
	{
		newsText.Clear();
		stringsShown = 0;
		List <Fixture> allFixturesToday;
		string currentCompetitionID = null;
		// Starts from every fixture on the current game date; it is narrowed only when the
		// player's club plays today.
		allFixturesToday = FixtureManager.GetFixturesForDate(DateManager.GetDate());
		Fixture ourFixture = GameController.Instance.GetTodaysFixture();
		Club myClub = GameController.Instance.GetMyClub();

        if (ourFixture != null)
        {
            // Competition IDs longer than three characters keep only fixtures in the same
            // competition. Shorter IDs keep fixtures where both clubs share my club's country,
            // ordered by the home club's tier.
            if (ourFixture.CompetitionID.Length > 3) // is this a league match or a cup match?
            {
                allFixturesToday = allFixturesToday.FindAll(delegate (Fixture fixture) { return fixture.CompetitionID == ourFixture.CompetitionID; });
            }
            else
            {
                // Fixtures missing a team are removed first, because the country filter and
                // ordering below read both teams.
                allFixturesToday.RemoveAll(delegate (Fixture fixture) { return (fixture._homeTeam == null || fixture._awayTeam == null); });
                allFixturesToday = allFixturesToday.FindAll(delegate (Fixture fixture) { return (fixture._homeTeam.Country == myClub.Country && fixture._awayTeam.Country == myClub.Country); }).OrderBy(fixture => fixture._homeTeam.GetTier()).ToList();
            }
        }

        for (int i = 0 ; i < allFixturesToday.Count ; i++)
		{	
			// A header is added whenever the competition ID differs from the previous fixture's,
			// so only consecutive fixtures of one competition share a header.
			if (currentCompetitionID == null || !currentCompetitionID.Equals(allFixturesToday[i].CompetitionID))
			{
				currentCompetitionID = allFixturesToday[i].CompetitionID;
                string compID = CompetitionManager.GetCompetitionName(currentCompetitionID);
                newsText.Add(compID);
			}

            if (allFixturesToday[i] != null && allFixturesToday[i]._homeTeam != null && allFixturesToday[i]._awayTeam != null)
            {
                string textToAdd;

                // Penalty lines name the shootout winner and put the winner's count first. For
                // example, home 3 and away 5 passes the away club, then 5, then 3. Equal penalty
                // counts fall back to the plain score line.
                if (allFixturesToday[i]._homePenalties > 0 || allFixturesToday[i]._awayPenalties > 0)
                {
                    if (allFixturesToday[i]._homePenalties > allFixturesToday[i]._awayPenalties)
                        textToAdd = String.Format(ScriptLocalization.NewsBarScorePenalties, allFixturesToday[i]._homeTeam.ClubName, allFixturesToday[i]._homeScore, allFixturesToday[i]._awayScore, allFixturesToday[i]._awayTeam.ClubName, allFixturesToday[i]._homeTeam.ClubName, allFixturesToday[i]._homePenalties, allFixturesToday[i]._awayPenalties);
                    else if (allFixturesToday[i]._homePenalties < allFixturesToday[i]._awayPenalties)
                        textToAdd = String.Format(ScriptLocalization.NewsBarScorePenalties, allFixturesToday[i]._homeTeam.ClubName, allFixturesToday[i]._homeScore, allFixturesToday[i]._awayScore, allFixturesToday[i]._awayTeam.ClubName, allFixturesToday[i]._awayTeam.ClubName, allFixturesToday[i]._awayPenalties, allFixturesToday[i]._homePenalties);
                    else
                        textToAdd = String.Format("{0} {1} - {2} {3}", allFixturesToday[i]._homeTeam.ClubName, allFixturesToday[i]._homeScore, allFixturesToday[i]._awayScore, allFixturesToday[i]._awayTeam.ClubName);
                }
                else
                {
                    textToAdd = String.Format("{0} {1} - {2} {3}", allFixturesToday[i]._homeTeam.ClubName, allFixturesToday[i]._homeScore, allFixturesToday[i]._awayScore, allFixturesToday[i]._awayTeam.ClubName);
                }
                newsText.Add(textToAdd);
            }
		}
	}

	/// <summary>
	/// Rebuilds newsText from the global player transfer history, then appends staff moves.
	/// </summary>
	public void SetupTodaysTransferMessages()
	{
		newsText.Clear();
		stringsShown = 0;

		List <TransferHistory> globalTransferHistory = TransferMarket.GetGlobalTransferHistory();
		for (int i = 0 ; i < globalTransferHistory.Count; i++)
		{
			// Only player entries with a player whose timestamp is at most five whole days before
			// the current date are shown.
			if ((DateManager.GetDate() - globalTransferHistory[i].timeStamp).Days <= 5 && globalTransferHistory[i].player != null)
			{
                string textToAdd = null;
                if (globalTransferHistory[i].fee > 0)
				{
                    // A paid entry whose from and to are the same club uses the NewsbarTopPlayer
                    // message. It shows the contract years left (expiry year minus current year)
                    // and a fee that is passed through RoundToIncrement with 1000 when it is above
                    // 5000.
                    if (globalTransferHistory[i].to != null && globalTransferHistory[i].to == globalTransferHistory[i].from)
                    {
                        int contractYears = (globalTransferHistory[i].player.GetContractExpiryYear() - DateManager.GetDate().Year);
                        int fee = globalTransferHistory[i].fee;
                        if (fee > 5000)
                            fee = (int)Utils.RoundToIncrement(fee, 1000);

                        textToAdd = string.Format(ScriptLocalization.NewsbarTopPlayer, globalTransferHistory[i].player.PlayerName, contractYears, globalTransferHistory[i].to.ClubName, Utils.GetFormattedCurrency(fee));
                    }
                    else
                        textToAdd = String.Format(ScriptLocalization.NewsBarTransfer, globalTransferHistory[i].player.PlayerName, globalTransferHistory[i].to.ClubName, globalTransferHistory[i].from.ClubName, Utils.GetFormattedCurrency(globalTransferHistory[i].fee));				
				} 
				else if (globalTransferHistory[i].fee < 0)
				{
					// A negative fee is reported as a loan.
					textToAdd = String.Format(ScriptLocalization.NewsBarLoan, globalTransferHistory[i].player.PlayerName, globalTransferHistory[i].to.ClubName, globalTransferHistory[i].from.ClubName);
				}
                else if (globalTransferHistory[i].player.LastClubID == -10 && globalTransferHistory[i].from == null)
                {
                    // A zero fee with LastClubID -10 and no source club gives the youth-promoted
                    // message; any other zero-fee move is reported as a free transfer.
                    textToAdd = String.Format(ScriptLocalization.NewsBarYouthPromoted, globalTransferHistory[i].player.PlayerName, globalTransferHistory[i].to.ClubName);
                }
                else
				{
					textToAdd = String.Format(ScriptLocalization.NewsBarFreeTransfer, globalTransferHistory[i].player.PlayerName, globalTransferHistory[i].to.ClubName);
				}
				
                if (textToAdd != null)
                {
				    newsText.Add(textToAdd);
                }
	        }
		}

		// Staff history is taken in full, with no date check.
		List <StaffTransferHistory> globalStaffTransferHistory = StaffTransferMarket.GetGlobalStaffTransferHistory();
		for (int i = 0 ; i < globalStaffTransferHistory.Count; i++)
		{
			string textToAdd = null;
			// Managers, assistant managers and coaches get an appointed or a left message
			// depending on whether to is set; other roles leave textToAdd null and add nothing.
			if (globalStaffTransferHistory[i].staff.Position == StaffType.Manager)
			{
				if (globalStaffTransferHistory[i].to != null)
				{
					textToAdd = string.Format(ScriptLocalization.NewsBarManagerAppointed, globalStaffTransferHistory[i].staff.Name, Utils.GetRoleString(globalStaffTransferHistory[i].staff.Position), globalStaffTransferHistory[i].to.ClubName, globalStaffTransferHistory[i].term);
				}
				else
				{
					textToAdd = string.Format(ScriptLocalization.NewsBarManagerSacked, globalStaffTransferHistory[i].staff.Name, Utils.GetRoleString(globalStaffTransferHistory[i].staff.Position), globalStaffTransferHistory[i].from.ClubName);
				}
			}
			else if (globalStaffTransferHistory[i].staff.Position == StaffType.AssistantManager || globalStaffTransferHistory[i].staff.Position == StaffType.Coach)
			{
				if (globalStaffTransferHistory[i].to != null)
				{
					textToAdd = string.Format(ScriptLocalization.NewsBarStaffAppointed, globalStaffTransferHistory[i].staff.Name, globalStaffTransferHistory[i].to.ClubName, Utils.GetRoleString(globalStaffTransferHistory[i].staff.Position));
				}
				else
				{
					textToAdd = string.Format(ScriptLocalization.NewsBarStaffLeft, Utils.GetRoleString(globalStaffTransferHistory[i].staff.Position), globalStaffTransferHistory[i].staff.Name, globalStaffTransferHistory[i].from.ClubName);
				}
			}

			if (textToAdd != null)
			{
				newsText.Add(textToAdd);
			}
		}

	}

	/// <summary>
	/// Chooses which builder Startup calls.
	/// </summary>
	public enum NewsType
	{
		transfers,
		results
	}
}
