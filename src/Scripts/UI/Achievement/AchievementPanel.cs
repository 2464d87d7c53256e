/*
 * Builds a scrollable list of achievement rows and marks which ones are complete from the social
 * platform's achievement data. When the panel manager brings the panel in, PopulateList creates
 * one AchievementEntry for each achievement index. Only after that does it ask AchievementManager
 * for details, so the callback ProcessLoadedAchievements can find each row by its ID through
 * GetAchievementEntry. The achievementEntries list is the state these steps share. On dismissal
 * the panel saves the game once if any row reports a reward claimed during this visit.
 */
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using UnityEngine;

public class AchievementPanel : BasePanel {

    public ScrollList achievementList;
    public AchievementEntry achievementPrefab;

    /// <summary>
    /// Rows created by PopulateList, kept in creation order. Lookups and the save check in Dismiss
    /// walk this list, so it stays null until the panel is first brought in by the manager.
    /// </summary>
    private List<AchievementEntry> achievementEntries;
    //--------------------------------------------

    public override void BringIn(bool calledByManager) {
        base.BringIn(calledByManager);

        // Rows are rebuilt only on a manager-driven BringIn. PopulateList must run before the
        // details request, because the callback looks rows up in achievementEntries.
        if (calledByManager) {

            PopulateList();
            AchievementManager.GetAchievementDetails(ProcessLoadedAchievements);
        }
    }

    //--------------------------------------------

    public override void Dismiss() {
        base.Dismiss();

        // detect whether a reward was claimed and save
        if (achievementEntries != null && achievementEntries.Count > 0) {
            for (int i = 0; i < achievementEntries.Count; i++) {
                if (achievementEntries[i].RewardJustClaimed()) {
                    DataManager.Instance.SaveGame();
                    break;
                }
            }
        }
    }

    //--------------------------------------------

    private void PopulateList() {

        // achievementEntries is replaced with a new list and the ScrollList is cleared before any
        // rows are added, so rows from an earlier visit are not kept in the list.
        achievementEntries = new List<AchievementEntry>();
        achievementList.ClearList(true);

        // Each index from 0 to 98 is cast to AchievementManager.Achievement, so the rows follow
        // the enum's numeric order.
        for (int i = 0; i < 99; i++) {
            AchievementEntry entry = Instantiate<AchievementEntry>(achievementPrefab);

            entry.SetAchievement((AchievementManager.Achievement)i);
            achievementList.AddItem(entry.gameObject);
            achievementEntries.Add(entry);
        }
    }

    private void AddAndOrderAchievements() {
        achievementList.ClearList(true);

        // add completed with rewards to be collected first
        for (int i = 0; i < achievementEntries.Count; i++) {

            if (achievementEntries[i].AchievementCompleted() && !achievementEntries[i].RewardAlreadyClaimed()) {
                achievementList.AddItem(achievementEntries[i].gameObject);
            }
        }

        // incomplete achievements next
        for (int i = 0; i < achievementEntries.Count; i++) {

            if (!achievementEntries[i].AchievementCompleted()) {
                achievementList.AddItem(achievementEntries[i].gameObject);
            }
        }

        // collected completed achievements last
        for (int i = 0; i < achievementEntries.Count; i++) {

            if (achievementEntries[i].AchievementCompleted() && achievementEntries[i].RewardAlreadyClaimed()) {
                achievementList.AddItem(achievementEntries[i].gameObject);
            }
        }
    }

    //--------------------------------------------

    // callback for social platform load of achievements
    private void ProcessLoadedAchievements(IAchievement[] achievements) {
        // A null array, null elements and IDs with no matching row are all skipped, and those rows
        // are left unchanged.
        if (achievements != null) {
            for (int i = 0; i < achievements.Length; i++) {

                if (achievements[i] != null) {
                    AchievementEntry entry = GetAchievementEntry(achievements[i].id);

                    if (entry != null) {
                        entry.SetCompleted(achievements[i].completed);
                    }
                }
            }
        }
    }

    private void ProcessLoadedAchievementsEditor() {

        for (int i = 0; i < 99; i++) {
            AchievementEntry entry = GetAchievementEntry(AchievementManager.Instance.GetAchievementID((AchievementManager.Achievement)i));

            if (entry != null) {
                if (i % 3 == 0) {
                    entry.SetCompleted(true);
                }
                else {
                    entry.SetCompleted(false);
                }
            }
        }
    }

    /// <summary>
    /// Linear search by ID that returns the first matching row, or null when none matches. It is
    /// called once per loaded achievement, so a full load costs rows times achievements
    /// comparisons.
    /// </summary>
    private AchievementEntry GetAchievementEntry(string id) {
        for (int i = 0; i < achievementEntries.Count; i++) {

            if (achievementEntries[i].GetAchievementID().Equals(id)) {
                return achievementEntries[i];
            }
        }

        return null;
    }
}
