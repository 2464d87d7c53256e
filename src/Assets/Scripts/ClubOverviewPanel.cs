/*
 * Fills a club overview screen and handles applying for that club's job. BringIn picks which club
 * to show: the player's own club, or one chosen earlier through ShowClubJobID. It copies that
 * club's ground, facilities, finances, staff, kit, reputation and target into whichever Text and
 * GameObject references are assigned, and skips any that are left empty. The club it picks stays
 * in a field. ApplyPressed and OnViewLeagueTable later act on that same club, so BringIn must run
 * before they do.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ClubOverviewPanel : BasePanel
{
    /// <summary>
    /// Club ID to show, set by ShowClubJobID. The default -1 means the player's own club is shown
    /// instead.
    /// </summary>
    private int showClubJobID = -1;

    public Text clubName;
    public Text stadium;
    public Text capacity;
    public Text stadiumLevel;
    public Text facilitiesLevel;
    public Text trainingGrndLevel;
    public Text youthLevel;
    public Text stadiumLevelString;
    public Text facilitiesLevelString;
    public Text trainingGrndLevelString;
    public Text youthLevelString;
    public Text country;
    public Text currentPosition;
    public Text playingStyle;
    public Text boardStyle;
    public Text financialHealth;
    public Text bankBalance;
    public Text profitLoss;
    public Text wageBudget;
    public Text wageBill;
    public Text availableFunds;
    public Text fanbase;
    public Avatar managerAvatar;
    public Text managerName;
    public Text staffRating;
    public Text squadRating;
    public Text jobTextTitle;
    public Text jobText;
    public Text Leaguename;

    public KitColorer[] Kits;
    public Text reputation;
    public Text targetText;
    public GameObject hitExpectationsImg;
    public GameObject belowExpectationsImg;
    public GameObject leagueTableBtn;
    public CompetitionDisplay_Panel leagueTable;
    public InterviewPanel interviewPanel;
    public ResignPopup resignPopUp;
    public ClubBadge _badge;
    public GameObject increaseFanbaseBtn;
    /// <summary>
    /// The club chosen in the last BringIn. ApplyPressed and OnViewLeagueTable read it without
    /// looking it up again.
    /// </summary>
    private Club club;
    public Image countryBadge;
    /// <summary>
    /// Child StaffOverview components, gathered on the first UpdateStaff call and reused after
    /// that.
    /// </summary>
    private StaffOverview[] staffOverview;
    public Text monthWage;
    public Text winBonus, drawBonus, hitTargetBonus;
    /// <summary>
    /// How the player reached this panel, passed in through ShowClubJobID. ApplyPressed checks it
    /// for the AnyClub path.
    /// </summary>
    private InterviewPanel.InterviewType interviewType;
    public OrientationSelectPanel _orientationPanel;


    public override void BringIn(bool calledByManager) 
    {
        base.BringIn(calledByManager);

        // The displayed values are only rebuilt when the panel manager calls this. Other calls
        // just run the base behaviour and the wage block at the end.
        if (calledByManager)
        {
            // A GameObject named "Board - Club Overview" always shows the player's club, even if a
            // job club ID was set earlier.
            if (showClubJobID == -1 || gameObject.name.Equals("Board - Club Overview"))
            {
                club = GameController.Instance.GetMyClub();
            }
            else
            {
                club = DataManager.Instance.Clubs.Find((Club c) => { return c.ClubID == showClubJobID; });
            }
            if (club == null)
            {
                Debug.LogError("No valid club to display on overview panel");
                // Returning here also skips the wage and bonus fields at the end of the method.
                return;
            }
            
            League league = club.GetCurrentLeague();

            if (increaseFanbaseBtn != null)
            {
                increaseFanbaseBtn.SetActive(club.CanIncreaseFanbase());
            }
            
            if (_badge != null)
            {
                _badge.SetBadge(club);
            }

            if (countryBadge != null)
            {
                AvatarManager.Instance.SetCountryBadge((int)club.Country, countryBadge);
            }
            
            if (clubName)
            {
                clubName.text = club.ClubName;
            }

            if (stadium)
            {
                stadium.text = club.GetGroundName();
            }

            if (capacity)
            {
                // The "#,#" format adds group separators, so 45000 becomes "45,000" in a culture
                // that uses commas. A capacity of 0 formats as an empty string.
                capacity.text = club.GetCapacity(true).ToString("#,#");
            }

            if(stadiumLevel != null)
            {
                stadiumLevel.text = club.GetStadiumTier().ToString();
            }

            if (facilitiesLevel)
            {
                facilitiesLevel.text = club.FacilitiesLevel.ToString();
            }

            if (trainingGrndLevel)
            {
                trainingGrndLevel.text = club.TrainingLevel.ToString();
            }

            if (youthLevel)
            {
                youthLevel.text = club.YouthLevel.ToString();
            }
            if (stadiumLevelString != null)
            {
                stadiumLevelString.text = club.GetStadiumRatingString();
            }
            if (facilitiesLevelString != null)
            {
                facilitiesLevelString.text = club.GetStadiumFacilitiesRatingString();
            }
            if (trainingGrndLevelString != null)
            {
                trainingGrndLevelString.text = club.GetTrainingGroundRatingString();
            }
            if (youthLevelString != null)
            {
                youthLevelString.text = club.GetAcademyRatingString();
            }

            if (country)
            {
                country.text = CompetitionManager.GetCountryName(club.Country);
            }

            if (currentPosition)
            {
                currentPosition.text = club.GetCurrentPositionString();
            }

            if (Leaguename)
            {
                Leaguename.text = league.Name();
            }

            if (playingStyle)
            {
                playingStyle.text = Utils.GetPlayingStyleString((int)club.PlayingStyle);
            }

            if (boardStyle)
            {
                boardStyle.text = club.GetBoardStyleString();
            }

            if (financialHealth)
            {
                financialHealth.text = club._financeController.GetFinancialHealthString();
            }

            if (bankBalance)
            {
                bankBalance.text = Utils.GetFormattedCurrency(club._financeController.Balance);
            }

            if (profitLoss)
            {
                profitLoss.text = Utils.GetFormattedCurrency(club._financeController.GetAnnualNet());
            }

            if (wageBudget)
            {
                wageBudget.text = Utils.GetFormattedCurrency(club._financeController.GetWeeklyWageBudget());
            }

            if (wageBill)
            {
                wageBill.text = Utils.GetFormattedCurrency(club._financeController.GetTotalWageBill(true));
            }

            if (availableFunds)
            {
                availableFunds.text = Utils.GetFormattedCurrency(club._financeController.GetRemainingTransferBudget());
            }

            if (fanbase)
            {
                fanbase.text = club.Fanbase.ToString();
            }
            // The manager is looked up again for each field. The avatar and the name are set only
            // when the club has a manager, so with no manager they keep whatever they showed
            // before.
            if (managerAvatar && club._staffController.GetStaffMember(StaffType.Manager) != null)
            {
                managerAvatar.SetFromSeed(club._staffController.GetStaffMember(StaffType.Manager)._avatarID);
            }
            if (managerName && club._staffController.GetStaffMember(StaffType.Manager) != null)
            {
                managerName.text = club._staffController.GetStaffMember(StaffType.Manager).Name;
            }
            if (staffRating)
            {
                staffRating.text = club.GetStaffRating().ToString();
            }
            if (squadRating)
            {
                squadRating.text = club.GetClubRating().ToString();
            }

            // KitStyle counts from 1, so KitStyle 2 shows Kits[1] and hides every other kit. If
            // KitStyle is 0 or larger than the array, every kit is hidden.
            for (int i = 0; i < Kits.Length; i++)
            {
                if (i == club.KitStyle - 1)
                {
                    Kits[i].gameObject.SetActive(true);
                    Kits[i].SetColors(Utils.HexToColor(club.Color1), Utils.HexToColor(club.Color2));
                }
                else
                {
                    Kits[i].gameObject.SetActive(false);
                }
            }
            if (reputation != null)
            {
                // The reputation is a rating average plus the facilities level, capped at 100.
                // Example with a manager: manager 60, staff 50 and club 70 give 180/3 = 60, and
                // facilities 3 makes 63. Example without a manager: staff 50 and club 70 give
                // 120/3 = 40, plus the facilities level.
                Staff manager = club.GetStaffMember(StaffType.Manager);
                float repValue = 0;
                if (manager != null)
                {
                    repValue = (manager.Rating + club.GetStaffRating() + club.GetClubRating())/3f;
                }
                else
                {
                    repValue = (club.GetStaffRating() + club.GetClubRating())/3f;
                }
                repValue += (float)club.FacilitiesLevel;
                repValue = Mathf.Min(repValue, 100);
                // The cast to int cuts off the fraction, so 63.9 shows as "63".
                reputation.text = ((int)repValue).ToString();
            }
            if (jobText)
            {
                // The minimum candidate rating is six below the club rating. A club rated 72 asks
                // for 66.
                jobText.text = string.Format(I2.Loc.ScriptLocalization.CandidatesRequiredMinRating, club.GetClubRating() - 6f);
            }

            if (targetText != null)
            {
                targetText.text = club.GetExpectedFinishAsString();
            }
            if (hitExpectationsImg != null && belowExpectationsImg != null)
            { 
                // A current rank number equal to or lower than the expected rank counts as meeting
                // expectations. Example: expected 5th, currently 3rd shows the hit image.
                if (club.GetCurrentRank() <= club.ExpectedRank)
                {
                    hitExpectationsImg.SetActive(true);
                    belowExpectationsImg.SetActive(false);
                }
                else
                {
                    hitExpectationsImg.SetActive(false);
                    belowExpectationsImg.SetActive(true);
                }
            }

            DateTime date = DateManager.GetDate();
            if (leagueTableBtn != null)
            {
                // The league table button shows from October through April (months 10–12 and 1–4).
                // It is hidden from May through September.
                if (date.Month > 9 || date.Month < 5)
                {
                    leagueTableBtn.SetActive(true);
                }
                else
                {
                    leagueTableBtn.SetActive(false);
                }
            }

            UpdateStaff(club);
        }

        // This block sits outside the calledByManager check, so it uses whichever club the last
        // full BringIn stored.
        if(monthWage != null)
        {
            monthWage.text = club.GetMonthlyWageCalc().ToString();
        }
        if (winBonus != null)
        {
            winBonus.text = club.GetWinBonusCalc().ToString();
        }
        if (drawBonus != null)
        {
            drawBonus.text = club.GetDrawBonusCalc().ToString();
        }
        if (hitTargetBonus != null)
        {
            hitTargetBonus.text = club.GetHitTargetBonusCalc().ToString();
        }
    }
    /// <summary>
    /// Call this before BringIn. The ID is resolved into a club only when the manager next brings
    /// the panel in.
    /// </summary>
    public void ShowClubJobID(int clubID, InterviewPanel.InterviewType fromInterviewType)
    {
        showClubJobID = clubID;
        interviewType = fromInterviewType;
    }

    public void UpdateStaff(Club club)
    {
        // The cache is filled once. StaffOverview children added later are not picked up, and
        // GetComponentsInChildren with no argument skips inactive objects.
        if (staffOverview == null)
        {
            staffOverview = GetComponentsInChildren<StaffOverview>();
        }
        for (int i = 0; i < staffOverview.Length; ++i)
        {
            staffOverview[i].UpdateDisplayData(club);
        }
    }

    public void ApplyPressed()
    {
         // A player with no club takes the job directly. A player who already has a club goes
         // through the resign popup instead.
         if (GameController.Instance.GetMyClub() == null)
        {
            // In AnyClub mode the player can take the club without passing CanApplyForJob. The
            // club is handed to the orientation panel if one is assigned, or else set right away.
            if (interviewType == InterviewPanel.InterviewType.AnyClub)
            {
                if(_orientationPanel != null)
                {
                    _orientationPanel.myClub = club;
                    _orientationPanel.anyClub = true;
                    _orientationPanel.BringIn();
                }
                else
                {
                    GameController.Instance.SetClub(club, false, true);
                } 
                // The coin charge runs whichever way the club was taken. It is 10000 if the
                // "BonusReceived" preference is 1, otherwise 5000.
                if (PlayerPrefs.GetInt("BonusReceived", 0) == 1)
                {
                    DataManager.Instance.CurrentUser.AddCoins(-10000);
                }
                else
                {
                    DataManager.Instance.CurrentUser.AddCoins(- 5000);
                }
            }
            else if (DataManager.Instance.CurrentUser.CanApplyForJob(club))
            {
                if (_orientationPanel != null)
                {
                    _orientationPanel.myClub = club;
                    _orientationPanel.BringIn();
                }
                else
                {
                    GameController.Instance.SetClub(club);
                }
            }
            else
            {
                // The player lacks the needed qualification, so the interview panel opens on its
                // coaching badge warning.
                if (interviewPanel != null)
                {
                    interviewPanel.BringInBadgeWarning();
                }
            }
        }
        else
        {
            if (resignPopUp != null)
            {
                // The target club is stored on the popup. Its ResignPressed can then move the
                // player straight to this club.
                resignPopUp.SetResignToJoinClub(club);
                resignPopUp.BringIn();
            }
        }
    }

    public void OnViewLeagueTable()
    {
        if (leagueTable != null)
        {
            leagueTable.SetStartLeague(club);
            leagueTable.BringIn();
        }
    }
}
