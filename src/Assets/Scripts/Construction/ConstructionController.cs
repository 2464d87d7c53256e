/*
 * Schedules club facility upgrades as construction jobs, advances them, and applies the new level
 * when each job finishes. BeginNewConstructionJob sizes a job with GetDefaultJobDuration and
 * registers it on the current user's data. Every other method reads jobs back from that store
 * through GetConstructionJobs. UpdateConstruction advances every job, writes a finished job's
 * level onto its club, and drops the job from the list. For the managed club, starting and
 * finishing jobs also send board mail, and some job types unlock achievements or queue news items.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ConstructionController
{
	/// <summary>
	/// Cache of the last list fetched from the current user's jobs; every reading method overwrites
	/// it before use.
	/// </summary>
	static List<ConstructionJob> activeJobs = new List<ConstructionJob>();
	

	public static void HardReset()
	{
        if( activeJobs != null )
            activeJobs.Clear();
	}

	/// <summary>
	/// Begins a new construction job for the specified mode
	/// </summary>
	public static ConstructionJob BeginNewConstructionJob(Club club, ConstructionType type, sbyte newLevel, int cost, bool expedited = false, int upgradeNumber = 1)
	{
		// The duration depends on the club's current stadium tier and is narrowed to short. The
		// job is keyed by club id and type, which is how ExpediteConstruction and JobExists find
		// it later.
		ConstructionJob newJob = new ConstructionJob(club.ClubID, type, (short)GetDefaultJobDuration(type, newLevel, expedited, club.GetStadiumTier(), upgradeNumber), newLevel, expedited);
		DataManager.Instance.CurrentUser.RegisterConstructionJob(newJob);

		//Issue mails specific to each job type, just for flair
		if(club == GameController.Instance.GetMyClub() && GameController.Instance.GetMyClub() != null)
		{
			switch(type)
			{
				case ConstructionType.stadium:		MailManager.AddMail(Mail.MailType.UpgradeStadiumConfirmed, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1);	break;
				// The seating mail carries the capacity the new seating level would give at the
				// current stadium tier, the cost, and the club's present capacity.
				case ConstructionType.seating:		MailManager.AddMail(Mail.MailType.UpgradeSeatingConfirmed, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1,null,null,null,Club.GetCapacity(club.GetStadiumTier(),newLevel), null, cost, club.GetCapacity(true));		AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.UpgradeSeating); break;
				case ConstructionType.facilities:	MailManager.AddMail(Mail.MailType.UpgradeFacilitiesConfirmed, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1,null,null, null, cost);	AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.UpgradeFacilities); break;
				case ConstructionType.trainingGround:MailManager.AddMail(Mail.MailType.UpgradeTrainingGConfirmed, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1,null,null, null, cost); AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.UpgradeTraining); break;
				case ConstructionType.academy:		MailManager.AddMail(Mail.MailType.UpgradeAcademyConfirmed, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1,null,null, null, cost);	AchievementManager.Instance.UnlockAchievement(AchievementManager.Achievement.UpgradeYouth); break;
			}
		}

		return newJob;
	}
    
	public static void ExpediteConstruction(int clubID, ConstructionType type)
	{
		// Matches on club id and type; if several jobs share both, only the first one is
		// expedited.
		ConstructionJob job = DataManager.Instance.CurrentUser.GetConstructionJobs().FirstOrDefault(j => j._clubID == clubID && j._jobType == type);
		if(job != null)
			job.Expedite();
		else
			Debug.LogError("Trying to expedite none existant job");
	}

	public static void UpdateConstruction()
	{
		activeJobs = DataManager.Instance.CurrentUser.GetConstructionJobs();
		if(activeJobs == null) return;
		// Runs backwards so that RemoveAt(i) never shifts an entry that has not been visited yet.
		for(int i = activeJobs.Count - 1; i >=0; i--)
		{
			if(activeJobs[i].Advance())
			{
				Club managedClub = GameController.Instance.GetMyClub();
				// The club starts as the managed club. Below, it is replaced by a lookup on the
				// job's club id unless the job belongs to the managed club; in that case myClub is
				// set and completion mail is sent.
				Club club = managedClub ?? DataManager.Instance.Clubs.Find(c => c.ClubID == activeJobs[i]._clubID);
				bool myClub = false;
				if(club != null)
				{
					if(managedClub == null || activeJobs[i]._clubID != club.ClubID)
					{
						club = DataManager.Instance.Clubs.Find(c => c.ClubID == activeJobs[i]._clubID);
					}
					else
					{
						myClub = true;
					}


					switch(activeJobs[i]._jobType)
					{
						case ConstructionType.stadium:	club.SetStadiumTier(activeJobs[i]._newLevel);
						                               	if(myClub)
															MailManager.AddMail(Mail.MailType.UpgradeStadiumCompleted, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1,null,null, null, club.GetCapacity(false));
						break;
						case ConstructionType.seating:	club.SetSeatingTier(activeJobs[i]._newLevel);
						                               	if(myClub)
															MailManager.AddMail(Mail.MailType.UpgradeSeatingCompleted, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1,null,null, null, club.GetCapacity(false));
						break;
						case ConstructionType.facilities:club.FacilitiesLevel = activeJobs[i]._newLevel;
						                               	if(myClub)
															MailManager.AddMail(Mail.MailType.UpgradeFacilitiesCompleted, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1);
						break;
						case ConstructionType.trainingGround:	club.TrainingLevel = activeJobs[i]._newLevel;
										                       	if(myClub)
																{
																	MailManager.AddMail(Mail.MailType.UpgradeTrainingGCompleted, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1);
																	List<Player> players = club._squadController.GetFirstStringPlayers();
																	if(players != null && players.Count > 0)
																	{
																		// Random.Range with ints excludes the upper bound,
																		// so r always indexes a valid player.
																		int r = Random.Range(0, players.Count);
																		PanelManager.Instance.ShowTickerTapeMessage(players[r], TickerTapeEntry.TickerTapePanelType.PlayerLikeTrainingGround, null, I2.Loc.ScriptLocalization.ButtonOkay, 7, -1, -1, -1);
																	}
																	Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.NewTrainingGroundOpen);
																}
						break;
						case ConstructionType.academy:	club.YouthLevel = activeJobs[i]._newLevel;
		                               					if(myClub)
														{
															MailManager.AddMail(Mail.MailType.UpgradeAcademyCompleted, I2.Loc.ScriptLocalization.The_Board, 7, 0, -1);
															Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.NewAcademyFacilitiesOpen);
														}
						break;
					}
				}

				// Every finished job is removed here, including one whose club could not be
				// resolved and so got no level change.
				activeJobs.RemoveAt(i);
			}
		}
	}


    /// <summary>
    /// Gets the default duration (in gdays) of the job.
    /// </summary>
	public static int GetDefaultJobDuration(ConstructionType type, int newLevel, bool expedited, int stadiumLevel = 1, int increaseAmount = 1)
	{
		// A type not handled below keeps this 0.
		int jobLength = 0;
		switch (type) 
		{
			case ConstructionType.stadium:
				// Stadium: 259 plus 70 per target level, e.g. newLevel 2 gives 259 + 140 = 399.
				jobLength = 259 + (newLevel * 70);
				break;
			case ConstructionType.seating:
				// Seating: the first step costs 7 + 14 * stadiumLevel, and each extra step costs
				// 14 less than that. For example, increaseAmount 2 at stadiumLevel 3 gives 2 * 49
				// - 14 = 84.
				jobLength = (increaseAmount * (7 + (stadiumLevel * 14))) - ((increaseAmount - 1) * 14);
				break;
			case ConstructionType.facilities:
				// Facilities, training ground and academy scale linearly with the target level, at
				// 63, 42 and 49 per level; e.g. facilities level 3 gives 189.
				jobLength = newLevel * 63;
						break;
			case ConstructionType.trainingGround:
				jobLength = newLevel * 42;
				break;
			case ConstructionType.academy:
				jobLength = newLevel * 49;
				break;
		}
		return jobLength;
	}

	/// <summary>
	/// Gets the active jobs for the specified club (id)
	/// </summary>
	public static List<ConstructionJob> GetActiveJobsForClub(int clubID)
	{
		// Refreshes the cache from the user's jobs and returns a new list of matches, which is
		// empty when the club has none.
		activeJobs = DataManager.Instance.CurrentUser.GetConstructionJobs();
		return activeJobs.FindAll(j => j._clubID == clubID);
	}

	/// <summary>
	/// Checks to see if a job already exists for the same club and type
	/// </summary>
	public static bool JobExists(int clubID, ConstructionType type)
	{
		activeJobs = DataManager.Instance.CurrentUser.GetConstructionJobs();
		// True when at least one job matches both club id and type; BeginNewConstructionJob itself
		// registers a job without this check.
		return activeJobs.FirstOrDefault(j => j._clubID == clubID && j._jobType == type) != null;
	}

	/// <summary>
	/// Checks to see if a job already exists for the same club
	/// </summary>
	public static bool AnyJobExists(int clubID)
	{
		activeJobs = DataManager.Instance.CurrentUser.GetConstructionJobs();
		// Like JobExists but ignores the type, so any pending job for the club counts.
		return activeJobs.FirstOrDefault(j => j._clubID == clubID) != null;
	}
}
