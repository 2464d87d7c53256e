using UnityEngine;

/// <summary>
/// The user's youth academy. Prospects are ordinary Players with ClubID -10 (saved with all players);
/// intakes come through the season (GameController), the academy is cleared out when a new season starts,
/// and a prospect leaves the academy when he signs a contract or is released (Player.SetClub → RemoveYouth).
/// </summary>
public static class YouthManager
{
    private const int MaxYouthPlayers = 10;
    private const int NewJobIntake = 3;

    /// <summary>
    /// Null entries are free slots, so the academy never holds more than ten prospects.
    /// </summary>
    public static Player[] _youthPlayers = new Player[MaxYouthPlayers];

    public static void HardReset()
    {
        _youthPlayers = new Player[MaxYouthPlayers];
    }

    /// <summary>
    /// Rebuilds the academy from the loaded players (ClubID -10).
    /// </summary>
    public static void Load()
    {
        // Clears slots left over from an earlier game before refilling.
        HardReset();

        int slot = 0;
        // Only the first ten ClubID -10 players in Players order get a slot. Any further ones stay
        // outside the academy.
        for (int i = 0; i < DataManager.Instance.Players.Count && slot < _youthPlayers.Length; i++)
        {
            if (DataManager.Instance.Players[i].ClubID == -10)
            {
                _youthPlayers[slot] = DataManager.Instance.Players[i];
                slot++;
            }
        }
    }

    /// <summary>
    /// A youth intake for the user's club. newJob: the user has just taken the club, so the previous
    /// club's prospects leave and a first group arrives; otherwise one prospect joins (the weakest
    /// makes way when the academy is full).
    /// </summary>
    public static void GenerateNewYouth(bool newJob)
    {
        Club myClub = GameController.Instance.GetMyClub();
        if (myClub == null)
        {
            return;
        }

        int intake = 1;
        if (newJob)
        {
            // Empties every slot first, so the newcomers take free places instead of pushing out
            // the old prospects.
            ReleaseAllYouth();
            intake = NewJobIntake;
        }

        Player best = null;
        for (int i = 0; i < intake; i++)
        {
            Player youth = CreateYouthPlayer(myClub);
            // Keeps the highest-potential newcomer of this intake. On equal potential the earlier
            // one stays.
            if (youth != null && (best == null || youth.Potential > best.Potential))
            {
                best = youth;
            }
        }

        // A recommendation comes only for a single intake, and only from an academy manager whose
        // StaffID is not -1.
        if (best != null && !newJob)
        {
            Staff academyManager = myClub.GetStaffMember(StaffType.AcademyManager);
            if (academyManager != null && academyManager.StaffID != -1)
            {
                PanelManager.Instance.ShowTickerTapeMessage(academyManager, TickerTapeEntry.TickerTapePanelType.AcademyManagerRecommend, I2.Loc.ScriptLocalization.ButtonOkay, I2.Loc.ScriptLocalization.ViewProfile, 0, best._pID);
            }
        }
    }

    /// <summary>
    /// New season: every prospect not offered a contract leaves as a free agent.
    /// </summary>
    public static void ReleaseAllYouth()
    {
        for (int i = 0; i < _youthPlayers.Length; i++)
        {
            if (_youthPlayers[i] != null)
            {
                Player youth = _youthPlayers[i];
                // The slot is emptied before SetClub, so it ends up clear whatever SetClub does.
                _youthPlayers[i] = null;
                youth.SetClub(null);
            }
        }
    }

    public static void RemoveYouth(Player player)
    {
        for (int i = 0; i < _youthPlayers.Length; i++)
        {
            if (_youthPlayers[i] == player)
            {
                _youthPlayers[i] = null;
            }
        }
    }

    // a 17-year-old whose potential follows the club's level, its youth facilities and its academy manager
    private static Player CreateYouthPlayer(Club club)
    {
        int slot = GetFreeSlot(club);
        if (slot < 0)
        {
            return null;
        }

        // Random.Range(int, int) excludes its max, so the random part is -8 to 5. Example: rating
        // 60, YouthLevel 5 and manager 80 give 60 + (-8 to 5) + 4 + 5 = 61 to 74.
        float targetPotential = club.GetClubRating() + Random.Range(-8, 6) + (club.YouthLevel - 3) * 2;
        Staff academyManager = club.GetStaffMember(StaffType.AcademyManager);
        if (academyManager != null)
        {
            targetPotential += (academyManager.Rating - club.GetClubRating()) / 4f;
        }

        PlayerRole role;
        // Over 0 to 99 the odds are keeper 9%, defender 35%, midfielder 35% and forward 21%.
        int randomRole = Random.Range(0, 100);
        if (randomRole < 9)
        {
            role = PlayerRole.GoalKeeper;
        }
        else if (randomRole < 44)
        {
            role = PlayerRole.Defender;
        }
        else if (randomRole < 79)
        {
            role = PlayerRole.Midfielder;
        }
        else
        {
            role = PlayerRole.Forward;
        }

        Player youth = DataManager.Instance.GetEmptyPlayer();
        youth.GenerateAsNewPlayer(targetPotential, role, true);
        youth.Nationality = Utils.GetNationality(club.Country);
        youth.SetAsUserYouth();
        _youthPlayers[slot] = youth;
        return youth;
    }

    // an empty place in the academy; when full the prospect with the lowest potential is released
    private static int GetFreeSlot(Club club)
    {
        // Strict < picks the first of equal-potential prospects for release. The method returns -1
        // only for a zero-length array.
        int weakest = -1;
        for (int i = 0; i < _youthPlayers.Length; i++)
        {
            if (_youthPlayers[i] == null)
            {
                return i;
            }
            if (weakest < 0 || _youthPlayers[i].Potential < _youthPlayers[weakest].Potential)
            {
                weakest = i;
            }
        }

        if (weakest < 0)
        {
            return -1;
        }

        // A full academy always makes room, so the weakest prospect leaves even if the newcomer
        // turns out weaker.
        Player released = _youthPlayers[weakest];
        _youthPlayers[weakest] = null;
        released.SetClub(null);

        Staff academyManager = club.GetStaffMember(StaffType.AcademyManager);
        string sender = academyManager != null ? academyManager.Name : I2.Loc.ScriptLocalization.The_Board;
        MailManager.AddMail(Mail.MailType.YouthPlayerReleased, sender, 7, 0, -2, released);
        return weakest;
    }
}
