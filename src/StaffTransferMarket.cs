/*
 * Holds the staff market as static state: AI clubs' searches for roles, the offers each staff
 * member is weighing, the user's compensation and wage bids, and a week-long feed of newsworthy
 * moves. ProcessSearches turns searches into offers through MakeOffer, or into approach mails when
 * the target works for the user. ProcessOffers later settles each member's offers by hiring
 * through the winning club's staff controller, and StaffHired clears what a finished move makes
 * stale. The user's bids go through PlayerBidMade and PlayerWagesProposed and lapse in
 * DailyUpdate. Save writes clubs and staff as IDs, and Load resolves them back against
 * DataManager's lists, dropping anything it can no longer find.
 */
using I2.Loc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The staff market, the counterpart of TransferMarket for staff: clubs' searches for a vacant role,
/// offers waiting for an answer, the user's bids and their states, applicants for the user's vacancies
/// and the global staff transfer history. Saved to StaffTransfers.txt as TransferMarket saves PlayerTransfers.txt.
/// </summary>
public static class StaffTransferMarket
{
    /// <summary>
    /// A club looking for someone to fill a role.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class StaffSearchRequest
    {
        [JsonProperty]
        public int _requestID;
        [JsonProperty]
        public int _requesteeID;
        [JsonProperty]
        public StaffType _role;
        /// <summary>
        /// Counts the ProcessSearches passes that reached this request with no offer pending. It
        /// goes back to 0 when an approach mail is sent to the user.
        /// </summary>
        [JsonProperty]
        public int _searchDuration;
        /// <summary>
        /// Not serialised. Load finds the club again from _requesteeID and drops the request if no
        /// club matches.
        /// </summary>
        public Club _requestee;
    }

    /// <summary>
    /// All offers made for one staff member, keyed by his StaffID.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class StaffOfferList
    {
        /// <summary>
        /// Not saved. Load fills it from the dictionary key, so the key must be this offeree's
        /// StaffID.
        /// </summary>
        public Staff offeree;
        [JsonProperty]
        public List<StaffTransferOffer> offers = new List<StaffTransferOffer>();
    }

    /// <summary>
    /// A staff move as saved: the people and clubs by ID.
    /// </summary>
    public class StaffTransferRecord
    {
        public int staffID;
        public DateTime timeStamp;
        /// <summary>
        /// -1 means no club. It is both the default and what Save writes when a move has no from or
        /// to club.
        /// </summary>
        public int fromClubID = -1;
        public int toClubID = -1;
        public int term;
    }

    /// <summary>
    /// The whole market as written to the save file. Every collection is the live one except the
    /// history, which Save converts into StaffTransferRecord entries.
    /// </summary>
    public class StaffTransferSaveData
    {
        public List<StaffSearchRequest> searchRequests = new List<StaffSearchRequest>();
        public Dictionary<int, StaffOfferList> activeOffers = new Dictionary<int, StaffOfferList>();
        public Dictionary<int, StaffBidDetails> staffBids = new Dictionary<int, StaffBidDetails>();
        public List<int> openBids = new List<int>();
        public List<StaffTransferRecord> globalTransferHistory = new List<StaffTransferRecord>();
        /// <summary>
        /// The next request ID. It is restored on load so that new requests don't reuse IDs that
        /// saved offers link to through _linkedRequestID.
        /// </summary>
        public int IDIter;
    }

    private const string saveFileName = "StaffTransfers.txt";
    /// <summary>
    /// Caps the number of application mails SetUpStaffApplicants sends for one vacancy.
    /// </summary>
    private const int maxApplicants = 3;

    /// <summary>
    /// Source of _requestID values, incremented once for each new search request.
    /// </summary>
    private static int s_IDIter = 0;
    private static List<StaffSearchRequest> s_searchRequests = new List<StaffSearchRequest>();
    /// <summary>
    /// Keyed by the offeree's StaffID. Each list holds at most one offer per club, because
    /// MakeOffer replaces a club's earlier offer.
    /// </summary>
    private static Dictionary<int, StaffOfferList> s_activeOffers = new Dictionary<int, StaffOfferList>();
    // every bid the user made for a staff member under contract (count, last fee, state)
    private static Dictionary<int, StaffBidDetails> s_staffBids = new Dictionary<int, StaffBidDetails>();
    // the bids still running: fee accepted or wages proposed
    private static List<int> s_openBids = new List<int>();
    /// <summary>
    /// Holds live object references for display. Save stores them as StaffTransferRecord entries,
    /// and UpdateGlobalStaffTransferHistory removes entries older than seven days.
    /// </summary>
    private static List<StaffTransferHistory> s_globalTransferHistory = new List<StaffTransferHistory>();

    public static bool loadComplete = false;

