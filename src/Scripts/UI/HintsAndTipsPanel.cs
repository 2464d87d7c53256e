/*
 * Rates eleven aspects of the user's club as Poor, Okay or Good and shows each one as a coloured
 * image and a localized tip. When the panel manager brings the panel in, BringIn walks every
 * HintType and asks GetHealth for a rating computed from the club, squad, league or finances. It
 * then colours the matching image with SetImageColour and fills the matching text from
 * GetHealthText. The image and text arrays are indexed by HintType value, so their slot order must
 * match the enum. The static SetConfidenceImage reuses the same three colours for board confidence
 * on BoardSnapshotPanel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class HintsAndTipsPanel : BasePanel {

    /// <summary>
    /// Values run from 0 to 10, and Max (11) is the count that sizes the arrays and bounds the
    /// loop. A new hint must go before Max and needs a case in both GetHealth and GetHealthText.
    /// Without those cases it falls to Okay and a null tip.
    /// </summary>
    public enum HintType {

        ManagerRating = 0,
        ManagerMorale,
        StaffRating,
        SquadRating,
        SquadMorale,
        SquadFitness,
        Injuries,
        AverageAge,
        Playstyle,
        Atrractiveness,
        ProfitLoss,
        
        Max

    }

    /// <summary>
    /// Ordered from worst to best. SetImageColour maps these to red, yellow and green.
    /// </summary>
    public enum Health {
        Poor,
        Okay,
        Good
		
    }

    /// <summary>
    /// Slot i belongs to (HintType)i. Null slots are skipped in BringIn, so a hint can be left out
    /// of the layout.
    /// </summary>
    public Image[] ratingImage = new Image[(int)HintType.Max];
    public Text[] ratingText = new Text[(int)HintType.Max];
	
    //---------------------------------------------------

    public override void BringIn(bool calledByManager) {

        base.BringIn(calledByManager);

        if (calledByManager) {

            // Each hint is rated and shown on its own. GetHealth fetches the club again on every
            // call, so there are eleven lookups per BringIn.
            for (int i = 0; i < (int)HintType.Max; i++) {
                HintType type = (HintType)i;

                Health health = GetHealth(type);

                if (ratingImage[i] != null) {
                    SetImageColour(ratingImage[i], health);
                }

                if (ratingText[i] != null) {
                    ratingText[i].text = GetHealthText(type, health);
                }
            }
        }
    }

    //---------------------------------------------------

    private Health GetHealth(HintType hintType) {

        Club myClub = GameController.Instance.GetMyClub();

        // Without a club, every hint reads Okay.
        if (myClub == null) {
            return Health.Okay;
        }

        switch (hintType) {

            case HintType.ManagerRating: {

                    Staff manager = myClub.GetStaffMember(StaffType.Manager);

                    if (manager != null) {

                        // Compared against the club rating with a band from -2 to +3. With
                        // whole-number ratings and a club rating of 70, a manager at 74 is Good,
                        // 69 to 73 is Okay, and 68 or below is Poor. With no manager, the case
                        // breaks and the method's final Okay is returned.
                        if (manager.Rating > myClub.GetClubRating() + 3) {
                            return Health.Good;
                        } else {

                            if (manager.Rating > myClub.GetClubRating() - 2) {
                                return Health.Okay;
                            } else {
                                return Health.Poor;
                            }
                        }
                    }

                    break;
                }

            case HintType.ManagerMorale: {
                    Staff manager = myClub.GetStaffMember(StaffType.Manager);

                    if (manager != null) {

                        // Both thresholds are strict: morale of exactly 70 is Okay and exactly 50
                        // is Poor. In the squad morale case, by contrast, 50 is Okay.
                        if (manager.Morale > 70f) {
                            return Health.Good;
                        } else {

                            if (manager.Morale > 50f) {
                                return Health.Okay;
                            } else {
                                return Health.Poor;
                            }
                        }
                    }

                    break;
                }

            case HintType.StaffRating: {

                    int staffRating = myClub.GetStaffRating();

                    // Same band as the manager rating, using the staff rating instead. Against a
                    // club rating of 70, a staff rating of 73 is Okay.
                    if (staffRating > myClub.GetClubRating() + 3) {
                        return Health.Good;
                    } else {

                        if (staffRating > myClub.GetClubRating() - 2) {
                            return Health.Okay;
                        } else {
                            return Health.Poor;
                        }
                    }
                }

            case HintType.SquadRating: {

                    League league = myClub.GetCurrentLeague();

                    if (league != null) {

                        int leagueRating = league.GetAverageSquadRating();

                        // The band is symmetric here. Against a league average of 65, above 68 is
                        // Good, 63 to 68 is Okay, and 62 or below is Poor. Without a league, the
                        // case breaks to the final Okay.
                        if (myClub.GetClubRating() > leagueRating + 3) {
                            return Health.Good;
                        } else {

                            if (myClub.GetClubRating() > leagueRating - 3) {
                                return Health.Okay;
                            } else {
                                return Health.Poor;
                            }
                        }
                    }

                    break;
                }

            case HintType.SquadMorale: {

                    List<Player> players = myClub._squadController.GetPlayers();
                    float averageMorale = 0f;

                    for (int i = 0; i < players.Count; i++) {
                        averageMorale += players[i].Morale;
                    }

                    // The average includes injured players. With no players, 0f divided by 0 gives
                    // NaN, which fails both tests and yields Poor.
                    averageMorale /= players.Count;

                    if (averageMorale > 70f) {
                        return Health.Good;
                    }

                    if (averageMorale >= 50f) {
                        return Health.Okay;
                    }

                    return Health.Poor;
                }

            case HintType.SquadFitness: {

                    List<Player> players = myClub._squadController.GetPlayers();
                    float averageFitness = 0f;
                    int playersCounted = 0;

                    // Injured players are left out of the average. If every player is injured or
                    // the squad is empty, the average stays 0 and the result is Poor.
                    for (int i = 0; i < players.Count; i++) {

                        if (!players[i].IsInjured()) {
                            playersCounted++;
                            averageFitness += players[i].Fitness;
                        }

                    }

                    if (playersCounted > 0) {
                        averageFitness /= playersCounted;
                    }

                    if (averageFitness > 90f) {
                        return Health.Good;
                    }

                    if (averageFitness >= 70f) {
                        return Health.Okay;
                    }

                    return Health.Poor;
                }

            case HintType.Injuries: {

                    List<Player> players = myClub._squadController.GetPlayers();
                    int injuryCount = 0;

                    for (int i = 0; i < players.Count; i++) {

                        if (players[i].IsInjured()) {
                            injuryCount++;
                        }
                    }

                    // Counts injured players across the whole squad: none is Good, one to three is
                    // Okay, and four or more is Poor.
                    if (injuryCount == 0) {
                        return Health.Good;
                    }

                    if (injuryCount <= 3) {
                        return Health.Okay;
                    }

                    return Health.Poor;
                }

            case HintType.AverageAge: {

                    // Uses the first-string players, and falls back to the whole squad when that
                    // list is null or empty.
                    List<Player> players = myClub._squadController.GetFirstStringPlayers();

                    if (players == null || players.Count == 0) {
                        players = myClub._squadController.GetPlayers();
                    }

                    int averageAge = 0;

                    for (int i = 0; i < players.Count; i++) {
                        averageAge += players[i].GetAge();
                    }

                    // Integer division truncates the mean. For example, ages summing to 283 over
                    // 11 players give 25, which is Okay (24 to 28). Under 24 is Good, and 29 or
                    // over is Poor.
                    averageAge /= players.Count;

                    if (averageAge < 24) {
                        return Health.Good;
                    }

                    if (averageAge < 29) {
                        return Health.Okay;
                    }

                    return Health.Poor;
                }

            case HintType.Playstyle: {

                    float style = myClub._squadController.GetStyleRating();

                    // Above 2 is Good, 0 up to 2 is Okay, and any negative style rating is Poor.
                    if (style > 2f) {
                        return Health.Good;
                    }
                    if (style >= 0f) {
                        return Health.Okay;
                    }

                    return Health.Poor;

                }

            case HintType.Atrractiveness: {

                    float attractiveness = myClub.GetClubAttractiveness();

                    // Attractiveness must clearly exceed the club rating to rate above Poor. With
                    // a club rating of 60, above 66 is Good, above 62 up to 66 is Okay, and 62 or
                    // less is Poor.
                    if (attractiveness > myClub.GetClubRating() + 6) {
                        return Health.Good;
                    } else {

                        if (attractiveness > myClub.GetClubRating() + 2) {
                            return Health.Okay;
                        } else {
                            return Health.Poor;
                        }
                    }
                }

            case HintType.ProfitLoss: {

                    // Annual net result per fan. Clubs for which GetTier(true) is 1 get a wider
                    // band: above 10 is Good, and -8 up to 10 is Okay. Other tiers use a narrower
                    // one: above 2.5 is Good, and -2 up to 2.5 is Okay. For example, a ratio of -5
                    // is Okay in tier 1 but Poor elsewhere.
                    float profitLossRatio = myClub._financeController.GetAnnualNet() / myClub.Fanbase;

                    if (myClub.GetTier(true) == 1) {
                        if (profitLossRatio > 10f) {
                            return Health.Good;
                        }
                        if (profitLossRatio >= -8f) {
                            return Health.Okay;
                        }
                        return Health.Poor;
                    }

                    if (profitLossRatio > 2.5f) {
                        return Health.Good;
                    }
                    if (profitLossRatio >= -2f) {
                        return Health.Okay;
                    }
                    return Health.Poor;
                }

            // Max and any other value fall back to Okay.
            default: {
                return Health.Okay;
            }
        }

        // Reached from the cases that break when the manager or the league is missing.
        return Health.Okay;
    }

    /// <summary>
    /// Static so that SetConfidenceImage can share it. A null image is ignored, and an unrecognised
    /// Health leaves the colour unchanged. Channels are written as 0-255 values divided by 255
    /// because Color takes values from 0 to 1.
    /// </summary>
    private static void SetImageColour(Image image, Health health) {

        if (image == null) {
            return;
        }

        switch (health) {

            case Health.Good: {
                image.color = new Color(80f / 255f, 185f / 255f, 72f / 255f);
                break;
            }

			case Health.Okay: {
                image.color = new Color(255f / 255f, 216f / 255f, 0f / 255f);
                break;
            }

			case Health.Poor: {
                image.color = new Color(255f / 255f, 0f / 255f, 0f / 255f);
                break;
            }

            default: {
                break;
            }
        }
    }

    /// <summary>
    /// Returns the localized tip for each hint and rating pair from ScriptLocalization. Each
    /// string.Format call has no arguments, so no values are substituted into the text. Any pair
    /// without a case, including HintType.Max, ends at the final null, which BringIn assigns to the
    /// text as it is.
    /// </summary>
    private string GetHealthText(HintType hintType, Health health) {

        switch (hintType) {

            case HintType.ManagerRating: {

                    switch (health) {

                        case Health.Good: {
                                return string.Format(ScriptLocalization.TipsManagerRatingGood);
                            }

                        case Health.Okay: {
                                return string.Format(ScriptLocalization.TipsManagerRatingOkay);
                            }

                        case Health.Poor: {
                                return string.Format(ScriptLocalization.TipsManagerRatingPoor);
                            }
                    }
                    break;
                }

            case HintType.ManagerMorale: {

                    switch (health) {

                        case Health.Good: {
                                return string.Format(ScriptLocalization.TipsManagerMoraleGood);
                            }

                        case Health.Okay: {
                                return string.Format(ScriptLocalization.TipsManagerMoraleOkay);
                            }

                        case Health.Poor: {
                                return string.Format(ScriptLocalization.TipsManagerMoralePoor);
                            }
                    }
                    break;
                }

            case HintType.StaffRating: {

                    switch (health) {

                        case Health.Good: {
                                return string.Format(ScriptLocalization.TipsStaffRatingGood);
                            }

                        case Health.Okay: {
                                return string.Format(ScriptLocalization.TipsStaffRatingOkay);
                            }

                        case Health.Poor: {
                                return string.Format(ScriptLocalization.TipsStaffRatingPoor);
                            }
                    }
                    break;
                }

            case HintType.SquadRating: {

                    switch (health) {

                        case Health.Good: {
                                return string.Format(ScriptLocalization.TipsSquadRatingGood);
                            }

                        case Health.Okay: {
                                return string.Format(ScriptLocalization.TipsSquadRatingOkay);
                            }

                        case Health.Poor: {
                                return string.Format(ScriptLocalization.TipsSquadRatingPoor);
                            }
                    }
                    break;
                }

            case HintType.SquadMorale: {

                    switch (health) {

                        case Health.Good: {
                                return string.Format(ScriptLocalization.TipsSquadMoraleGood);
                            }

                        case Health.Okay: {
                                return string.Format(ScriptLocalization.TipsSquadMoraleOkay);
                            }

                        case Health.Poor: {
                                return string.Format(ScriptLocalization.TipsSquadMoralePoor);
                            }
                    }
                    break;
                }

            case HintType.SquadFitness: {

                    switch (health) {

                        case Health.Good: {
                                return string.Format(ScriptLocalization.TipsSquadFitnessGood);
                            }

                        case Health.Okay: {
                                return string.Format(ScriptLocalization.TipsSquadFitnessOkay);
                            }

                        case Health.Poor: {
                                return string.Format(ScriptLocalization.TipsSquadFitnessPoor);
                            }
                    }
                    break;
                }

            case HintType.Injuries: {

                    switch (health) {

                        case Health.Good: {
                                return string.Format(ScriptLocalization.TipsInjuriesGood);
                            }

                        case Health.Okay: {
                                return string.Format(ScriptLocalization.TipsInjuriesOkay);
                            }

                        case Health.Poor: {
                                return string.Format(ScriptLocalization.TipsInjuriesPoor);
                            }
                    }
                    break;
                }

            case HintType.AverageAge: {

                    switch (health) {

                        case Health.Good: {
                                return string.Format(ScriptLocalization.TipsAverageAgeGood);
                            }

                        case Health.Okay: {
                                return string.Format(ScriptLocalization.TipsAverageAgeOkay);
                            }

                        case Health.Poor: {
                                return string.Format(ScriptLocalization.TipsAverageAgePoor);
                            }
                    }
                    break;
                }

            case HintType.Playstyle: {

                    switch (health) {

                        case Health.Good: {
                                return string.Format(ScriptLocalization.TipsPlaystyleGood);
                            }

                        case Health.Okay: {
                                return string.Format(ScriptLocalization.TipsPlaystyleOkay);
                            }

                        case Health.Poor: {
                                return string.Format(ScriptLocalization.TipsPlaystylePoor);
                            }
                    }
                    break;
                }

            case HintType.Atrractiveness: {

                    switch (health) {

                        case Health.Good: {
                                return string.Format(ScriptLocalization.TipsAtrractivenessGood);
                            }

                        case Health.Okay: {
                                return string.Format(ScriptLocalization.TipsAtrractivenessOkay);
                            }

                        case Health.Poor: {
                                return string.Format(ScriptLocalization.TipsAtrractivenessPoor);
                            }
                    }
                    break;
                }

            case HintType.ProfitLoss: {

                    switch (health) {

                        case Health.Good: {
                                return string.Format(ScriptLocalization.TipsProfitLossGood);
                            }

                        case Health.Okay: {
                                return string.Format(ScriptLocalization.TipsProfitLossOkay);
                            }

                        case Health.Poor: {
                                return string.Format(ScriptLocalization.TipsProfitLossPoor);
                            }
                    }
                    break;
                }

            default: {
                break;
            }

        }

        return null;
    }

	//---------------------------------------------------

	public void OnMakeImporvements () {
	}

	//---------------------------------------------------

	public static void SetConfidenceImage (int confidence, Image image) {

		// Both thresholds are strict. For whole-number confidence, above 70 is Good, 46 to 70 is
		// Okay, and 45 or below is Poor, so exactly 70 shows yellow and exactly 45 shows red.
		if (confidence > 70) {
			SetImageColour(image, (Health.Good));
		}
		else if (confidence > 45) {
			SetImageColour(image, (Health.Okay));
		}
		else {
			SetImageColour(image, (Health.Poor));
		}
	}
}
