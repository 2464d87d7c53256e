using System;
using System.Collections.Generic;

/// <summary>
/// The job market: the director's jobs open at other clubs.
/// Each vacancy stays open for a while (Job._expiry, in days); an expired or taken vacancy makes room for a new one.
/// </summary>
public static class JobManager
{
    const int MaxVacancies = 12;
    const int VacancyLength = 56;

    static List<Job> s_jobs;
    static int s_lastJobIndex;
    static DateTime s_lastUpdate;

    public static Action JobsUpdated;

    public static Job[] GetJobs()
    {
        if (s_jobs == null)
        {
            GenerateVacancies(false);
        }
        return s_jobs.ToArray();
    }

    /// <summary>
    /// Index (in GetJobs) of the vacancy that opened last
    /// </summary>
    public static int GetLastJobIndex()
    {
        return s_lastJobIndex;
    }

    public static void ClearJobs()
    {
        s_jobs = new List<Job>();
        s_lastJobIndex = 0;

        if (JobsUpdated != null)
        {
            JobsUpdated();
        }
    }

    /// <summary>
    /// Fills the market with vacancies; a new season's vacancies replace last season's
    /// </summary>
    public static void GenerateVacancies(bool newSeason)
    {
        if (s_jobs == null || newSeason)
        {
            s_jobs = new List<Job>();
            s_lastJobIndex = 0;
        }
        s_jobs.RemoveAll(j => !IsVacancyOpen(j._club));

        List<Club> candidates = GetCandidates();
        while (s_jobs.Count < MaxVacancies && candidates.Count > 0)
        {
            // spread the expiry so that the market changes a little every day
            Club club = candidates[UnityEngine.Random.Range(0, candidates.Count)];
            candidates.Remove(club);
            s_jobs.Add(new Job(club, UnityEngine.Random.Range(1, VacancyLength + 1)));
            s_lastJobIndex = s_jobs.Count - 1;
        }
        s_lastUpdate = DateManager.GetDate();

        if (JobsUpdated != null)
        {
            JobsUpdated();
        }
    }

    /// <summary>
    /// Ages the vacancies by the days passed since the last update; expired or filled vacancies are replaced by new ones
    /// </summary>
    public static void UpdateJobs()
    {
        if (s_jobs == null)
        {
            GenerateVacancies(false);
            return;
        }

        DateTime today = DateManager.GetDate();
        int daysPassed = Math.Max(0, (today - s_lastUpdate).Days);
        s_lastUpdate = today;

        List<Club> candidates = null;
        for (int i = s_jobs.Count - 1; i >= 0; i--)
        {
            s_jobs[i]._expiry -= daysPassed;
            if (s_jobs[i]._expiry <= 0 || !IsVacancyOpen(s_jobs[i]._club))
            {
                if (candidates == null)
                {
                    candidates = GetCandidates();
                }
                if (candidates.Count > 0)
                {
                    Club club = candidates[UnityEngine.Random.Range(0, candidates.Count)];
                    candidates.Remove(club);
                    s_jobs[i] = new Job(club, VacancyLength);
                    s_lastJobIndex = i;
                }
                else
                {
                    s_jobs.RemoveAt(i);
                    if (s_lastJobIndex >= s_jobs.Count)
                    {
                        s_lastJobIndex = Math.Max(0, s_jobs.Count - 1);
                    }
                }
            }
        }

        if (s_jobs.Count < MaxVacancies)
        {
            GenerateVacancies(false);
        }
        else if (JobsUpdated != null)
        {
            JobsUpdated();
        }
    }

    // clubs in league play, other than the user's, whose job the user can apply for
    private static bool IsVacancyOpen(Club club)
    {
        User user = DataManager.Instance.CurrentUser;
        return club != null &&
            club.ClubID != user.club &&
            club.GetCurrentLeague() != null &&
            club.GetTier(true) <= CompetitionManager.GetLeagueCountForCountry(club.Country) &&
            user.CanApplyForJob(club);
    }

    private static List<Club> GetCandidates()
    {
        return DataManager.Instance.Clubs.FindAll(c => IsVacancyOpen(c) && !s_jobs.Exists(j => j._clubID == c.ClubID));
    }
}
