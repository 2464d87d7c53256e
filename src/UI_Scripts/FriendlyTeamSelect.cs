/*
 * Fills the friendly opponent list when the panel manager brings the panel in. A top-tier club
 * gets the biggest clubs by fanbase for free. A lower-tier club gets a mix of paid and free
 * opponents drawn at random from fanbase bands. Any entries left unfilled are hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class FriendlyTeamSelect : BasePanel
{
    public List<FriendlyTeam> teams;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            SetupTeams();
        }
    }

    private void SetupTeams()
    {
        Club myClub = GameController.Instance.GetMyClub();
        
        if(myClub == null)
        {
            return;
        }
        
        // The clubs are sorted by fanbase, largest first, and the first teams.Count are taken.
        // Each is offered at fee 0.
        if (myClub.GetTier() == 1)
        {
            List<Club> allClubs = DataManager.Instance.Clubs.FindAll(c => c.ClubID != myClub.ClubID).OrderByDescending(c => c.Fanbase).ToList().GetRange(0, teams.Count);

            for (int i = 0; i < allClubs.Count; i++)
            {
                teams[i].SetTeam(allClubs[i], 0, this);
            }
            
            for (int i = allClubs.Count; i < teams.Count; i++)
            {
                teams[i].SetTeam(null, 0, this);
            }
        }
        else
        {
            int teamsUpdated = 0;
            int teamsLeft = 0;

            // Each band fills up to a third of the slots: clubs above 3.5M fans at 5000, clubs
            // between 2.5M and 3.5M at 3000, and clubs between 1M and 2.5M for free. Lists are
            // shuffled, so picks change on each visit.
            List<Club> superClubs = DataManager.Instance.Clubs.FindAll(c => c.Fanbase > 3500000 && c.ClubID != myClub.ClubID).ToList();
            Utils.Shuffle(superClubs);
            if (superClubs != null && superClubs.Count > 0)
            {
                for (int i = 0; i < teams.Count / 3; i++)
                {
                    if (i >= superClubs.Count)
                    {
                        break;
                    }
                    teams[teamsUpdated].SetTeam(superClubs[i], 5000, this);
                    teamsUpdated++;
                }
            }

            // A shortfall carries into the next band. For example, with 9 slots and 1 super club,
            // teamsLeft is 2, so up to 5 big clubs are placed. The next check then compares
            // against 6.
            if (teamsUpdated < (teams.Count / 3))
            {
                teamsLeft = (teams.Count / 3) - teamsUpdated;
            }
            else
            {
                teamsLeft = 0;
            }

            List<Club> bigTeams = DataManager.Instance.Clubs.FindAll(c => c.Fanbase > 2500000 && c.Fanbase < 3500000 && c.ClubID != myClub.ClubID).ToList();
            Utils.Shuffle(bigTeams);
            if (bigTeams != null && bigTeams.Count > 0)
            {
                for (int i = 0; i < (teams.Count / 3) + teamsLeft; i++)
                {
                    if (i >= bigTeams.Count)
                    {
                        break;
                    }
                    teams[teamsUpdated].SetTeam(bigTeams[i], 3000, this);
                    teamsUpdated++;
                }
            }

            if(teamsUpdated < ((teams.Count / 3) * 2))
            {
                teamsLeft = ((teams.Count / 3) * 2) - teamsUpdated;
            }
            else
            {
                teamsLeft = 0;
            }

            List<Club> tier2Teams = DataManager.Instance.Clubs.FindAll(c => c.Fanbase > 1000000 && c.Fanbase < 2500000 && c.ClubID != myClub.ClubID).ToList();
            Utils.Shuffle(tier2Teams);
            if (tier2Teams != null && tier2Teams.Count > 0)
            {
                for (int i = 0; i < (teams.Count / 3) + teamsLeft; i++)
                {
                    if (i >= tier2Teams.Count)
                    {
                        break;
                    }
                    teams[teamsUpdated].SetTeam(tier2Teams[i], 0, this);
                    teamsUpdated++;
                }
            }

            // Entries past the last filled slot are hidden by passing a null club.
            for (int i = teamsUpdated; i < teams.Count; i++)
            {
                teams[i].SetTeam(null, 0, this);
            }
        }
    }
}