    /// <summary>
    /// Empties every collection and restarts request IDs at 0. loadComplete is left as it is.
    /// </summary>
    public static void HardReset()
    {
        s_IDIter = 0;
        s_searchRequests.Clear();
        s_activeOffers.Clear();
        s_staffBids.Clear();
        s_openBids.Clear();
        s_globalTransferHistory.Clear();
    }

    #region market search
    /// <summary>
    /// Filters DataManager's whole staff list. Each test below rejects a member when it fails, so a
    /// member is returned only if he passes every filter that is set. A null filter returns
    /// everyone who survives the first two checks.
    /// </summary>
    public static List<Staff> GetAvailableStaff(StaffFilter filter)
    {
        Club myClub = GameController.Instance.GetMyClub();

        return DataManager.Instance.Staff.FindAll(delegate (Staff s)
        {
            // Drops entries whose StaffID is -1, and members whose club can't be found unless
            // their ClubID is 159; those are kept without a club.
            if (s.StaffID == -1 || (s.ClubID != 159 && s.GetClub() == null))
            {
                return false;
            }
            // The user's own staff never appear in the results.
            if (myClub != null && s.GetClub() == myClub)
            {
                return false;
            }
            if (filter == null)
            {
                return true;
            }
            // The name test is a case-sensitive substring match. For example, "son" matches a name
            // containing "son" but not one that only contains "Son".
            if (!string.IsNullOrEmpty(filter._name) && (s.Name == null || !s.Name.Contains(filter._name)))
            {
                return false;
            }
            // StaffType.Max turns the role test off.
            if (filter._staffRole != StaffType.Max && s.Position != filter._staffRole)
            {
                return false;
            }
            // Contract status is compared with these exact strings. Any other value applies no
            // contract filter.
            if (filter.contractStatus == "Under Contract" && s.GetClub() == null)
            {
                return false;
            }
            if (filter.contractStatus == "Free Agent" && s.GetClub() != null)
            {
                return false;
            }
            // The rating range is inclusive at both ends. For example, a range of 60 to 70 keeps
            // members rated 60 and 70.
            if (s.Rating < filter._minRating || s.Rating > filter._maxRating)
            {
                return false;
            }
            // Age is only worked out when the range differs from the 0 to 100 defaults. With the
            // default range, any age passes and GetAge is not called.
            if (filter._minAge > 0 || filter._maxAge < 100)
            {
                int age = s.GetAge();
                if (age < filter._minAge || age > filter._maxAge)
                {
                    return false;
                }
            }
            // Wage bounds only apply to members with a club. Members without one pass whatever
            // their wage.
            if (s.GetClub() != null && (s.Wage < filter._minWage || s.Wage > filter._maxWage))
            {
                return false;
            }
            // staff play styles are 1-based
            if (filter._playStyle != PlayStyle.max && s.PreferredPlaystyle - 1 != (int)filter._playStyle)
            {
                // For example, filter play style value 0 keeps only members whose
                // PreferredPlaystyle is 1. PlayStyle.max turns the test off.
                return false;
            }
            // With _interested set, only members that IsStaffMemberAtractedToClub accepts for the
            // user's club remain. Without a user club, this test is skipped.
            if (filter._interested && myClub != null && !s.IsStaffMemberAtractedToClub(myClub))
            {
                return false;
            }
            return true;
        });
    }

    /// <summary>
    /// The free agent the club would most like in a role: the best rated one attracted to it
    /// (for the user's club) or not rated far above it (for others).
    /// </summary>
    public static Staff FindApplicantForRole(Club club, StaffType role)
    {
        // GetApplicants sorts the best rating first, so index 0 is the top candidate. An empty
        // list gives null.
        List<Staff> applicants = GetApplicants(club, role);
        if (applicants.Count > 0)
        {
            return applicants[0];
        }
        return null;
    }

    /// <summary>
    /// Candidates are staff with ClubID 159 in the given role. For the user's club they must be
    /// attracted to it. For any other club, their rating must lie from 15 below to 3 above the club
    /// rating (a club rated 70 accepts 55 to 73), and they must have no pending offers, so two AI
    /// clubs don't chase the same person.
    /// </summary>
    private static List<Staff> GetApplicants(Club club, StaffType role)
    {
        Club myClub = GameController.Instance.GetMyClub();
        int clubRating = club.GetClubRating();
        List<Staff> applicants;

        if (club == myClub)
        {
            applicants = DataManager.Instance.Staff.FindAll(s => s.ClubID == 159 && s.Position == role && s.IsStaffMemberAtractedToClub(club));
        }
        else
        {
            applicants = DataManager.Instance.Staff.FindAll(s => s.ClubID == 159 && s.Position == role && s.Rating <= clubRating + 3 && s.Rating >= clubRating - 15 && !s_activeOffers.ContainsKey(s.StaffID));
        }

        // Sorted by rating, highest first. Members with equal ratings come in no guaranteed order,
        // because List.Sort is not stable.
        applicants.Sort((s1, s2) => s2.Rating.CompareTo(s1.Rating));
        return applicants;
    }

