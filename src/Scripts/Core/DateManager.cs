/*
 * Keeps one in-game date in static state and works out season values from it, with each season
 * ending on June 7. SetDate jumps to any date and recomputes the day index and the first fixture
 * Tuesday. AdvanceDate steps one day, resets both at the June 7 rollover, raises DateChanged, then
 * runs each daily subsystem update in turn.
 */
using UnityEngine;
using System;
using System.Globalization;

public class DateManager {

    private static int dayIndex = 1; //doesn't reset with winter
    private static DateTime gameDate; //the ingame current date
    public static Action DateChanged;
    public static DateTime fixtureWeekOne;

    /// <summary>
    /// Clearing DateChanged drops every subscriber, so listeners must register again after a reset.
    /// </summary>
    public static void HardReset() {
        gameDate = DateTime.Today;
        DateChanged = null;
        dayIndex = 1;
        fixtureWeekOne = DateTime.Today;
    }

    public static void SetDate(String date) {
        // On a parse failure TryParse has already written the default DateTime into gameDate, and
        // nothing is recomputed or raised.
        if (!DateTime.TryParse(date, DataManager.DateCulture, DateTimeStyles.None, out gameDate)) {
            Debug.LogError("Not a valid date");
            return;
        }
        SetDate(gameDate);
    }
    public static void SetDate (DateTime newDate) {
        gameDate = newDate;

        // Dates after June 6 count from this year's June 6, the rest from last year's. Example: 10
        // June 2023 gives 4, 1 January 2024 gives 209, and 7 June gives 1, matching the reset in
        // AdvanceDate.
        if (gameDate.Month > 6 || (gameDate.Month == 6 && gameDate.Day > 6)) {
            dayIndex = gameDate.Subtract(new DateTime(gameDate.Year, 6, 6)).Days;
            fixtureWeekOne = new DateTime(GetDate().Year, 7, 1);
            // Moves to the first Tuesday on or after July 1, e.g. 4 July in 2023.
            while (fixtureWeekOne.DayOfWeek != DayOfWeek.Tuesday) {
                fixtureWeekOne = fixtureWeekOne.AddDays(1.0f);
            }
        } else {
            dayIndex = gameDate.Subtract(new DateTime(gameDate.Year - 1, 6, 6)).Days;
            fixtureWeekOne = new DateTime(GetDate().Year-1, 7, 1);
            while (fixtureWeekOne.DayOfWeek != DayOfWeek.Tuesday) {
                fixtureWeekOne = fixtureWeekOne.AddDays(1.0f);
            }
        }

        if (DateChanged != null) {
            DateChanged();
        }
    }

    public static DateTime GetDate () {
        return gameDate;
    }

    public static bool IsWeeklyProcessDay() {
        // True on Fridays, except Friday June 7, and Friday June 8 when the next year is divisible
        // by 4 (e.g. 8 June 2023, since 2024 % 4 == 0).
        if (gameDate.DayOfWeek == DayOfWeek.Friday) {
            if (gameDate.Month == 6) {
                if (gameDate.Day == 7) {
                    return false;
                } else if (gameDate.Day == 8) {
                    if ((gameDate.Year + 1) % 4 == 0) {
                        return false;
                    } else {
                        return true;
                    }
                } else {
                    return true;
                }
            }else {
                return true;
            }
        } else {
            return false;
        }
    }

    public static void AdvanceDate() {
        gameDate = gameDate.AddDays(1.0f);
        dayIndex++;
        if (gameDate.Month == 6 && gameDate.Day == 7) {
            dayIndex = 1;
            fixtureWeekOne = new DateTime(GetDate().Year, 7, 1);
            while (fixtureWeekOne.DayOfWeek != DayOfWeek.Tuesday) {
                fixtureWeekOne = fixtureWeekOne.AddDays(1.0f);
            }
        }

        // Listeners run before the subsystem updates below, so those updates have not yet happened
        // when they see the new date.
        if (DateChanged != null) {
            DateChanged();
        }

        //cycle mail and ticker
        MailManager.AdvanceDate (1);
        TickerTapeList.AdvanceDay();

        //update recruitment
        JobManager.UpdateJobs();

        //transfer market update
        TransferMarket.DailyUpdate();

        //staff market update
        StaffTransferMarket.DailyUpdate();

        ConstructionController.UpdateConstruction();

        //club updates
        Club myClub = GameController.Instance.GetMyClub();
        if (myClub != null) {
            myClub._squadController.CheckForAndWarnAboutEndingContracts();
            myClub._staffController.CheckForAndWarnAboutEndingContracts();
            myClub._financeController.CheckSponsorshipRenewals();
            myClub._financeController.UpdateStadiumAdvertoserEmails();
            myClub.CheckDailyMessage();
        }
    }

    public static int GetDayIndex() {
        return dayIndex;
    }

    public static int GetWeek() {
        // Integer division, so days 1 to 6 give week 0.
        return GetDayIndex() / 7;
    }

    public static int GetFixtureWeek() {
        // A date 7 days after fixtureWeekOne gives 2; division truncates toward zero, so up to 6
        // days before it still gives 1.
        return ((gameDate.Subtract(fixtureWeekOne)).Days / 7) + 1;
    }

    public static int GetWeeksUntilEndOfSeason() {
        return ((GetEndOfSeasonDate() - gameDate).Days / 7);
    }

    public static DateTime GetEndOfSeasonDate() {
        // On June 7 itself this returns today, so GetWeeksUntilEndOfSeason gives 0; from June 8
        // the end moves to next year.
        if (gameDate.Month < 6 || (gameDate.Month == 6 && gameDate.Day < 8)) {
            return new DateTime(gameDate.Year, 6, 7);
        } else {
            return new DateTime(gameDate.Year + 1, 6, 7);
        }
    }
}