    /// <summary>
    /// The user's club has a vacancy: the best free agents in that role who would join apply by mail.
    /// </summary>
    public static void SetUpStaffApplicants(StaffType role)
    {
        Club myClub = GameController.Instance.GetMyClub();
        if (myClub == null)
        {
            return;
        }

        // Earlier applications for this role are cleared first, so a repeated call replaces the
        // mails instead of adding to them.
        MailManager.ClearMailForRole(Mail.MailType.StaffJobApply, role);
        MailManager.ClearMailForRole(Mail.MailType.StaffJobApply2, role);

        List<Staff> applicants = GetApplicants(myClub, role);
        // Sends at most maxApplicants mails. The best applicant gets StaffJobApply and the rest
        // get StaffJobApply2, each mail carrying its rank i + 1.
        for (int i = 0; i < applicants.Count && i < maxApplicants; i++)
        {
            if (i == 0)
            {
                MailManager.AddMail(Mail.MailType.StaffJobApply, applicants[i].Name, 14, i + 1, -2, null, applicants[i]);
            }
            else
            {
                MailManager.AddMail(Mail.MailType.StaffJobApply2, applicants[i].Name, 14, i + 1, -2, null, applicants[i]);
            }
        }
    }

    /// <summary>
    /// The manager the papers tip for a club's vacant manager's job.
    /// </summary>
    public static Staff FindRumouredManagerForRole(Club club)
    {
        // A manager who already holds an offer from this club is named first.
        StaffOfferList offersForManager = s_activeOffers.Values.FirstOrDefault(o => o.offeree != null && o.offeree.Position == StaffType.Manager && o.offers.Exists(offer => offer._club == club));
        if (offersForManager != null)
        {
            return offersForManager.offeree;
        }

        // Otherwise the rumour is the best rated manager within 5 of the club rating (a club rated
        // 70 gives 65 to 75). He must not already be at this club, and must either have ClubID 159
        // or belong to a club that can be found.
        int clubRating = club.GetClubRating();
        List<Staff> candidates = DataManager.Instance.Staff.FindAll(s => s.Position == StaffType.Manager && s.StaffID != -1 && s.GetClub() != club && (s.ClubID == 159 || s.GetClub() != null) && s.Rating >= clubRating - 5 && s.Rating <= clubRating + 5);
        if (candidates.Count == 0)
        {
            return null;
        }
        candidates.Sort((s1, s2) => s2.Rating.CompareTo(s1.Rating));
        return candidates[0];
    }
    #endregion

    #region searches (AI clubs)
    /// <summary>
    /// Ignores a null club and any repeat search for the same club and role, so ProcessSearches can
    /// call this on every pass.
    /// </summary>
    public static void AddSearchRequest(Club club, StaffType role)
    {
        if (club == null || s_searchRequests.Exists(r => r._requestee == club && r._role == role))
        {
            return;
        }

        StaffSearchRequest request = new StaffSearchRequest();
        request._requestID = s_IDIter++;
        request._requestee = club;
        request._requesteeID = club.ClubID;
        request._role = role;
        request._searchDuration = 0;
        s_searchRequests.Add(request);
    }

    /// <summary>
    /// Drops all of the club's searches. With includeOffers it also withdraws the club's pending
    /// offers, but the offer lists themselves, even empty ones, stay in s_activeOffers.
    /// </summary>
    public static void RemoveSearchRequests(Club club, bool includeOffers)
    {
        s_searchRequests.RemoveAll(r => r._requestee == club);

        if (includeOffers)
        {
            foreach (StaffOfferList offerList in s_activeOffers.Values)
            {
                offerList.offers.RemoveAll(o => o._club == club);
            }
        }
    }

    /// <summary>
    /// End of season: all searches are dropped.
    /// </summary>
    public static void ClearSearchRequests()
    {
        // The keys are copied into a new list because entries are removed while looping. Bids
        // still listed in s_openBids survive the season change.
        s_searchRequests.Clear();

        // bids the user made last season are forgotten
        foreach (int id in new List<int>(s_staffBids.Keys))
        {
            if (!s_openBids.Contains(id))
            {
                s_staffBids.Remove(id);
            }
        }
    }

    /// <summary>
    /// Two days in three: AI clubs covering a role with a caretaker start a search, and every search looks
    /// for a free agent first, then (after a week) for someone at a smaller club, and makes an offer.
    /// An approach for one of the user's staff comes as a mail for the user to answer.
    /// </summary>
    public static void ProcessSearches()
    {
        Club myClub = GameController.Instance.GetMyClub();

        // First pass: for every AI club, each role held by a member whose StaffID is -1 gets a
        // search. AddSearchRequest ignores repeats.
        for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
        {
            Club club = DataManager.Instance.Clubs[i];
            if (club == myClub)
            {
                continue;
            }
            for (int role = 0; role < (int)StaffType.Max; role++)
            {
                Staff staff = club.GetStaffMember((StaffType)role);
                if (staff != null && staff.StaffID == -1)
                {
                    AddSearchRequest(club, (StaffType)role);
                }
            }
        }

        // Walks backwards so that RemoveAt doesn't skip the next request.
        for (int i = s_searchRequests.Count - 1; i >= 0; i--)
        {
            StaffSearchRequest request = s_searchRequests[i];

            // Searches for a missing club or for the user's club are dropped.
            if (request._requestee == null || request._requestee == myClub)
            {
                s_searchRequests.RemoveAt(i);
                continue;
            }

            Staff current = request._requestee.GetStaffMember(request._role);
            // A member with a real StaffID now holds the role, so the search is over.
            if (current != null && current.StaffID != -1)
            {
                s_searchRequests.RemoveAt(i);
                continue;
            }

            // While one of this club's offers for someone in the role is still pending, the search
            // waits and its duration doesn't grow.
            if (s_activeOffers.Values.Any(o => o.offers.Exists(offer => offer._club == request._requestee && o.offeree != null && o.offeree.Position == request._role)))
            {
                continue;
            }

            // The count only grows on passes that reach this point. Poaching is therefore first
            // tried on the sixth such pass; before then only free agents are considered, and they
            // cost no fee.
            request._searchDuration++;

            Staff target = FindApplicantForRole(request._requestee, request._role);
            int fee = 0;

            if (target == null && request._searchDuration > 5)
            {
                target = FindStaffToPoach(request._requestee, request._role);
                if (target != null)
                {
                    // A poached member costs his compensation value. FindStaffToPoach already
                    // checked that the club's remaining transfer budget covers it.
                    fee = target.GetCompensationValue(request._requestee);
                }
            }

            if (target == null)
            {
                continue;
            }

            StaffTransferOffer offer = new StaffTransferOffer();
            offer._linkedRequest = request;
            offer._linkedRequestID = request._requestID;
            offer._club = request._requestee;
            offer._clubID = request._requestee.ClubID;
            // The wage is StaffController's estimate for this target at this club. ProcessOffers
            // later compares it with his minimum wage and his current wage.
            offer._wageAmount = StaffController.GetWageEstimateForClub(target, request._requestee);
            offer._feeAmount = fee;

            // Approaches for the user's staff are not queued as offers. The user gets a mail
            // carrying the fee and wage, and the search starts counting from 0 again.
            if (myClub != null && target.GetClub() == myClub)
            {
                string sender = Mail.GetManagerAtClubAddressLine(request._requestee);
                MailManager.AddMail(Mail.MailType.StaffApproachRequest, sender, 14, 0, -1, null, target, request._requestee, fee, null, offer._wageAmount);
                request._searchDuration = 0;
            }
            else
            {
                MakeOffer(target, offer);
            }
        }
    }

    // someone under contract at a club rated below the searching club, who is worth more than its offer
    private static Staff FindStaffToPoach(Club club, StaffType role)
    {
        // Candidates work at a club rated below the searcher, are rated from 10 below to 3 above
        // the searcher's rating, have no pending offers, and are affordable from the remaining
        // transfer budget. One is picked at random, not the best.
        int clubRating = club.GetClubRating();
        List<Staff> candidates = DataManager.Instance.Staff.FindAll(s => s.Position == role && s.StaffID != -1 && s.GetClub() != null && s.GetClub() != club
            && s.GetClub().GetClubRating() < clubRating && s.Rating <= clubRating + 3 && s.Rating >= clubRating - 10 && !s_activeOffers.ContainsKey(s.StaffID)
            && club._financeController.GetRemainingTransferBudget(true) >= s.GetCompensationValue(club));

        if (candidates.Count == 0)
        {
            return null;
        }
        return candidates[UnityEngine.Random.Range(0, candidates.Count)];
    }
    #endregion

    #region offers
    /// <summary>
    /// The offeree's list is created with his first offer. A club's new offer replaces its earlier
    /// offer for the same staff member.
    /// </summary>
    public static void MakeOffer(Staff offeree, StaffTransferOffer offer)
    {
        if (offeree == null || offer == null)
        {
            return;
        }

        if (!s_activeOffers.ContainsKey(offeree.StaffID))
        {
            s_activeOffers.Add(offeree.StaffID, new StaffOfferList());
            s_activeOffers[offeree.StaffID].offeree = offeree;
        }

        StaffOfferList offerList = s_activeOffers[offeree.StaffID];
        offerList.offers.RemoveAll(o => o._club == offer._club);
        offerList.offers.Add(offer);
    }

    public static bool HasOfferBeenMadeForStaffMember(Staff staff)
    {
        return staff != null && s_activeOffers.ContainsKey(staff.StaffID) && s_activeOffers[staff.StaffID].offers.Count > 0;
    }

    /// <summary>
    /// Has the user an offer for someone in this role, or a running bid for someone else in it?
    /// </summary>
    public static bool OpenOffersForStaffInThisRole(StaffType role, Staff approached)
    {
        // Two checks. First, any pending offer from the user's club for someone in the role.
        // Second, any open user bid for another member in the role; a bid for the approached
        // member himself does not count.
        Club myClub = GameController.Instance.GetMyClub();

        foreach (StaffOfferList offerList in s_activeOffers.Values)
        {
            if (offerList.offeree != null && offerList.offeree.Position == role && offerList.offers.Exists(o => o._club == myClub))
            {
                return true;
            }
        }

        for (int i = 0; i < s_openBids.Count; i++)
        {
            int staffID = s_openBids[i];
            Staff staff = DataManager.Instance.Staff.Find(s => s.StaffID == staffID);
            if (staff != null && staff != approached && staff.Position == role)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Every third day (and at season end): each staff member with offers picks the best one he accepts;
    /// the user hears whether he won or lost.
    /// </summary>
    public static void ProcessOffers()
    {
        Club myClub = GameController.Instance.GetMyClub();

        // The keys are copied because every entry is removed during the loop, whether or not
        // anyone is hired.
        foreach (int staffID in new List<int>(s_activeOffers.Keys))
        {
            StaffOfferList offerList = s_activeOffers[staffID];
            Staff staff = offerList.offeree;

            // Lists for a missing member, or for one whose StaffID is -1, are discarded without
            // any mail.
            if (staff == null || staff.StaffID == -1)
            {
                s_activeOffers.Remove(staffID);
                continue;
            }

            StaffTransferOffer best = null;
            bool userBid = false;

            for (int i = 0; i < offerList.offers.Count; i++)
            {
                StaffTransferOffer offer = offerList.offers[i];
                // Offers from the member's current club, or from a club that can't be found, are
                // ignored.
                if (offer._club == null || offer._club == staff.GetClub())
                {
                    continue;
                }
                // userBid is set before the checks below, so the user hears the outcome even when
                // his own offer fails them.
                if (offer._club == myClub && myClub != null)
                {
                    userBid = true;
                }

                // A club that has since filled the role with a member whose StaffID is not -1
                // drops out.
                Staff inRole = offer._club.GetStaffMember(staff.Position);
                if (inRole != null && inRole.StaffID != -1)
                {
                    continue;
                }
                if (offer._wageAmount < staff.GetMinimumWage())
                {
                    continue;
                }
                // a member under contract only moves to another AI club for at least his wage
                if (offer._club != myClub && staff.GetClub() != null && offer._wageAmount < staff.Wage)
                {
                    continue;
                }
                // The highest wage wins, and on equal wages the higher rated club wins. For
                // example, with 5000 from a club rated 60 and 5000 from one rated 70, the second
                // offer wins.
                if (best == null || offer._wageAmount > best._wageAmount || (offer._wageAmount == best._wageAmount && offer._club.GetClubRating() > best._club.GetClubRating()))
                {
                    best = offer;
                }
            }

            // Each list is settled in one pass. Losing and rejected offers are discarded, and
            // those clubs must make a new offer.
            s_activeOffers.Remove(staffID);

            if (best != null)
            {
                // The contract length is the renewal pop-up's random agent term for the member's
                // age and remaining contract months.
                int term = StaffRenewContractPopUp.GetRandomAgentTerm(staff.GetAge(), staff.GetRemainingContractMonths());
                int fee = best._feeAmount;
                if (best._club == myClub && staff.GetClub() != null)
                {
                    // the compensation the user agreed with the staff member's club
                    fee = GetLastPlayerBidAmount(staff);
                }
                best._club._staffController.Hire(staff, best._wageAmount, fee, term);

                if (best._club == myClub && myClub != null)
                {
                    MailManager.AddMail(Mail.MailType.StaffTransferComplete, ScriptLocalization.The_Board, 14, 0, -2, null, staff);
                }
                else if (userBid)
                {
                    MailManager.AddMail(Mail.MailType.StaffTransferFailed, ScriptLocalization.The_Board, 14, 0, -2, null, staff);
                }
            }
            else if (userBid)
            {
                // There was no acceptable offer but the user had bid, so the refusal mail comes
                // from the member's agent.
                MailManager.AddMail(Mail.MailType.StaffOfferNo, Utils.GetAgentName(staff, false), 14, 0, -2, null, staff);
            }

            // After settlement, any user bid is closed and its interested mails are removed.
            // s_staffBids keeps the bid count and fee.
            if (userBid)
            {
                ClearPlayerBid(staff);
                MailManager.ClearMailForStaff(Mail.MailType.ContractOfferInterested, staff);
            }
        }
    }

    /// <summary>
    /// A staff member joined a club: his offers and that club's search for the role are done.
    /// </summary>
    public static void StaffHired(Staff staff, Club club)
    {
        // Removes the member's offers, this club's search for his role, and the user's bid records
        // for him, so later passes don't act on a finished move.
        s_activeOffers.Remove(staff.StaffID);
        s_searchRequests.RemoveAll(r => r._requestee == club && r._role == staff.Position);
        s_openBids.Remove(staff.StaffID);
        s_staffBids.Remove(staff.StaffID);
    }
    #endregion

    #region the user's bids
    /// <summary>
    /// The user offered compensation for a staff member under contract; accepted: the club lets him talk terms.
    /// </summary>
    public static void PlayerBidMade(Staff staff, int fee, bool accepted)
    {
        // GetBidDetails creates the record on the first bid. numBids counts every bid, whether
        // accepted or not.
        StaffBidDetails details = GetBidDetails(staff);
        details.numBids++;
        details.fee = fee;
        details.timeStamp = DateManager.GetDate();

        if (accepted)
        {
            details.state = StaffTransferState.feeAccepted;
            if (!s_openBids.Contains(staff.StaffID))
            {
                s_openBids.Add(staff.StaffID);
            }
        }
        else
        {
            // A rejected bid closes the negotiation but keeps the count and fee. The stored state
            // is left as it was.
            s_openBids.Remove(staff.StaffID);
        }
    }

    /// <summary>
    /// The user proposed wages; unless turned down outright the staff member is now considering them.
    /// </summary>
    public static void PlayerWagesProposed(Staff staff, bool rejectedOutright)
    {
        StaffBidDetails details = GetBidDetails(staff);
        details.timeStamp = DateManager.GetDate();

        // Not being open means no fee was agreed. The member is treated as a free agent, and the
        // wage proposal counts as a bid with fee 0. An outright rejection here records the bid but
        // opens nothing.
        if (!s_openBids.Contains(staff.StaffID))
        {
            // a free agent: the wage proposal is the bid
            details.numBids++;
            details.fee = 0;
            if (!rejectedOutright)
            {
                details.state = StaffTransferState.wagesProposed;
                s_openBids.Add(staff.StaffID);
            }
        }
        else if (rejectedOutright)
        {
            // When the wages for a fee-accepted bid are turned down outright, the bid closes.
            s_openBids.Remove(staff.StaffID);
        }
        else
        {
            details.state = StaffTransferState.wagesProposed;
        }
    }

    public static void ClearPlayerBid(Staff staff)
    {
        if (staff != null)
        {
            s_openBids.Remove(staff.StaffID);
        }
    }

    public static bool IsPlayerBidOpen(Staff staff, out StaffTransferState state)
    {
        // state only means something when true is returned. Otherwise it holds feeAccepted as a
        // default. A bid is open only when it is listed in both s_openBids and s_staffBids.
        state = StaffTransferState.feeAccepted;
        if (staff != null && s_openBids.Contains(staff.StaffID) && s_staffBids.ContainsKey(staff.StaffID))
        {
            state = s_staffBids[staff.StaffID].state;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Any open bid counts, whether its state is fee accepted or wages proposed.
    /// </summary>
    public static bool HasHadBidAccepted(Staff staff)
    {
        StaffTransferState state;
        return IsPlayerBidOpen(staff, out state);
    }

    public static int GetNumPlayerBids(Staff staff)
    {
        if (staff != null && s_staffBids.ContainsKey(staff.StaffID))
        {
            return s_staffBids[staff.StaffID].numBids;
        }
        return 0;
    }

    /// <summary>
    /// Returns the last fee offered, which is kept after the bid closes. It is 0 for a member never
    /// bid on, and after a wage-only bid.
    /// </summary>
    public static int GetLastPlayerBidAmount(Staff staff)
    {
        if (staff != null && s_staffBids.ContainsKey(staff.StaffID))
        {
            return s_staffBids[staff.StaffID].fee;
        }
        return 0;
    }

    /// <summary>
    /// Creates the record lazily. staff must not be null, because its StaffID is read.
    /// </summary>
    private static StaffBidDetails GetBidDetails(Staff staff)
    {
        if (!s_staffBids.ContainsKey(staff.StaffID))
        {
            StaffBidDetails details = new StaffBidDetails();
            details.numBids = 0;
            details.fee = 0;
            details.timeStamp = DateManager.GetDate();
            s_staffBids.Add(staff.StaffID, details);
        }
        return s_staffBids[staff.StaffID];
    }

    // bids nobody followed up for three days lapse
    private static void UpdatePlayerBids()
    {
        Club myClub = GameController.Instance.GetMyClub();

        for (int i = s_openBids.Count - 1; i >= 0; i--)
        {
            int staffID = s_openBids[i];
            // Open IDs without bid details are removed without any mail.
            if (!s_staffBids.ContainsKey(staffID))
            {
                s_openBids.RemoveAt(i);
                continue;
            }
            // A bid stays open while its last change is 3 days old or less, or while its member
            // still has offers pending; after that it lapses. For example, a bid last changed on
            // the 1st is still open on the 4th and closed on the 5th.
            if ((DateManager.GetDate() - s_staffBids[staffID].timeStamp).Days <= 3 || s_activeOffers.ContainsKey(staffID))
            {
                continue;
            }

            Staff staff = DataManager.Instance.Staff.Find(s => s.StaffID == staffID);
            s_openBids.RemoveAt(i);

            // Only a member at another club brings the failure mail. A free agent's lapsed bid
            // closes without one.
            if (staff != null && staff.GetClub() != null && staff.GetClub() != myClub)
            {
                MailManager.AddMail(Mail.MailType.StaffTransferFailed, ScriptLocalization.The_Board, 7, 0, -2, null, staff);
                MailManager.ClearMailForStaff(Mail.MailType.ContractOfferInterested, staff);
            }
        }
    }
    #endregion

    #region history
    public static void AddToGlobalStaffTransferHistory(Staff staff, DateTime transferDate, Club transferFrom, Club transferTo, int term)
    {
        // as the players' news: moves touching the user's league country or a top division
        Club myClub = GameController.Instance != null ? GameController.Instance.GetMyClub() : null;
        // With no user club, England's tier 1 league serves as the reference league.
        League league = (myClub == null) ? CompetitionManager.GetLeague(Country.England, 1) : myClub.GetCurrentLeague();
        // The move is kept if either end of it is newsworthy.
        if (!IsNewsworthy(transferTo, league) && !IsNewsworthy(transferFrom, league))
        {
            return;
        }

        StaffTransferHistory history = new StaffTransferHistory();
        history.AddTransfer(staff, transferDate, transferFrom, transferTo, term);
        s_globalTransferHistory.Add(history);
    }

    private static bool IsNewsworthy(Club club, League league)
    {
        if (club == null || league == null || club.GetCurrentLeague() == null)
        {
            return false;
        }
        // A club is newsworthy if its league is in the reference league's country, or if it plays
        // in any tier 1 league.
        return league._country == club.GetCurrentLeague()._country || club.GetCurrentLeague()._tier == 1;
    }

    public static List<StaffTransferHistory> GetGlobalStaffTransferHistory()
    {
        // Returns the live list, not a copy, so a caller that changes it changes the market's
        // history.
        return s_globalTransferHistory;
    }

    // the news only keeps a week of staff moves
    private static void UpdateGlobalStaffTransferHistory()
    {
        // Removes entries backwards. Only entries more than 7 whole days old go, so a move made
        // exactly 7 days ago is still shown.
        for (int i = s_globalTransferHistory.Count - 1; i >= 0; i--)
        {
            if ((DateManager.GetDate() - s_globalTransferHistory[i].timeStamp).Days > 7)
            {
                s_globalTransferHistory.RemoveAt(i);
            }
        }
    }
    #endregion

    /// <summary>
    /// Open bids lapse first, then old news is pruned. Searches and offers are not run here;
    /// ProcessSearches and ProcessOffers are called separately.
    /// </summary>
    public static void DailyUpdate()
    {
        UpdatePlayerBids();
        UpdateGlobalStaffTransferHistory();
    }

    #region save & load
    public static void Save()
    {
        // The save object points at the live collections, so only the history is converted.
        StaffTransferSaveData saveData = new StaffTransferSaveData();
        saveData.searchRequests = s_searchRequests;
        saveData.activeOffers = s_activeOffers;
        saveData.staffBids = s_staffBids;
        saveData.openBids = s_openBids;
        saveData.IDIter = s_IDIter;

        for (int i = 0; i < s_globalTransferHistory.Count; i++)
        {
            StaffTransferHistory history = s_globalTransferHistory[i];
            StaffTransferRecord record = new StaffTransferRecord();
            record.staffID = history.staff.StaffID;
            record.timeStamp = history.timeStamp;
            record.fromClubID = history.from != null ? history.from.ClubID : -1;
            record.toClubID = history.to != null ? history.to.ClubID : -1;
            record.term = history.term;
            saveData.globalTransferHistory.Add(record);
        }

        // ReferenceLoopHandling.Ignore skips any property that leads back to an object already
        // being written, and NullValueHandling.Ignore leaves null values out of the file.
        JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            NullValueHandling = NullValueHandling.Ignore
        };
        string value = JsonConvert.SerializeObject(saveData, Formatting.None, settings);
        DataManager.Instance.WriteDataFile(saveFileName, value, delegate (bool success)
        {
        });
    }

    /// <summary>
    /// With loadLocal the file on the device is read directly. Otherwise the save is first
    /// downloaded from cloud storage to the same file name, with Load as the callback.
    /// </summary>
    public static void Load(bool loadLocal)
    {
        if (loadLocal)
        {
            Load();
        }
        else
        {
            DataManager.Instance.FireBaseDownLoadFromCloudToFile(Load, null, saveFileName, DataManager.FileType.SaveGame);
        }
    }

    public static void Load()
    {
        DataManager.Instance.FileExists(saveFileName, delegate (bool exists)
        {
            if (!exists)
            {
                return;
            }

            // Only the JsonProperty fields of requests and offer lists are read back. Object
            // references are rebuilt below from the saved IDs.
            StaffTransferSaveData saveData = JsonConvert.DeserializeObject<StaffTransferSaveData>(DataManager.Instance.ReadTextFile(saveFileName));
            if (saveData == null)
            {
                return;
            }

            s_IDIter = saveData.IDIter;
            // Missing collections become empty ones, so the rest of the code can assume none is
            // null.
            s_searchRequests = saveData.searchRequests ?? new List<StaffSearchRequest>();
            s_activeOffers = saveData.activeOffers ?? new Dictionary<int, StaffOfferList>();
            s_staffBids = saveData.staffBids ?? new Dictionary<int, StaffBidDetails>();
            s_openBids = saveData.openBids ?? new List<int>();

            // Walks backwards so that removing a request whose club no longer exists doesn't skip
            // the next one.
            for (int i = s_searchRequests.Count - 1; i >= 0; i--)
            {
                StaffSearchRequest request = s_searchRequests[i];
                request._requestee = DataManager.Instance.Clubs.Find(c => c.ClubID == request._requesteeID);
                if (request._requestee == null)
                {
                    s_searchRequests.RemoveAt(i);
                }
            }

            // Each offer list gets its member back from its dictionary key. Lists whose member or
            // offers are missing are removed, and so are offers whose club is gone. _linkedRequest
            // stays null when its search was dropped above.
            foreach (int staffID in new List<int>(s_activeOffers.Keys))
            {
                StaffOfferList offerList = s_activeOffers[staffID];
                offerList.offeree = DataManager.Instance.Staff.Find(s => s.StaffID == staffID);
                if (offerList.offeree == null || offerList.offers == null)
                {
                    s_activeOffers.Remove(staffID);
                    continue;
                }
                for (int j = offerList.offers.Count - 1; j >= 0; j--)
                {
                    StaffTransferOffer offer = offerList.offers[j];
                    offer._club = DataManager.Instance.Clubs.Find(c => c.ClubID == offer._clubID);
                    offer._linkedRequest = s_searchRequests.FirstOrDefault(r => r._requestID == offer._linkedRequestID);
                    if (offer._club == null)
                    {
                        offerList.offers.RemoveAt(j);
                    }
                }
            }

            // The history is rebuilt from the saved records. Moves of staff who no longer exist
            // are skipped, and an unknown club ID becomes a null end of the move.
            s_globalTransferHistory = new List<StaffTransferHistory>();
            if (saveData.globalTransferHistory != null)
            {
                for (int i = 0; i < saveData.globalTransferHistory.Count; i++)
                {
                    StaffTransferRecord record = saveData.globalTransferHistory[i];
                    Staff staff = DataManager.Instance.Staff.Find(s => s.StaffID == record.staffID);
                    if (staff != null)
                    {
                        StaffTransferHistory history = new StaffTransferHistory();
                        history.AddTransfer(staff, record.timeStamp,
                            DataManager.Instance.Clubs.Find(c => c.ClubID == record.fromClubID),
                            DataManager.Instance.Clubs.Find(c => c.ClubID == record.toClubID),
                            record.term);
                        s_globalTransferHistory.Add(history);
                    }
                }
            }
        });

        loadComplete = true;
    }
    #endregion
}
