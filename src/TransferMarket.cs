/*
 * Runs the game's transfer market as one static store of shared state: transfer-listed players,
 * club search requests keyed by position, the user's scout searches, pending offers per player,
 * the user's own bid progress, manager requests, shortlists and transfer histories. Daily and
 * transfer-window ticks drive it. TransferWindowUpdate cycles a five-day counter that matches
 * search requests to candidate players and turns the matches into offers, loans or manager
 * requests. On the fifth day ProcessOffers settles the offers with hires. Mail and ticker messages
 * keep the user informed. Save and Load persist the state as JSON and relink saved IDs to the
 * clubs and players DataManager already holds.
 */
using I2.Loc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class TransferMarket
{
    /// <summary>
    /// Snapshot of the static state that Save fills and Load reads; searchRequests carries the
    /// manager request history, while the club search requests travel in _searchRequests.
    /// </summary>
    public class TransferSaveData
    {
        /// <summary>
        /// Club search requests grouped by the position they seek; Load reconnects each one to its
        /// club through _requesteeID.
        /// </summary>
        public Dictionary<PlayingPosition, List<PlayerSearchRequest>> _searchRequests;

        /// <summary>
        /// Pending offers keyed by the offered player's _pID.
        /// </summary>
        public Dictionary<int, PlayerOfferList> _activeOffers;

        /// <summary>
        /// The user's bid progress keyed by player _pID.
        /// </summary>
        public Dictionary<int, PlayerBidDetails> _openPlayerBids;

        /// <summary>
        /// Next value GetNextRequestID hands out.
        /// </summary>
        public int IDIter;

        /// <summary>
        /// Position within the five-day search cycle.
        /// </summary>
        public int searchDay;

        public List<SearchRequest> searchRequests = new List<SearchRequest>();

        /// <summary>
        /// The user's scout searches, at most one per position.
        /// </summary>
        public Dictionary<PlayingPosition, PlayerSearchRequest> _scoutSearches;

        /// <summary>
        /// Transfers involving the user's club; Load relinks player and clubs from the stored IDs,
        /// with -1 meaning no club.
        /// </summary>
        public List<TransferHistory> transferHistory = new List<TransferHistory>();

        /// <summary>
        /// Transfers of wider interest, trimmed to the last seven days by the daily update.
        /// </summary>
        public List<TransferHistory> globalTransferHistory = new List<TransferHistory>();

        /// <summary>
        /// Shortlisted players by _pID, each with the staff type that listed them and the date.
        /// </summary>
        public Dictionary<int, ShortlistInfo> playerShortlist = new Dictionary<int, ShortlistInfo>();
    }

    private const int maxDailyOffers = 4;

    /// <summary>
    /// Players on the transfer list. Listed and Loanable filters draw only from here, and Load
    /// rebuilds it from each player's own IsTransferListed state rather than from the save file.
    /// </summary>
    public static List<Player> s_transferList = new List<Player>();

    /// <summary>
    /// Counter behind GetNextRequestID; WipeSearches and HardReset set it back to 0.
    /// </summary>
    public static int s_IDIter = 0;

    /// <summary>
    /// Day within the five-step cycle of TransferWindowUpdate and OutOfTransferWindowUpdate; both
    /// increment it first and set it to 0 on reaching 5, so it reads 1 to 5 while being processed.
    /// </summary>
    private static int s_searchDay = 0;

    /// <summary>
    /// Search requests from every club, grouped by position; once a position key is added, its list
    /// can be emptied but the key stays.
    /// </summary>
    public static Dictionary<PlayingPosition, List<PlayerSearchRequest>> s_searchRequests = new Dictionary<PlayingPosition, List<PlayerSearchRequest>>();

    /// <summary>
    /// Offers awaiting settlement, keyed by player _pID; each entry holds the player and every
    /// club's offer for him. ProcessOffers settles them and ClearActiveOffers drops all but those
    /// for the user's own players.
    /// </summary>
    private static Dictionary<int, PlayerOfferList> s_activeOffers = new Dictionary<int, PlayerOfferList>();

    /// <summary>
    /// Tracks the user's negotiations per player: bid count, last fee, time stamp and a state
    /// moving between none, feeAccepted and wagesProposed.
    /// </summary>
    private static Dictionary<int, PlayerBidDetails> openPlayerBids = new Dictionary<int, PlayerBidDetails>();

    /// <summary>
    /// Scout searches of the user's club, at most one per position; _searchDuration counts elapsed
    /// days upward, and UpdateScoutSearches removes a search once it reports.
    /// </summary>
    public static Dictionary<PlayingPosition, PlayerSearchRequest> s_scoutSearches = new Dictionary<PlayingPosition, PlayerSearchRequest>();

    /// <summary>
    /// Offers made today; DailyUpdate resets it, and reaching 4 trips HasReachedMaxDailyOffers and
    /// NeedToAdvanceNow.
    /// </summary>
    private static int offersMadeToday = 0;

    /// <summary>
    /// History of manager and U23 manager requests, oldest first; it stops the same player from
    /// being requested twice and lets recent requests be looked up.
    /// </summary>
    private static List<SearchRequest> _prevManagerRequests = new List<SearchRequest>();

    /// <summary>
    /// The manager's live request; a playerID of -1 means none is active.
    /// </summary>
    private static SearchRequest _currentManagerRequest = new SearchRequest();

    /// <summary>
    /// Search days left to sign the requested player; TransferWindowUpdate counts it down and
    /// clears the request, with a morale change, when it reaches 0.
    /// </summary>
    private static int _manReqDeadline = 0;

    private static List<TransferHistory> transferHistory = new List<TransferHistory>();

    private static List<TransferHistory> globalTransferHistory = new List<TransferHistory>();

    private static Dictionary<int, ShortlistInfo> playerShortlist = new Dictionary<int, ShortlistInfo>();

    /// <summary>
    /// Set once Load has run; neither reset method touches it.
    /// </summary>
    public static bool loadComplete = false;

    /// <summary>
    /// Light reset that restarts the search cycle and forgets the manager request history; offers,
    /// bids, searches and the current request stay as they are.
    /// </summary>
    public static void Reset()
    {
        s_searchDay = 0;
        _prevManagerRequests.Clear();
    }

    /// <summary>
    /// Empties every collection in place instead of replacing it, so code holding the public lists
    /// sees the cleared data. The current manager request is marked inactive with playerID -1 and
    /// all counters return to 0.
    /// </summary>
    public static void HardReset()
    {
        if (s_transferList != null)
        {
            s_transferList.Clear();
        }
        s_IDIter = 0;
        s_searchDay = 0;
        if (s_searchRequests != null)
        {
            s_searchRequests.Clear();
        }
        if (s_activeOffers != null)
        {
            s_activeOffers.Clear();
        }
        if (openPlayerBids != null)
        {
            openPlayerBids.Clear();
        }
        if (s_scoutSearches != null)
        {
            s_scoutSearches.Clear();
        }
        offersMadeToday = 0;
        if (_prevManagerRequests != null)
        {
            _prevManagerRequests.Clear();
        }
        if (_currentManagerRequest != null)
        {
            _currentManagerRequest.playerID = -1;
        }
        _manReqDeadline = 0;
        if (transferHistory != null)
        {
            transferHistory.Clear();
        }
        if (globalTransferHistory != null)
        {
            globalTransferHistory.Clear();
        }
        if (playerShortlist != null)
        {
            playerShortlist.Clear();
        }
    }

    /// <summary>
    /// Sets each scout search's elapsed days to the full duration, so the next UpdateScoutSearches
    /// pushes it past GetSearchDuration and evaluates results that day. Example: duration 10,
    /// elapsed becomes 10, the next update makes it 11, and 11 &gt; 10 means the search reports.
    /// </summary>
    public static void ExpediteScoutSearches()
    {
        foreach (KeyValuePair<PlayingPosition, PlayerSearchRequest> scouting in s_scoutSearches)
        {
            if (scouting.Value != null)
            {
                scouting.Value._searchDuration = GetSearchDuration();
            }
        }
    }

    /// <summary>
    /// True if any stored U23 request names this player; FindU23PlayerToRecommend uses it so nobody
    /// is recommended twice.
    /// </summary>
    public static bool WasU23ManagerRequest(int playerID)
    {
        for (int i = 0; i < _prevManagerRequests.Count; i++)
        {
            if (_prevManagerRequests[i] != null && _prevManagerRequests[i].priority == TransferPrio.U23Squad && _prevManagerRequests[i].playerID == playerID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks the current request first, then walks the history newest first, ignoring U23 entries
    /// and giving up after two non-U23 entries that don't match. SetManagerRequest appends the
    /// current request to the history as well, so after ClearManagerRequest sets playerID to -1 the
    /// player is still found among the two newest non-U23 entries. The out priority is FirstString
    /// when nothing matches, so callers must check the return value.
    /// </summary>
    public static bool WasPlayerRecentManagerRequest(int playerID, out TransferPrio priority)
    {
        priority = TransferPrio.FirstString;
        if (_currentManagerRequest.playerID == playerID)
        {
            priority = _currentManagerRequest.priority;
            return true;
        }
        int checkedCount = 0;
        for (int i = _prevManagerRequests.Count - 1; i >= 0; i--)
        {
            if (_prevManagerRequests[i].priority != TransferPrio.U23Squad)
            {
                if (_prevManagerRequests[i].playerID == playerID)
                {
                    priority = _prevManagerRequests[i].priority;
                    return true;
                }
                checkedCount++;
                if (checkedCount == 2)
                {
                    break;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Recreates a missing request object as inactive; a request counts as active while its
    /// playerID is 0 or more.
    /// </summary>
    public static bool IsManagerReqActive()
    {
        if (_currentManagerRequest == null)
        {
            _currentManagerRequest = new SearchRequest();
            return false;
        }
        return _currentManagerRequest.playerID >= 0;
    }

    /// <summary>
    /// Makes target the current request, appends it to the history, allows 5 search days to sign
    /// him and mails the user from the manager, with the mail type chosen by priority. Priorities
    /// without a case, such as U23Squad, send no mail. The player is also shortlisted under the
    /// manager, and UpdateShortListedPlayers drops that entry after 14 days.
    /// </summary>
    public static void SetManagerRequest(Player target, TransferPrio status)
    {
        if (_currentManagerRequest == null)
        {
            _currentManagerRequest = new SearchRequest();
        }
        _currentManagerRequest.playerID = (int)target._pID;
        _currentManagerRequest.priority = status;
        _prevManagerRequests.Add(new SearchRequest
        {
            playerID = (int)target._pID,
            priority = status
        });
        _manReqDeadline = 5;
        switch (status)
        {
            case TransferPrio.FirstString:
                MailManager.AddMail(Mail.MailType.ManagerSigningReq1stString, GameController.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Manager).Name, 5, 0, Mail.UnlockType.None, target);
                break;
            case TransferPrio.FirstStringUpgrade:
                MailManager.AddMail(Mail.MailType.ManagerSigningReq1stStringUpgrade, GameController.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Manager).Name, 5, 0, Mail.UnlockType.None, target);
                break;
            case TransferPrio.Reserve:
                MailManager.AddMail(Mail.MailType.ManagerSigningReqReserve, GameController.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Manager).Name, 5, 0, Mail.UnlockType.None, target);
                break;
            case TransferPrio.ReserveUpgrade:
                MailManager.AddMail(Mail.MailType.ManagerSigningReqReserveUpgrade, GameController.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Manager).Name, 5, 0, Mail.UnlockType.None, target);
                break;
        }
        _currentManagerRequest.playerID = (int)target._pID;
        _currentManagerRequest.priority = status;
        AddShortlistedPlayer(target, StaffType.Manager);
    }

    /// <summary>
    /// Manager morale rises by 0.25 when the requested player is now in the squad and falls by 0.25
    /// otherwise. Without a user club the method returns before clearing, so the request stays in
    /// place.
    /// </summary>
    public static void ClearManagerRequest(bool adjustMorale)
    {
        if (GameController.Instance.GetMyClub() == null)
        {
            return;
        }
        if (adjustMorale)
        {
            if (GameController.Instance.GetMyClub()._squadController.GetPlayers().FirstOrDefault((Player p) => p._pID == _currentManagerRequest.playerID) != null)
            {
                GameController.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Manager).AdjustMorale(0.25f);
            }
            else
            {
                GameController.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Manager).AdjustMorale(-0.25f);
            }
        }
        _currentManagerRequest.playerID = -1;
        _manReqDeadline = 0;
    }

    /// <summary>
    /// Days a scout search waits before reporting: 5 plus half the gap between club rating and
    /// scout rating, never below 1. Example: club 70, scout 60 gives 5 + 5 = 10; club 60, scout 80
    /// gives 5 − 10 = −5, raised to 1. Integer division truncates toward zero, so a gap of −3 adds
    /// −1.
    /// </summary>
    public static int GetSearchDuration()
    {
        Club myClub = GameController.Instance.GetMyClub();
        Staff staffMember = myClub.GetStaffMember(StaffType.Scout);
        int duration = 5 + (myClub.GetClubRating() - staffMember.Rating) / 2;
        if (duration < 1)
        {
            duration = 1;
        }
        return duration;
    }

    /// <summary>
    /// Drops every scout search at once; no result or no-result message is sent.
    /// </summary>
    public static void ClearScoutSearches()
    {
        s_scoutSearches.Clear();
    }

    /// <summary>
    /// An absent position is ignored and nothing is reported.
    /// </summary>
    public static void CancelScoutSearch(PlayingPosition position)
    {
        if (s_scoutSearches.ContainsKey(position))
        {
            s_scoutSearches.Remove(position);
        }
    }

    /// <summary>
    /// Adds the full duration minus one to the elapsed days, bringing the report forward. Example:
    /// duration 10, elapsed 2 becomes 11, and the next update (12 &gt; 10) evaluates it.
    /// </summary>
    public static void OptimizeScoutSearch(PlayingPosition position)
    {
        if (s_scoutSearches.ContainsKey(position))
        {
            Debug.Log("Search optimized");
            s_scoutSearches[position]._searchDuration += GetSearchDuration() - 1;
        }
    }

    public static bool DoesScoutSearchAlreadyExist(PlayingPosition position)
    {
        if (s_scoutSearches.ContainsKey(position))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// One search per position: a second request shows the scout's warning and is dropped, so the
    /// old criteria stay in force.
    /// </summary>
    public static void AddScoutSearch(PlayerSearchRequest request)
    {
        if (DoesScoutSearchAlreadyExist(request._position))
        {
            PanelManager.Instance.ShowWarning(ScriptLocalization.SearchAlreadyActive, ScriptLocalization.AlreadySearchingForPlayersChangeCriteria, GameController.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Scout)._avatarID);
        }
        else
        {
            s_scoutSearches.Add(request._position, request);
        }
    }

    public static int GetActiveScoutSearchCount()
    {
        return s_scoutSearches.Count;
    }

    /// <summary>
    /// One search per 30 points of scout rating, by integer division: rating 75 gives 2 and rating
    /// 29 gives 0. No club or no scout gives 0.
    /// </summary>
    public static int GetMaxScoutSearches()
    {
        if (GameController.Instance.GetMyClub() == null)
        {
            return 0;
        }
        Staff staffMember = GameController.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Scout);
        if (staffMember != null)
        {
            return staffMember.Rating / 30;
        }
        return 0;
    }

    /// <summary>
    /// Can go negative if the scout's rating drops after searches have started, since active
    /// searches aren't trimmed here.
    /// </summary>
    public static int GetRemainingScoutSearches()
    {
        return GetMaxScoutSearches() - GetActiveScoutSearchCount();
    }

    /// <summary>
    /// The first call creates the entry with one bid whatever newBid says; later calls count a bid
    /// only when newBid is true, so revising an offer in the same negotiation leaves numBids alone.
    /// Every call overwrites fee and time stamp and sets the state from accepted.
    /// </summary>
    public static void PlayerTransferBidMade(Player player, int fee, bool accepted, bool newBid)
    {
        if (!openPlayerBids.ContainsKey((int)player._pID))
        {
            openPlayerBids.Add((int)player._pID, new PlayerBidDetails());
            openPlayerBids[(int)player._pID].numBids = 1;
        }
        else if (newBid)
        {
            openPlayerBids[(int)player._pID].numBids++;
        }
        if (accepted)
        {
            openPlayerBids[(int)player._pID].state = PlayerBidState.feeAccepted;
        }
        else
        {
            openPlayerBids[(int)player._pID].state = PlayerBidState.none;
        }
        openPlayerBids[(int)player._pID].timeStamp = DateManager.GetDate();
        openPlayerBids[(int)player._pID].fee = fee;
    }

    /// <summary>
    /// Sets the bid count to 3 for a player already tracked; a player with no entry is unaffected.
    /// </summary>
    public static void StopPlayerTransferBidsThisWindow(Player player)
    {
        if (openPlayerBids.ContainsKey((int)player._pID))
        {
            openPlayerBids[(int)player._pID].numBids = 3;
        }
    }

    public static void ResetDailyOffers()
    {
        offersMadeToday = 0;
    }

    /// <summary>
    /// Counts toward the daily cap of 4; DailyUpdate clears it through ResetDailyOffers.
    /// </summary>
    public static void PlayerOrStaffOfferMade()
    {
        offersMadeToday++;
    }

    /// <summary>
    /// True only once today's 4 offers are used and nothing else is pending: no mail awaits a
    /// ConfirmContract or LoanOffer action and, outside June and July, the user's club has no
    /// unplayed fixture on the current date.
    /// </summary>
    public static bool NeedToAdvanceNow()
    {
        if (offersMadeToday >= 4)
        {
            bool result = true;
            Mail mail = MailManager.GetMail().FirstOrDefault((Mail m) => m._requiresAction == Mail.RequiresAction.ConfirmContract || m._requiresAction == Mail.RequiresAction.LoanOffer);
            if (mail != null)
            {
                result = false;
            }
            else
            {
                DateTime date = DateManager.GetDate();
                // Months 6 and 7 fail both tests, so only those two months skip the fixture scan.
                if (date.Month > 7 || date.Month < 6)
                {
                    List<Fixture> fixturesForDate = FixtureManager.GetFixturesForDate(date);
                    if (fixturesForDate.Count > 0)
                    {
                        for (int i = 0; i < fixturesForDate.Count; i++)
                        {
                            if (!fixturesForDate[i]._played && fixturesForDate[i]._homeTeam != null && fixturesForDate[i]._awayTeam != null && (fixturesForDate[i]._homeTeam == GameController.Instance.GetMyClub() || fixturesForDate[i]._awayTeam == GameController.Instance.GetMyClub()))
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }
        return false;
    }

    public static bool HasReachedMaxDailyOffers()
    {
        return offersMadeToday >= 4;
    }

    /// <summary>
    /// A first call creates an entry in state none with zero bids. From none it counts a bid,
    /// stamps the date, zeroes the fee and moves to wagesProposed unless rejectedOutright keeps it
    /// at none. From feeAccepted it moves to wagesProposed without counting. From wagesProposed
    /// nothing changes. Example: an untracked free agent, not rejected, ends with numBids 1 and
    /// state wagesProposed.
    /// </summary>
    public static void PlayerWagesProposed(Player player, bool rejectedOutright)
    {
        if (!openPlayerBids.ContainsKey((int)player._pID))
        {
            openPlayerBids.Add((int)player._pID, new PlayerBidDetails());
            openPlayerBids[(int)player._pID].state = PlayerBidState.none;
            openPlayerBids[(int)player._pID].numBids = 0;
        }
        if (openPlayerBids[(int)player._pID].state == PlayerBidState.none)
        {
            openPlayerBids[(int)player._pID].timeStamp = DateManager.GetDate();
            openPlayerBids[(int)player._pID].fee = 0;
            openPlayerBids[(int)player._pID].numBids++;
            if (rejectedOutright)
            {
                openPlayerBids[(int)player._pID].state = PlayerBidState.none;
            }
            else
            {
                openPlayerBids[(int)player._pID].state = PlayerBidState.wagesProposed;
            }
        }
        else if (openPlayerBids[(int)player._pID].state == PlayerBidState.feeAccepted)
        {
            openPlayerBids[(int)player._pID].state = PlayerBidState.wagesProposed;
        }
    }

    /// <summary>
    /// Only a wagesProposed entry is rolled back: a clubless player returns to none, while a player
    /// at a club returns to feeAccepted because the fee agreement between the clubs still stands.
    /// </summary>
    public static void PlayerWagesRejected(Player player)
    {
        if (!openPlayerBids.ContainsKey((int)player._pID) || openPlayerBids[(int)player._pID].state != PlayerBidState.wagesProposed)
        {
            return;
        }
        if (player.GetClub() == null)
        {
            openPlayerBids[(int)player._pID].state = PlayerBidState.none;
        }
        else
        {
            openPlayerBids[(int)player._pID].state = PlayerBidState.feeAccepted;
        }
    }

    /// <summary>
    /// Untracked players report 0 bids.
    /// </summary>
    public static int GetNumPlayerBids(Player player)
    {
        if (openPlayerBids.ContainsKey((int)player._pID))
        {
            return openPlayerBids[(int)player._pID].numBids;
        }
        return 0;
    }

    /// <summary>
    /// Counts as accepted once the fee is agreed, including after wages have been proposed.
    /// </summary>
    public static bool HasHadBidAccepted(Player player)
    {
        if (openPlayerBids.ContainsKey((int)player._pID) && (openPlayerBids[(int)player._pID].state == PlayerBidState.feeAccepted || openPlayerBids[(int)player._pID].state == PlayerBidState.wagesProposed))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Last fee recorded; PlayerWagesProposed sets it to 0 when it counts a bid.
    /// </summary>
    public static int GetLastPlayerBidAmount(Player player)
    {
        if (openPlayerBids.ContainsKey((int)player._pID))
        {
            return openPlayerBids[(int)player._pID].fee;
        }
        return 0;
    }

    /// <summary>
    /// Closes the bid but keeps the entry, so numBids and fee remain for later calls. For players
    /// not at the user's club the manager may complain: Random.Range(0, 100) gives 0 to 99, so &gt;
    /// 40 passes 59 times in 100, and then only if the player was a recent manager request.
    /// First-string priorities give the unhappy message and other priorities the disappointed one.
    /// </summary>
    public static void ClearPlayerBid(Player player)
    {
        if (!openPlayerBids.ContainsKey((int)player._pID))
        {
            return;
        }
        openPlayerBids[(int)player._pID].state = PlayerBidState.none;
        // WasPlayerRecentManagerRequest sits last in the && chain, so priority is only read after
        // all three tests pass.
        if (player.GetClub() != GameController.Instance.GetMyClub() && UnityEngine.Random.Range(0, 100) > 40 && WasPlayerRecentManagerRequest(player._pID, out var priority))
        {
            Staff staffMember = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Manager);
            if (priority == TransferPrio.FirstString || priority == TransferPrio.FirstStringUpgrade)
            {
                PanelManager.Instance.ShowTickerTapeMessage(staffMember, TickerTapeEntry.TickerTapePanelType.ManagerUnhappyNoSigning, null, ScriptLocalization.ButtonOkay, 1, (int)player._pID);
            }
            else
            {
                PanelManager.Instance.ShowTickerTapeMessage(staffMember, TickerTapeEntry.TickerTapePanelType.ManagerDisapointedNoSigning, null, ScriptLocalization.ButtonOkay, 1, (int)player._pID);
            }
        }
    }

    /// <summary>
    /// Entries in state none count as closed even though they still exist.
    /// </summary>
    public static bool IsPlayerBidOpen(Player player, out PlayerBidState bidState)
    {
        bidState = PlayerBidState.none;
        if (openPlayerBids.ContainsKey((int)player._pID) && openPlayerBids[(int)player._pID].state != PlayerBidState.none)
        {
            bidState = openPlayerBids[(int)player._pID].state;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Loops over a copy of the keys because entries are removed inside the loop. Closed entries
    /// go; open ones go only when the player is found and has a club, so open bids on clubless
    /// players stay.
    /// </summary>
    public static void ClearPlayerBids()
    {
        foreach (int item in new List<int>(openPlayerBids.Keys))
        {
            if (openPlayerBids[item].state != PlayerBidState.none)
            {
                Player player = DataManager.Instance.Players.Find((Player p) => p._pID == item);
                if (player != null && player.GetClub() != null)
                {
                    openPlayerBids.Remove(item);
                }
            }
            else
            {
                openPlayerBids.Remove(item);
            }
        }
    }

    /// <summary>
    /// Expires the user's open bids more than 3 whole days old; players with a pending offer are
    /// skipped. A player now at the user's club means the deal went through and the entry is
    /// dropped, and a clubless player's bid stays. Otherwise the board mails a failure, the
    /// interest mail is cleared and the entry dropped. Example: a bid stamped on day 10 is still
    /// open on day 13 (3 days) and expires on day 14.
    /// </summary>
    public static void UpdatePlayerBids()
    {
        Club myClub = GameController.Instance.GetMyClub();
        foreach (int item in new List<int>(openPlayerBids.Keys))
        {
            if (openPlayerBids[item].state == PlayerBidState.none || (DateManager.GetDate() - openPlayerBids[item].timeStamp).Days <= 3)
            {
                continue;
            }
            Player player = DataManager.Instance.Players.Find((Player p) => p._pID == item);
            if (HasOfferBeenMadeForPlayer(player))
            {
                continue;
            }
            if (player.GetClub() == myClub)
            {
                openPlayerBids.Remove(item);
            }
            else
            {
                if (player.GetClub() == null)
                {
                    continue;
                }
                string address = string.Format(ScriptLocalization.The_Board);
                MailManager.AddMail(Mail.MailType.YourTransferFailed, address, 7, 0, Mail.UnlockType.Transfers, player);
                MailManager.ClearMailForPlayer(Mail.MailType.ContractOfferInterested, player);
                openPlayerBids.Remove(item);
                // Values 0 to 40 of 0 to 99 skip the message, 41 times in 100, so the manager
                // reacts 59 times in 100 and only for a recent manager request.
                if (UnityEngine.Random.Range(0, 100) <= 40 || !WasPlayerRecentManagerRequest(item, out var priority))
                {
                    continue;
                }
                Staff staffMember = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Manager);
                if (priority == TransferPrio.FirstString || priority == TransferPrio.FirstStringUpgrade)
                {
                    PanelManager.Instance.ShowTickerTapeMessage(staffMember, TickerTapeEntry.TickerTapePanelType.ManagerUnhappyNoSigning, null, ScriptLocalization.ButtonOkay, 0, item);
                }
                else
                {
                    PanelManager.Instance.ShowTickerTapeMessage(staffMember, TickerTapeEntry.TickerTapePanelType.ManagerDisapointedNoSigning, null, ScriptLocalization.ButtonOkay, 0, item);
                }
            }
        }
    }

    /// <summary>
    /// Returns null for a null list and otherwise a new list of matches. When a user club exists
    /// its players are excluded. Name matching is a case-sensitive substring test. Rating and age
    /// limits are inclusive and only applied when narrowed from 0 to 100. PlayingPosition.None and
    /// PlayStyle.max mean any position or style.
    /// </summary>
    public static List<Player> FilterPlayers(List<Player> availablePlayers, PlayerFilter filter)
    {
        if (availablePlayers == null)
        {
            return null;
        }
        return availablePlayers.FindAll(delegate (Player p)
        {
            if (p.GetClub() == GameController.Instance.GetMyClub() && GameController.Instance.GetMyClub() != null)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(filter._name) && !p.PlayerName.Contains(filter._name))
            {
                return false;
            }
            // With _interested set, the status picks the test: free or listed players must be
            // attracted to the user's club, loanable ones loanable by it, and any other status
            // accepts either.
            if (filter._interested)
            {
                switch (filter._status)
                {
                    case PlayerFilterStatus.Free:
                    case PlayerFilterStatus.Listed:
                        if (!p.IsPlayerAttractedToClub(GameController.Instance.GetMyClub()))
                        {
                            return false;
                        }
                        break;
                    case PlayerFilterStatus.Loanable:
                        if (!p.IsPlayerLoanableByClub(GameController.Instance.GetMyClub()))
                        {
                            return false;
                        }
                        break;
                    default:
                        if (!p.IsPlayerAttractedToClub(GameController.Instance.GetMyClub()) && !p.IsPlayerLoanableByClub(GameController.Instance.GetMyClub()))
                        {
                            return false;
                        }
                        break;
                }
            }
            else if (filter._status == PlayerFilterStatus.Loanable && !p.IsPlayerLoanable())
            {
                return false;
            }
            // Unshortlisted players report StaffType.Max, so they never match a shortlistedBy
            // filter. The filter is ignored when transferWindowNotShortlist is set or
            // shortlistedBy is -1.
            if (!filter.transferWindowNotShortlist && filter.shortlistedBy != -1 && filter.shortlistedBy != (int)GetShortlistedBy(p))
            {
                return false;
            }
            if (filter._minRating > 0 || filter._maxRating < 100)
            {
                float roundedOverallRating = p.GetRoundedOverallRating();
                if (roundedOverallRating < (float)filter._minRating || roundedOverallRating > (float)filter._maxRating)
                {
                    return false;
                }
            }
            if (filter._minAge > 0 || filter._maxAge < 100)
            {
                int age = p.GetAge();
                if (age < filter._minAge || age > filter._maxAge)
                {
                    return false;
                }
            }
            if (filter._playingPosition != PlayingPosition.None && p.Position != filter._playingPosition)
            {
                return false;
            }
            if (filter._playStyle != PlayStyle.max && p.PreferredPlaystyle != (int)filter._playStyle)
            {
                return false;
            }
            return true;
        });
    }

    /// <summary>
    /// Without a filter it returns the players with ClubID 159 plus the transfer list, unfiltered.
    /// With a filter the status picks the pool: any and All take both sources, Free the ClubID 159
    /// players, Listed and Loanable the transfer list. Any other status leaves the pool null, and
    /// the result is then null.
    /// </summary>
    public static List<Player> GetAvailablePlayers(PlayerFilter filter)
    {
        if (filter == null)
        {
            List<Player> list = DataManager.Instance.Players.FindAll((Player p) => p.ClubID == 159);
            list.AddRange(s_transferList);
            return list;
        }
        List<Player> candidates = null;
        switch (filter._status)
        {
            case PlayerFilterStatus.any:
            case PlayerFilterStatus.All:
                candidates = DataManager.Instance.Players.FindAll((Player p) => p.ClubID == 159);
                candidates.AddRange(s_transferList);
                break;
            case PlayerFilterStatus.Free:
                candidates = DataManager.Instance.Players.FindAll((Player p) => p.ClubID == 159);
                break;
            case PlayerFilterStatus.Listed:
            case PlayerFilterStatus.Loanable:
                // The transfer list itself is passed, but FindAll builds a new list, so the result
                // doesn't alias it.
                candidates = s_transferList;
                break;
        }
        return FilterPlayers(candidates, filter);
    }

    /// <summary>
    /// Duplicates are logged and not added.
    /// </summary>
    public static void ListPlayer(Player player)
    {
        if (s_transferList.Contains(player))
        {
            Debug.LogError("Player already listed");
        }
        else
        {
            s_transferList.Add(player);
        }
    }

    /// <summary>
    /// Returns the current value and then advances it, so the first call after a reset gives 0.
    /// </summary>
    public static int GetNextRequestID()
    {
        return s_IDIter++;
    }

    /// <summary>
    /// Files the request under its position, creating the list on first use. A request that isn't
    /// its club's active search is logged but still added.
    /// </summary>
    public static void AddSearchRequest(PlayerSearchRequest request)
    {
        if (request == null || request._requestee == null)
        {
            Debug.Log("Null request");
        }
        if (!request._requestee._squadController.IsActiveRequest(request))
        {
            Debug.LogError("Additional club search created");
        }
        if (!s_searchRequests.ContainsKey(request._position))
        {
            s_searchRequests.Add(request._position, new List<PlayerSearchRequest>());
        }
        s_searchRequests[request._position].Add(request);
    }

    /// <summary>
    /// Drops the request from its position list and clears its club's active search if that search
    /// is this request; otherwise the mismatch is logged. Null does nothing. The position must
    /// already be a key, which AddSearchRequest ensures.
    /// </summary>
    public static void RemoveSearchRequest(PlayerSearchRequest request)
    {
        if (request != null)
        {
            if (s_searchRequests[request._position].Contains(request))
            {
                s_searchRequests[request._position].Remove(request);
            }
            if (request._requestee._squadController.IsActiveRequest(request))
            {
                request._requestee._squadController.ClearActiveSearch();
            }
            else
            {
                Debug.LogError("Request for club detected that is not current active request: " + request._requestee.ClubName);
            }
        }
    }

    /// <summary>
    /// Moves the request to its backup position through AddSearchRequest; the elapsed
    /// _searchDuration carries over. When backup and position match nothing happens.
    /// </summary>
    public static void SwapToBackupSearch(PlayerSearchRequest request)
    {
        if (request._backupPosition != request._position)
        {
            if (s_searchRequests[request._position].Contains(request))
            {
                s_searchRequests[request._position].Remove(request);
            }
            request._position = request._backupPosition;
            AddSearchRequest(request);
        }
    }

    /// <summary>
    /// Runs each pending scout search of the user's club once per call. Positions 0 to 8 are
    /// scanned, skipping None and positions with no search. Each search's elapsed days grow by one;
    /// after passing GetSearchDuration it either shortlists a random set of matches and removes
    /// itself, or, once elapsed exceeds the duration by more than 2, reports no results and removes
    /// itself. FirstString searches look for transfers and other priorities for loans.
    /// </summary>
    public static void UpdateScoutSearches(List<Player> freeAgents)
    {
        Club myClub = GameController.Instance.GetMyClub();
        // With no user club the searches are dropped.
        if (myClub == null && s_scoutSearches != null && s_scoutSearches.Count > 0)
        {
            ClearScoutSearches();
            return;
        }
        for (int i = 0; i < 9; i++)
        {
            PlayingPosition playingPosition = (PlayingPosition)i;
            if (playingPosition == PlayingPosition.None || !s_scoutSearches.ContainsKey(playingPosition))
            {
                continue;
            }
            // Without an overseas scout both pools are cut to domestic players: at a club in the
            // user's country, or clubless with the matching nationality.
            Staff staffMember = myClub.GetStaffMember(StaffType.OverseasScout);
            List<Player> playersToCheck = s_transferList.FindAll((Player p) => p.Position == playingPosition);
            // Pool of poachable players at clubs with ClubID above 0 and not 159.
            List<Player> playersToCheck2 = DataManager.Instance.Players.FindAll((Player p) => p.Position == playingPosition && p.IsPoachable() && p.ClubID != 159 && p.ClubID > 0);
            List<Player> playersToCheck3 = null;
            if (staffMember == null)
            {
                string ourClubNationality = Utils.GetNationality(myClub.Country);
                playersToCheck = playersToCheck.FindAll((Player p) => (p.GetClub() != null && p.GetClub().Country == myClub.Country) || (p.GetClub() == null && ourClubNationality.Equals(p.Nationality)));
                playersToCheck2 = playersToCheck2.FindAll((Player p) => (p.GetClub() != null && p.GetClub().Country == myClub.Country) || (p.GetClub() == null && ourClubNationality.Equals(p.Nationality)));
            }
            List<Player> playersToCheck4 = new List<Player>();
            List<Player> list = new List<Player>();
            int bestRating = 0;
            if (s_scoutSearches != null && s_scoutSearches.ContainsKey(playingPosition))
            {
                s_scoutSearches[playingPosition]._searchDuration++;
                // Searches with _requestID -1 skip the wait. Example with duration 10: elapsed 11,
                // 12 and 13 are evaluated, and with no matches 13 > 12 ends the search with a
                // no-results message.
                if (s_scoutSearches[playingPosition]._requestID != -1 && s_scoutSearches[playingPosition]._searchDuration <= GetSearchDuration())
                {
                    continue;
                }
                // The list starts empty, so the first test passes whenever the target exceeds 1
                // (bestRating 0 < target − 1), and bestRating is then raised to the search's
                // minimum.
                if (s_scoutSearches[playingPosition]._requestPriority == TransferPrio.FirstString)
                {
                    if (bestRating < s_scoutSearches[playingPosition]._targetRating - 1 && (list.Count == 0 || s_scoutSearches[playingPosition]._maxPrice > list[0].GetBaseValueToClub(s_scoutSearches[playingPosition]._requestee) * 1.1f))
                    {
                        if (bestRating < s_scoutSearches[playingPosition]._minRating)
                        {
                            bestRating = s_scoutSearches[playingPosition]._minRating;
                        }
                        // Candidates rate strictly between minimum and target, have a listed value
                        // under the max price, belong neither now nor last to the requesting club,
                        // and come from clubs with more than 18 players.
                        playersToCheck4 = playersToCheck2.FindAll((Player p) => p.Overall > bestRating && p.Overall < s_scoutSearches[playingPosition]._targetRating && p.GetListedValue() < s_scoutSearches[playingPosition]._maxPrice && p.ClubID != s_scoutSearches[playingPosition]._requestee.ClubID && p.LastClubID != s_scoutSearches[playingPosition]._requestee.ClubID && p.GetClub()._squadController.GetPlayerCount() > 18);
                        // The backup position picks an extra filter: CB keeps ages 21 to 27, FB
                        // ages 29 and up, CDM ages 20 and under. Every case also needs a listed
                        // value below the player's value to the requester and attraction to the
                        // user's club.
                        switch (s_scoutSearches[playingPosition]._backupPosition)
                        {
                            case PlayingPosition.CB:
                                playersToCheck4 = playersToCheck4.FindAll((Player p) => p.GetListedValue() < p.GetBaseValueToClub(s_scoutSearches[playingPosition]._requestee) && p.IsPlayerAttractedToClub(myClub) && p.GetAge() > 20 && p.IsPlayerAttractedToClub(myClub) && p.GetAge() < 28);
                                break;
                            case PlayingPosition.FB:
                                playersToCheck4 = playersToCheck4.FindAll((Player p) => p.GetListedValue() < p.GetBaseValueToClub(s_scoutSearches[playingPosition]._requestee) && p.IsPlayerAttractedToClub(myClub) && p.GetAge() > 28);
                                break;
                            case PlayingPosition.CDM:
                                playersToCheck4 = playersToCheck4.FindAll((Player p) => p.GetListedValue() < p.GetBaseValueToClub(s_scoutSearches[playingPosition]._requestee) && p.IsPlayerAttractedToClub(myClub) && p.GetAge() < 21);
                                break;
                            default:
                                playersToCheck4 = playersToCheck4.FindAll((Player p) => p.GetListedValue() < p.GetBaseValueToClub(s_scoutSearches[playingPosition]._requestee) && p.IsPlayerAttractedToClub(myClub));
                                break;
                        }
                        if (playersToCheck4.Count > 0)
                        {
                            list.Clear();
                            for (int j = 0; j < playersToCheck4.Count; j++)
                            {
                                list.Add(playersToCheck4[j]);
                            }
                        }
                    }
                    if (list.Count > 0)
                    {
                        // Shortlist size is 5 plus scout rating minus club rating, at least 3 and
                        // at most the number of matches. Example: scout 60, club 65 gives 0,
                        // raised to 3; scout 75, club 70 gives 10, capped at the match count.
                        // Without a scout it stays 5.
                        int shortlistCount = 5;
                        if (myClub != null)
                        {
                            Staff scout = myClub.GetStaffMember(StaffType.Scout);
                            if (scout != null)
                            {
                                shortlistCount += scout.Rating - myClub.GetClubRating();
                                shortlistCount = Mathf.Max(shortlistCount, 3);
                                shortlistCount = Mathf.Min(shortlistCount, list.Count);
                            }
                        }
                        PanelManager.Instance.ShowTickerTapeMessage(GameController.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Scout), TickerTapeEntry.TickerTapePanelType.ScoutSearchResults, ScriptLocalization.ButtonOkay, ScriptLocalization.PlayerShortlists, 0, (int)playingPosition);
                        // Shuffling first makes the shortlisted subset random.
                        list.Shuffle();
                        for (int k = 0; k < list.Count && k < shortlistCount; k++)
                        {
                            AddShortlistedPlayer(list[k], StaffType.Scout);
                        }
                        s_scoutSearches.Remove(playingPosition);
                    }
                    else if (s_scoutSearches[playingPosition]._searchDuration > GetSearchDuration() + 2)
                    {
                        PanelManager.Instance.ShowTickerTapeMessage(GameController.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Scout), TickerTapeEntry.TickerTapePanelType.ScoutSearchNoResults, null, ScriptLocalization.ButtonOkay, 0, (int)playingPosition);
                        s_scoutSearches.Remove(playingPosition);
                    }
                    continue;
                }
                // Other priorities hunt for loans among loanable players from both pools.
                if (playersToCheck3 == null)
                {
                    playersToCheck3 = playersToCheck2.FindAll((Player p) => p.IsPlayerLoanable());
                    playersToCheck3.AddRange(playersToCheck.FindAll((Player p) => p.IsPlayerLoanable()));
                }
                // Wage ceiling is five times the search's max price; a max price of 2,000 allows
                // wages below 10,000.
                int maxWage = s_scoutSearches[playingPosition]._maxPrice * 5;
                playersToCheck4 = playersToCheck3.FindAll((Player p) => p.Overall > s_scoutSearches[playingPosition]._minRating && p.Overall < s_scoutSearches[playingPosition]._targetRating && p.ClubID != s_scoutSearches[playingPosition]._requestee.ClubID && p.LastClubID != s_scoutSearches[playingPosition]._requestee.ClubID && p.GetClub()._squadController.GetPlayerCount() > 18);
                // Here the backup position narrows by age only: CB over 20, FB under 21, and other
                // positions add nothing.
                switch (s_scoutSearches[playingPosition]._backupPosition)
                {
                    case PlayingPosition.CB:
                        playersToCheck4 = playersToCheck4.FindAll((Player p) => p.GetAge() > 20);
                        break;
                    case PlayingPosition.FB:
                        playersToCheck4 = playersToCheck4.FindAll((Player p) => p.GetAge() < 21);
                        break;
                }
                // Players with a pending offer are skipped, and loanability is checked against the
                // user's club with the extra true argument.
                list = playersToCheck4.FindAll((Player p) => !s_activeOffers.ContainsKey((int)p._pID) && p.Wage < maxWage && p.IsPlayerLoanableByClub(myClub, true));
                if (list.Count > 0)
                {
                    int shortlistCount = 5;
                    if (myClub != null)
                    {
                        Staff scout = myClub.GetStaffMember(StaffType.Scout);
                        if (scout != null)
                        {
                            shortlistCount += scout.Rating - myClub.GetClubRating();
                            shortlistCount = Mathf.Max(shortlistCount, 3);
                            shortlistCount = Mathf.Min(shortlistCount, list.Count);
                        }
                    }
                    PanelManager.Instance.ShowTickerTapeMessage(GameController.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Scout), TickerTapeEntry.TickerTapePanelType.ScoutSearchResults, ScriptLocalization.ButtonOkay, ScriptLocalization.PlayerShortlists, 0, (int)playingPosition);
                    list.Shuffle();
                    for (int l = 0; l < shortlistCount; l++)
                    {
                        AddShortlistedPlayer(list[l], StaffType.Scout);
                    }
                    s_scoutSearches.Remove(playingPosition);
                }
                else if (s_scoutSearches[playingPosition]._searchDuration > GetSearchDuration() + 2)
                {
                    PanelManager.Instance.ShowTickerTapeMessage(GameController.Instance.GetMyClub()._staffController.GetStaffMember(StaffType.Scout), TickerTapeEntry.TickerTapePanelType.ScoutSearchNoResults, null, ScriptLocalization.ButtonOkay, 0, (int)playingPosition);
                    s_scoutSearches.Remove(playingPosition);
                }
            }
        }
    }

    /// <summary>
    /// Overseas scout's periodic tip. The interval is 25 + club rating − scout rating, at least 10,
    /// and tips come on positive day indices divisible by it. Example: club 70, scout 60 gives
    /// every 35 days; club 50, scout 80 gives −5, raised to every 10 days.
    /// </summary>
    public static void RecommendOverseasPlayer()
    {
        Club myClub = GameController.Instance.GetMyClub();
        if (myClub == null)
        {
            return;
        }
        Staff staffMember = myClub.GetStaffMember(StaffType.OverseasScout);
        if (staffMember == null)
        {
            return;
        }
        int interval = 25 + (myClub.GetClubRating() - staffMember.Rating);
        interval = Mathf.Max(interval, 10);
        if (DateManager.GetDayIndex() > 0 && DateManager.GetDayIndex() % interval == 0)
        {
            // Target is the average of club, scout and manager ratings plus 6, clamped to club
            // rating −3 to +5, then raised by 15 when above 80. Example: 70, 60, 65 give 65 + 6 =
            // 71, inside 67 to 75, minimum 64. Example: 82, 85, 85 give 90, clamped to 87, raised
            // to 102, minimum capped at 80.
            int targetRating = (myClub.GetClubRating() + staffMember.Rating + myClub._staffController.GetStaffMember(StaffType.Manager).Rating) / 3 + 6;
            targetRating = Mathf.Clamp(targetRating, myClub.GetClubRating() - 3, myClub.GetClubRating() + 5);
            if (targetRating > 80)
            {
                targetRating += 15;
            }
            int minRating = Mathf.Min(targetRating - 7, 80);
            int remainingBudget = myClub._financeController.GetRemainingTransferBudget(true);
            List<Player> playersToCheck = new List<Player>();
            // Only foreign players: their club is in another country, or they are clubless with a
            // different nationality.
            playersToCheck = DataManager.Instance.Players.FindAll((Player p) => p.IsPoachable() && p.ClubID != 159 && p.ClubID > 0 && ((p.GetClub() != null && p.GetClub().Country != myClub.Country) || (p.GetClub() == null && !Utils.GetNationality(myClub.Country).Equals(p.Nationality))));
            playersToCheck = playersToCheck.FindAll((Player p) => p.Overall > minRating && p.Overall < targetRating && p.GetListedValue() < remainingBudget && p.ClubID != myClub.ClubID && p.LastClubID != myClub.ClubID && p.GetClub()._squadController.GetPlayerCount() > 18);
            // Must be a bargain (listed value below value to the user's club), attracted to the
            // club, and not already shortlisted.
            playersToCheck = playersToCheck.FindAll((Player p) => p.GetListedValue() < p.GetBaseValueToClub(myClub) && p.IsPlayerAttractedToClub(myClub) && !IsShortlisted(p));
            if (playersToCheck.Count > 0)
            {
                playersToCheck.Shuffle();
                // The chosen player is mailed and shortlisted under the overseas scout, so the
                // IsShortlisted test keeps him from being suggested again.
                Player player = playersToCheck[UnityEngine.Random.Range(0, playersToCheck.Count)];
                MailManager.AddMail(Mail.MailType.ScoutPlayerRecommend, staffMember.Name, 7, 0, Mail.UnlockType.None, player);
                AddShortlistedPlayer(player, StaffType.OverseasScout);
            }
        }
    }

    /// <summary>
    /// Outside the window the five-day cycle only runs scout searches, on days 2, 3 and 4; day 1
    /// does nothing and day 5 resets the counter.
    /// </summary>
    public static void OutOfTransferWindowUpdate()
    {
        s_searchDay++;
        if (s_searchDay == 1)
        {
            return;
        }
        if (s_searchDay == 5)
        {
            s_searchDay = 0;
        }
        else
        {
            UpdateScoutSearches(DataManager.Instance.Players.FindAll((Player p) => p.ClubID == 159));
        }
    }

    /// <summary>
    /// Transfer-window cycle: day 1 runs each club's own squad update, day 3 is idle, day 5 settles
    /// offers through ProcessOffers and restarts, and days 2 and 4 count down the manager request,
    /// advance scout searches and try to fill every club's search requests.
    /// </summary>
    public static void TransferWindowUpdate()
    {
        s_searchDay++;
        if (s_searchDay == 1)
        {
            for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
            {
                DataManager.Instance.Clubs[i]._squadController.TransferWindowUpdate();
            }
        }
        else if (s_searchDay != 3)
        {
            if (s_searchDay == 5)
            {
                ProcessOffers();
                s_searchDay = 0;
            }
            else
            {
                // Counts only on days 2 and 4, so a 5-day deadline spans more than two five-day
                // cycles.
                if (IsManagerReqActive() && _manReqDeadline > 0)
                {
                    _manReqDeadline--;
                    if (_manReqDeadline == 0)
                    {
                        ClearManagerRequest(true);
                    }
                }
                // Shared pool of ClubID 159 players; per-position subsets of it and of the other
                // pools are built below.
                List<Player> freeAgents = DataManager.Instance.Players.FindAll((Player p) => p.ClubID == 159);
                UpdateScoutSearches(freeAgents);
                for (int j = 0; j < 9; j++)
                {
                    PlayingPosition playingPosition = (PlayingPosition)j;
                    if (playingPosition == PlayingPosition.None || !s_searchRequests.ContainsKey(playingPosition) || (s_searchRequests[playingPosition] == null && !s_scoutSearches.ContainsKey(playingPosition)))
                    {
                        continue;
                    }
                    List<Player> playersToCheck = freeAgents.FindAll((Player p) => p.Position == playingPosition);
                    List<Player> playersToCheck2 = s_transferList.FindAll((Player p) => p.Position == playingPosition);
                    List<Player> playersToCheck3 = DataManager.Instance.Players.FindAll((Player p) => p.Position == playingPosition && p.IsPoachable() && p.GetClub() != null);
                    List<Player> playersToCheck4 = null;
                    List<Player> playersToCheck5 = new List<Player>();
                    // The ClubID 159 pool is sorted best first, which lets the scan below stop
                    // early.
                    playersToCheck.Sort((Player p1, Player p2) => p2.Overall.CompareTo(p1.Overall));
                    List<Player> playersToCheck6 = new List<Player>();
                    int bestRating = 0;
                    // Runs backwards because filling, loaning or retiring a request removes it
                    // from this list during the loop.
                    for (int reqIdx = s_searchRequests[playingPosition].Count - 1; reqIdx >= 0; reqIdx--)
                    {
                        // Day 2 reactivates every request, including ones put on hold after making
                        // an offer.
                        if (s_searchDay == 2)
                        {
                            s_searchRequests[playingPosition][reqIdx]._active = true;
                        }
                        if (!s_searchRequests[playingPosition][reqIdx]._active)
                        {
                            continue;
                        }
                        s_searchRequests[playingPosition][reqIdx]._searchDuration++;
                        playersToCheck6.Clear();
                        bestRating = 0;
                        // Takes the top ClubID 159 players under the target, stopping at the first
                        // one more than 1 below the best found or below the minimum. Example:
                        // target 70, minimum 60, ratings 72, 68, 67, 66: 72 is skipped, 68 and 67
                        // are kept, 66 stops the scan.
                        for (int k = 0; k < playersToCheck.Count; k++)
                        {
                            if (playersToCheck[k].Overall >= s_searchRequests[playingPosition][reqIdx]._targetRating)
                            {
                                continue;
                            }
                            if (playersToCheck[k].Overall < bestRating - 1 || playersToCheck[k].Overall < s_searchRequests[playingPosition][reqIdx]._minRating)
                            {
                                break;
                            }
                            playersToCheck6.Add(playersToCheck[k]);
                            if (playersToCheck[k].Overall > bestRating)
                            {
                                bestRating = (int)playersToCheck[k].Overall;
                            }
                        }
                        // A request without a positive budget stops here for this pass, so its
                        // loan, backup and expiry steps are not reached.
                        if (s_searchRequests[playingPosition][reqIdx]._maxPrice <= 0)
                        {
                            continue;
                        }
                        // Listed and poachable players are only looked at when no ClubID 159
                        // player fits or the budget exceeds the first one's value to the
                        // requester.
                        if (playersToCheck6.Count == 0 || s_searchRequests[playingPosition][reqIdx]._maxPrice > playersToCheck6[0].GetBaseValueToClub(s_searchRequests[playingPosition][reqIdx]._requestee))
                        {
                            playersToCheck5.Clear();
                            if (bestRating < s_searchRequests[playingPosition][reqIdx]._targetRating - 1)
                            {
                                // Listed players must rate at least one above the best so far and
                                // at least the minimum, stay under target and within budget, and
                                // not be at or from the requester.
                                playersToCheck5 = playersToCheck2.FindAll((Player p) => p.Overall >= Mathf.Max(bestRating + 1, s_searchRequests[playingPosition][reqIdx]._minRating) && p.Overall < s_searchRequests[playingPosition][reqIdx]._targetRating && p.GetListedValue() <= s_searchRequests[playingPosition][reqIdx]._maxPrice && p.ClubID != s_searchRequests[playingPosition][reqIdx]._requestee.ClubID && p.LastClubID != s_searchRequests[playingPosition][reqIdx]._requestee.ClubID);
                                playersToCheck5.Sort((Player p1, Player p2) => p2.Overall.CompareTo(p1.Overall));
                                if (playersToCheck5.Count > 0)
                                {
                                    playersToCheck6.Clear();
                                    // Keeps listed players best first while each is within 2 of
                                    // the last one kept. Example: 69, 67, 64 keeps 69 and 67, and
                                    // 64 < 65 stops.
                                    for (int l = 0; l < playersToCheck5.Count && playersToCheck5[l].Overall >= bestRating - 2; l++)
                                    {
                                        playersToCheck6.Add(playersToCheck5[l]);
                                        bestRating = (int)playersToCheck5[l].Overall;
                                    }
                                }
                                // Players at other clubs are tried only while the best is still
                                // short of target − 1 and the budget beats 1.1 times the first
                                // candidate's value.
                                if (bestRating < s_searchRequests[playingPosition][reqIdx]._targetRating - 1 && (playersToCheck6.Count == 0 || s_searchRequests[playingPosition][reqIdx]._maxPrice > playersToCheck6[0].GetBaseValueToClub(s_searchRequests[playingPosition][reqIdx]._requestee) * 1.1f))
                                {
                                    if (bestRating < s_searchRequests[playingPosition][reqIdx]._minRating)
                                    {
                                        bestRating = s_searchRequests[playingPosition][reqIdx]._minRating;
                                    }
                                    // Same rating window above the raised best, strictly under
                                    // budget, clubs with more than 18 players and over 90 days in
                                    // the job; then only bargains below their value to the
                                    // requester.
                                    playersToCheck5 = playersToCheck3.FindAll((Player p) => p.Overall > bestRating && p.Overall < s_searchRequests[playingPosition][reqIdx]._targetRating && p.GetListedValue() < s_searchRequests[playingPosition][reqIdx]._maxPrice && p.ClubID != s_searchRequests[playingPosition][reqIdx]._requestee.ClubID && p.LastClubID != s_searchRequests[playingPosition][reqIdx]._requestee.ClubID && p.GetClub()._squadController.GetPlayerCount() > 18 && p.GetTimeInJob() > 90);
                                    playersToCheck5 = playersToCheck5.FindAll((Player p) => p.GetListedValue() < p.GetBaseValueToClub(s_searchRequests[playingPosition][reqIdx]._requestee));
                                    if (playersToCheck5.Count > 0)
                                    {
                                        playersToCheck6.Clear();
                                        playersToCheck6.AddRange(playersToCheck5);
                                    }
                                }
                            }
                        }
                        if (playersToCheck6.Count > 0)
                        {
                            // For the user's club, candidates become manager requests rather than
                            // offers; anyone the manager asked for before, U23 requests included,
                            // is dropped, and if nobody remains the request waits for another
                            // pass.
                            if (s_searchRequests[playingPosition][reqIdx]._requestee == GameController.Instance.GetMyClub())
                            {
                                for (int idx = playersToCheck6.Count - 1; idx >= 0; idx--)
                                {
                                    for (int m = 0; m < _prevManagerRequests.Count; m++)
                                    {
                                        if (_prevManagerRequests[m].playerID == playersToCheck6[idx]._pID)
                                        {
                                            playersToCheck6.RemoveAt(idx);
                                            break;
                                        }
                                    }
                                }
                                if (playersToCheck6.Count > 0)
                                {
                                    SetManagerRequest(playersToCheck6[UnityEngine.Random.Range(0, playersToCheck6.Count)], s_searchRequests[playingPosition][reqIdx]._requestPriority);
                                    RemoveSearchRequest(s_searchRequests[playingPosition][reqIdx]);
                                }
                                continue;
                            }
                            // Other clubs bid for one random candidate at their own wage estimate;
                            // the request is then set inactive until day 2 reactivates it, so it
                            // bids once per cycle.
                            Player player = playersToCheck6[UnityEngine.Random.Range(0, playersToCheck6.Count)];
                            PlayerTransferOffer offer = new PlayerTransferOffer();
                            if (player.Overall < s_searchRequests[playingPosition][reqIdx]._requestee.GetClubRating() - 25)
                            {
                                Debug.LogError("Club bidding for low player");
                            }
                            offer._linkedRequest = s_searchRequests[playingPosition][reqIdx];
                            offer._linkedRequestID = s_searchRequests[playingPosition][reqIdx]._requestID;
                            offer._club = s_searchRequests[playingPosition][reqIdx]._requestee;
                            offer._clubID = offer._club.ClubID;
                            offer._wageAmount = player.GetWageEstimateForClub(offer._club);
                            MakeOffer(player, offer);
                            if (offer._linkedRequest != null)
                            {
                                offer._linkedRequest._active = false;
                            }
                            continue;
                        }
                        // With no candidate, requests 6 to 9 days old try a loan instead, for
                        // clubs other than the user's that are allowed to loan.
                        if ((s_searchRequests[playingPosition][reqIdx]._searchDuration > 5 && s_searchRequests[playingPosition][reqIdx]._searchDuration < 10) || (s_searchRequests[playingPosition][reqIdx]._searchDuration > 5 && s_searchRequests[playingPosition][reqIdx]._searchDuration < 10))
                        {
                            if (GameController.Instance.GetMyClub() != s_searchRequests[playingPosition][reqIdx]._requestee && s_searchRequests[playingPosition][reqIdx]._requestee._squadController.CanLoan())
                            {
                                if (playersToCheck4 == null)
                                {
                                    // The loanable pool is built once per position and shrinks as
                                    // players are loaned below.
                                    playersToCheck4 = (from p in playersToCheck3
                                                       where p.IsPlayerLoanable()
                                                       select p).ToList();
                                    playersToCheck4.AddRange(from p in playersToCheck2
                                                             where p.IsPlayerLoanable()
                                                             select p);
                                }
                                // Loan targets rate strictly between minimum and target, have no
                                // link to the requester, come from clubs with more than 18
                                // players, aren't already on loan or under offer, and are taken
                                // best first.
                                playersToCheck5 = playersToCheck4.FindAll((Player p) => p.Overall > s_searchRequests[playingPosition][reqIdx]._minRating && p.Overall < s_searchRequests[playingPosition][reqIdx]._targetRating && p.ClubID != s_searchRequests[playingPosition][reqIdx]._requestee.ClubID && p.LastClubID != s_searchRequests[playingPosition][reqIdx]._requestee.ClubID && p.GetClub()._squadController.GetPlayerCount() > 18 && !p.IsOnLoan());
                                playersToCheck6 = (from p in playersToCheck5.FindAll((Player p) => !s_activeOffers.ContainsKey((int)p._pID))
                                                   orderby p.Overall descending
                                                   select p).ToList();
                                if (playersToCheck6.Count > 0)
                                {
                                    float loanWage = 0f;
                                    float increment = 0f;
                                    for (int n = 0; n < playersToCheck6.Count; n++)
                                    {
                                        // Loan wage is the requester's wage estimate times 1.3,
                                        // put through Utils.RoundToIncrement with steps of a
                                        // twentieth of the current wage. The player is skipped
                                        // below his minimum wage or below 4 steps (a fifth of his
                                        // wage); otherwise it is capped at 40 steps, rounded by
                                        // size band and finally capped at his current wage.
                                        // Example: wage 10,000 gives steps of 500, and an estimate
                                        // of 9,000 × 1.3 = 11,700 ends capped at 10,000.
                                        increment = playersToCheck6[n].Wage / 20;
                                        loanWage = Utils.RoundToIncrement(playersToCheck6[n].GetWageEstimateForClub(s_searchRequests[playingPosition][reqIdx]._requestee) * 1.3f, increment);
                                        if (loanWage < playersToCheck6[n].GetMinimumWage() || loanWage < increment * 4f)
                                        {
                                            continue;
                                        }
                                        if ((int)(loanWage / increment) > 40)
                                        {
                                            loanWage = increment * 40f;
                                        }
                                        if (loanWage > 100000f)
                                        {
                                            loanWage = Utils.RoundToIncrement(loanWage, 5000f);
                                        }
                                        else if (loanWage > 10000f)
                                        {
                                            loanWage = Utils.RoundToIncrement(loanWage, 500f);
                                        }
                                        else if (loanWage > 1000f)
                                        {
                                            loanWage = Utils.RoundToIncrement(loanWage, 100f);
                                        }
                                        else
                                        {
                                            loanWage = Utils.RoundToIncrement(loanWage, 50f);
                                        }
                                        if (loanWage > (float)playersToCheck6[n].Wage)
                                        {
                                            loanWage = playersToCheck6[n].Wage;
                                        }
                                        // Taking the player out of his pool keeps later requests
                                        // at this position, in this pass, from choosing him.
                                        if (playersToCheck6[n].IsTransferListed())
                                        {
                                            playersToCheck2.Remove(playersToCheck6[n]);
                                        }
                                        else
                                        {
                                            playersToCheck3.Remove(playersToCheck6[n]);
                                        }
                                        // A player of the user's club gets an enquiry mail
                                        // carrying the wage as a percentage (100 when not below
                                        // his wage) and the request stays; other players are
                                        // loaned at once and the request is removed. Only the
                                        // first suitable player is used.
                                        if (playersToCheck6[n].GetClub() == GameController.Instance.GetMyClub())
                                        {
                                            Staff staffMember = s_searchRequests[playingPosition][reqIdx]._requestee.GetStaffMember(StaffType.Manager);
                                            int wagePercent = 100;
                                            if ((int)loanWage < playersToCheck6[n].Wage)
                                            {
                                                wagePercent = (int)(loanWage / (float)playersToCheck6[n].Wage * 100f);
                                            }
                                            MailManager.AddMail(Mail.MailType.LoanEnquiryPlayer, staffMember.Name, 7, 0, Mail.UnlockType.Player, playersToCheck6[n], null, s_searchRequests[playingPosition][reqIdx]._requestee, wagePercent, null, (int)loanWage);
                                        }
                                        else
                                        {
                                            s_searchRequests[playingPosition][reqIdx]._requestee._squadController.Loan(playersToCheck6[n], (int)loanWage);
                                            RemoveSearchRequest(s_searchRequests[playingPosition][reqIdx]);
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        else if (s_searchRequests[playingPosition][reqIdx]._searchDuration == 10)
                        {
                            SwapToBackupSearch(s_searchRequests[playingPosition][reqIdx]);
                        }
                        else if (s_searchRequests[playingPosition][reqIdx]._searchDuration == 20)
                        {
                            RemoveSearchRequest(s_searchRequests[playingPosition][reqIdx]);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Mails the user transfer offers from clubs searching at the player's position whose rating is
    /// within 2 of his. The fee is 20 to 40% of his value to that club, or 10 to 25% of his generic
    /// valuation when the first figure is higher, each rounded. A club must afford both the wage
    /// estimate and the fee, and the loop ends after the sixth mail.
    /// </summary>
    public static void FindImmediateBuyersForPlayer(Player player)
    {
        int offersSent = 0;
        for (int i = 0; s_searchRequests.ContainsKey(player.Position) && i < s_searchRequests[player.Position].Count; i++)
        {
            if (!(Mathf.Abs(s_searchRequests[player.Position][i]._requestee.GetClubRating() - player.GetRoundedOverallRating()) > 2f))
            {
                int fee = (int)Utils.RoundToSignificantFigure(player.GetBaseValueToClub(s_searchRequests[player.Position][i]._requestee) * UnityEngine.Random.Range(0.2f, 0.4f));
                if (fee > player.GetGenericPlayerValuation())
                {
                    fee = (int)Utils.RoundToSignificantFigure((float)player.GetGenericPlayerValuation() * UnityEngine.Random.Range(0.1f, 0.25f));
                }
                int wageEstimateForClub = player.GetWageEstimateForClub(s_searchRequests[player.Position][i]._requestee);
                if (s_searchRequests[player.Position][i]._requestee._financeController.GetRemainingWageBudget() >= wageEstimateForClub && s_searchRequests[player.Position][i]._requestee._financeController.GetRemainingTransferBudget(true) > fee)
                {
                    string managerAtClubAddressLine = Mail.GetManagerAtClubAddressLine(s_searchRequests[player.Position][i]._requestee);
                    int page = 0;
                    MailManager.AddMail(Mail.MailType.TransferOfferReceived1, managerAtClubAddressLine, 7, 0, Mail.UnlockType.Player, player, null, s_searchRequests[player.Position][i]._requestee, fee, null, wageEstimateForClub, page);
                    offersSent++;
                    if (offersSent > 5)
                    {
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Random.Range(0, 3) yields 0, 1 or 2, offering 40%, 60% or 80% of the player's wage and
    /// stating that percentage in the mail.
    /// </summary>
    private static void SendLoanOfferForMyPlayer(Player player, Club fromClub, int delay)
    {
        Staff staffMember = fromClub.GetStaffMember(StaffType.Manager);
        switch (UnityEngine.Random.Range(0, 3))
        {
            default:
                return;
            case 0:
                MailManager.AddMail(Mail.MailType.LoanEnquiryPlayer, staffMember.Name, 7, delay, Mail.UnlockType.Player, player, null, fromClub, 40, null, (int)(player.Wage * 0.4f));
                return;
            case 1:
                MailManager.AddMail(Mail.MailType.LoanEnquiryPlayer, staffMember.Name, 7, delay, Mail.UnlockType.Player, player, null, fromClub, 60, null, (int)(player.Wage * 0.6f));
                return;
            case 2:
                break;
        }
        MailManager.AddMail(Mail.MailType.LoanEnquiryPlayer, staffMember.Name, 7, delay, Mail.UnlockType.Player, player, null, fromClub, 80, null, (int)(player.Wage * 0.8f));
    }

    /// <summary>
    /// Collects clubs with a search at the player's position, rated within 5 of him and with wage
    /// budget for 60% of his wage; a club with several such requests can appear more than once.
    /// More than two are cut to two at random. If none qualify, a player rated under 60 may still
    /// get one enquiry from a random club with no current league.
    /// </summary>
    public static void FindLoanTargetsForPlayer(Player player, int delay = 1)
    {
        float loanWage = player.Wage * 0.6f;
        List<Club> list = new List<Club>();
        for (int i = 0; s_searchRequests.ContainsKey(player.Position) && i < s_searchRequests[player.Position].Count; i++)
        {
            if (Mathf.Abs(s_searchRequests[player.Position][i]._requestee.GetClubRating() - player.GetRoundedOverallRating()) <= 5f && s_searchRequests[player.Position][i]._requestee._financeController.GetRemainingWageBudget() >= loanWage)
            {
                list.Add(s_searchRequests[player.Position][i]._requestee);
            }
        }
        if (list.Count > 0)
        {
            if (list.Count > 2)
            {
                int maxClubs = Mathf.Min(list.Count, 2);
                // Unity's integer Random.Range returns min when min equals max, and maxClubs is 2
                // here, so keepCount is 2.
                int keepCount = UnityEngine.Random.Range(2, maxClubs);
                while (keepCount < list.Count)
                {
                    list.RemoveAt(UnityEngine.Random.Range(0, list.Count));
                }
            }
            for (int k = 0; k < list.Count; k++)
            {
                SendLoanOfferForMyPlayer(player, list[k], delay);
            }
        }
        else
        {
            if (player.GetRoundedOverallRating() >= 60 || GameController.Instance.GetMyClub() == null)
            {
                return;
            }
            // Same 40, 60 or 80% choice as SendLoanOfferForMyPlayer, with a delay of 1.
            int offerType = UnityEngine.Random.Range(0, 3);
            List<Club> unattachedClubs = DataManager.Instance.Clubs.FindAll((Club c) => c.GetCurrentLeague() == null);
            if (unattachedClubs == null || unattachedClubs.Count <= 0)
            {
                return;
            }
            Club club = unattachedClubs[UnityEngine.Random.Range(0, unattachedClubs.Count)];
            Staff staffMember = club.GetStaffMember(StaffType.Manager);
            switch (offerType)
            {
                default:
                    break;
                case 0:
                    MailManager.AddMail(Mail.MailType.LoanEnquiryPlayer, staffMember.Name, 7, 1, Mail.UnlockType.Player, player, null, club, 40, null, (int)(player.Wage * 0.4f));
                    break;
                case 1:
                    MailManager.AddMail(Mail.MailType.LoanEnquiryPlayer, staffMember.Name, 7, 1, Mail.UnlockType.Player, player, null, club, 60, null, (int)(player.Wage * 0.6f));
                    break;
                case 2:
                    MailManager.AddMail(Mail.MailType.LoanEnquiryPlayer, staffMember.Name, 7, 1, Mail.UnlockType.Player, player, null, club, 80, null, (int)(player.Wage * 0.8f));
                    break;
            }
        }
    }

    /// <summary>
    /// Offers the user's club the loan of a young prospect: under 22, rated strictly between the
    /// manager's rating and 5 above it, sharing the manager's preferred playstyle, at a club in the
    /// user's country whose tier number isn't higher, not listed or on loan, with wage budget over
    /// 60% of his wage.
    /// </summary>
    public static void FindLoaneeOffer()
    {
        Club myClub = GameController.Instance.GetMyClub();
        if (myClub == null || !myClub._squadController.CanLoan())
        {
            return;
        }
        Staff staffMember = myClub.GetStaffMember(StaffType.Manager);
        if (staffMember == null)
        {
            return;
        }
        int remainingWageBudget = myClub._financeController.GetRemainingWageBudget(true);
        List<Player> list = DataManager.Instance.Players.FindAll((Player p) => p.GetAge() < 22 && p.GetRoundedOverallRating() > (float)staffMember.Rating && p.GetRoundedOverallRating() < (float)(staffMember.Rating + 5) && p.PreferredPlaystyle == staffMember.PreferredPlaystyle && p._squadStatus == SquadStatus.Prospects && p.GetClub() != null && p.GetClub().Country == myClub.Country && !p.IsTransferListed() && (float)remainingWageBudget > (float)p.Wage * 0.6f && !p.IsOnLoan() && !(p.GetClub().GetTier(true) > myClub.GetTier(true)));
        if (list != null && list.Count > 0)
        {
            Player player = list[UnityEngine.Random.Range(0, list.Count)];
            Staff parentClubManager = player.GetClub().GetStaffMember(StaffType.Manager);
            // The wage figure sent with the mail is 2.5 times the club's average player wage, or
            // the player's wage if lower, rounded.
            int page = (int)Utils.RoundToSignificantFigure(Mathf.Min((float)myClub._financeController.GetAveragePlayerWageBill() * 2.5f, player.Wage));
            MailManager.AddMail(Mail.MailType.LoanOfferClub, parentClubManager.Name, 7, 0, Mail.UnlockType.Player, player, null, player.GetClub(), page);
        }
    }

    /// <summary>
    /// U23 manager's recommendation for a position the youth squad needs, judged by potential
    /// rather than current rating. The target uses the same formula as RecommendOverseasPlayer, and
    /// potential must lie above the minimum and at most the target. In the window any player not at
    /// the user's club qualifies, outside it only clubless ones, and without an overseas scout only
    /// domestic ones. The pick is stored as a U23Squad request, which blocks repeats and keeps it
    /// out of WasPlayerRecentManagerRequest.
    /// </summary>
    public static void FindU23PlayerToRecommend(bool inTransferWindow)
    {
        Club myClub = GameController.Instance.GetMyClub();
        if (myClub == null)
        {
            return;
        }
        Staff staffMember = myClub.GetStaffMember(StaffType.U23Manager);
        if (staffMember == null)
        {
            return;
        }
        List<PlayingPosition> u23Requirements = myClub._squadController.GetU23Requirements();
        if (u23Requirements == null || u23Requirements.Count <= 0)
        {
            return;
        }
        int remainingBudget = myClub._financeController.GetRemainingTransferBudget(true);
        int targetRating = (myClub.GetClubRating() + staffMember.Rating + myClub._staffController.GetStaffMember(StaffType.Manager).Rating) / 3 + 6;
        if (targetRating < myClub.GetClubRating() - 3)
        {
            targetRating = myClub.GetClubRating() - 3;
        }
        if (targetRating > myClub.GetClubRating() + 5)
        {
            targetRating = myClub.GetClubRating() + 5;
        }
        if (targetRating > 80)
        {
            targetRating += 15;
        }
        int minRating = Mathf.Min(targetRating - 7, 80);
        List<Player> list;
        if (inTransferWindow)
        {
            list = DataManager.Instance.Players.FindAll((Player p) => p.GetAge() < 24 && p.Potential > minRating && p.Potential <= targetRating && p.GetGenericPlayerValuation() < remainingBudget && ((p.GetClub() == null || p.GetClub().ClubID != myClub.ClubID) && !p.IsOnLoan() && u23Requirements.Contains(p.Position) && !WasU23ManagerRequest(p._pID) && p.IsPlayerAttractedToClub(myClub)));
        }
        else
        {
            list = DataManager.Instance.Players.FindAll((Player p) => p.GetAge() < 24 && p.Potential > minRating && p.Potential <= targetRating && p.GetGenericPlayerValuation() < remainingBudget && p.GetClub() == null && !p.IsOnLoan() && u23Requirements.Contains(p.Position) && !WasU23ManagerRequest(p._pID) && p.IsPlayerAttractedToClub(myClub));
        }
        bool hasOverseasScout = myClub.GetStaffMember(StaffType.OverseasScout) != null;
        if (list != null && list.Count > 0 && !hasOverseasScout)
        {
            string ourClubNationality = Utils.GetNationality(myClub.Country);
            list = list.FindAll((Player p) => (p.GetClub() != null && p.GetClub().Country == myClub.Country) || (p.GetClub() == null && p.Nationality.Equals(ourClubNationality)));
        }
        if (list != null && list.Count > 0)
        {
            Player player = list[UnityEngine.Random.Range(0, list.Count)];
            // A foreign player gets the SS variant of the mail.
            if ((player.GetClub() != null && player.GetClub().Country != myClub.Country) || (player.GetClub() == null && !player.Nationality.Equals(Utils.GetNationality(myClub.Country))))
            {
                MailManager.AddMail(Mail.MailType.U23ManagerSigningReqSS, staffMember.Name, 7, 0, Mail.UnlockType.None, player);
            }
            else
            {
                MailManager.AddMail(Mail.MailType.U23ManagerSigningReq, staffMember.Name, 7, 0, Mail.UnlockType.None, player);
            }
            _prevManagerRequests.Add(new SearchRequest
            {
                playerID = (int)player._pID,
                priority = TransferPrio.U23Squad
            });
        }
    }

    /// <summary>
    /// Scout tip for a player under 18 at another club, rated at most the scout's rating, with
    /// under 365 days of contract left, valued within the remaining transfer budget and not on
    /// loan.
    /// </summary>
    public static void FindYouthPlayerToRecommend()
    {
        Club myClub = GameController.Instance.GetMyClub();
        if (myClub == null)
        {
            return;
        }
        Staff staffMember = myClub.GetStaffMember(StaffType.Scout);
        if (staffMember == null)
        {
            return;
        }
        int remainingBudget = myClub._financeController.GetRemainingTransferBudget(true);
        List<Player> list = DataManager.Instance.Players.FindAll((Player p) => p.GetAge() < 18 && p.GetRoundedOverallRating() <= (float)staffMember.Rating && p.GetRemainingContractDays() < 365 && p.GetGenericPlayerValuation() < remainingBudget && p.ClubID > 0 && p.GetClub() != null && p.GetClub().ClubID != myClub.ClubID && !p.IsOnLoan());
        if (list != null && list.Count > 0)
        {
            Player player = list[UnityEngine.Random.Range(0, list.Count)];
            MailManager.AddMail(Mail.MailType.ScoutYouthPlayerRecommend2, staffMember.Name, 7, 0, Mail.UnlockType.Player, player);
        }
    }

    /// <summary>
    /// Settles each pending offer list, skipping players who are missing, on loan or at the user's
    /// club; those stay for the user to answer by mail. Listed players go to the highest wage offer
    /// at their listed value, clubless players to the highest wage offer for no fee, and other
    /// players to the highest computed fee. Ties keep the earlier offer, and a winner needs a
    /// positive wage or fee. ClearActiveOffers then removes the settled lists.
    /// </summary>
    public static void ProcessOffers(bool endOfWindow = false)
    {
        Club myClub = GameController.Instance.GetMyClub();
        foreach (KeyValuePair<int, PlayerOfferList> activeOffer in s_activeOffers)
        {
            if (activeOffer.Value.offeree == null || activeOffer.Value.offeree.IsOnLoan() || (activeOffer.Value.offeree.GetClub() == myClub && myClub != null))
            {
                continue;
            }
            int bestAmount = 0;
            int bestIndex = -1;
            int fee = 0;
            if (activeOffer.Value.offeree.IsTransferListed())
            {
                // Remembers whether the user's club was among the bidders, so it can be told it
                // lost.
                bool joiningClub = false;
                for (int i = 0; i < activeOffer.Value.offers.Count; i++)
                {
                    if (!joiningClub && activeOffer.Value.offers[i]._club == GameController.Instance.GetMyClub())
                    {
                        joiningClub = true;
                    }
                    activeOffer.Value.offeree.GetBaseValueToClub(activeOffer.Value.offers[i]._club);
                    if (activeOffer.Value.offers[i]._wageAmount > bestAmount)
                    {
                        bestAmount = activeOffer.Value.offers[i]._wageAmount;
                        bestIndex = i;
                    }
                }
                if (bestIndex >= 0)
                {
                    activeOffer.Value.offers[bestIndex]._club._squadController.Hire(activeOffer.Value.offeree, activeOffer.Value.offers[bestIndex]._wageAmount, activeOffer.Value.offeree.GetListedValue());
                    RemoveSearchRequest(activeOffer.Value.offers[bestIndex]._linkedRequest);
                    InformMyClubIfNeeded(activeOffer.Value.offers[bestIndex]._club, joiningClub, activeOffer.Value.offeree);
                }
                else if (joiningClub)
                {
                    InformMyClubIfNeeded(null, joiningClub, activeOffer.Value.offeree);
                }
                continue;
            }
            if (activeOffer.Value.offeree.GetClub() == null)
            {
                bool joiningClub2 = false;
                for (int j = 0; j < activeOffer.Value.offers.Count; j++)
                {
                    if (!joiningClub2 && activeOffer.Value.offers[j]._club == GameController.Instance.GetMyClub())
                    {
                        joiningClub2 = true;
                    }
                    if (activeOffer.Value.offers[j]._wageAmount > bestAmount)
                    {
                        bestAmount = activeOffer.Value.offers[j]._wageAmount;
                        bestIndex = j;
                    }
                }
                if (bestIndex >= 0)
                {
                    activeOffer.Value.offers[bestIndex]._club._squadController.Hire(activeOffer.Value.offeree, activeOffer.Value.offers[bestIndex]._wageAmount, 0);
                    // The user's club keeps its search after signing a free agent; other clubs
                    // lose theirs.
                    if (activeOffer.Value.offers[bestIndex]._club != GameController.Instance.GetMyClub())
                    {
                        RemoveSearchRequest(activeOffer.Value.offers[bestIndex]._linkedRequest);
                    }
                    InformMyClubIfNeeded(activeOffer.Value.offers[bestIndex]._club, joiningClub2, activeOffer.Value.offeree);
                }
                else if (joiningClub2)
                {
                    InformMyClubIfNeeded(null, joiningClub2, activeOffer.Value.offeree);
                }
                continue;
            }
            // Fee per club is the minimum fee × (value to club ÷ minimum ÷ 10 + 1), that is the
            // minimum plus a tenth of the value, capped at the linked request's budget and
            // rounded. Example: minimum 1,000,000 and value 3,000,000 give 1,300,000. Offers whose
            // budget is below the minimum, or whose value doesn't exceed it, drop out.
            bool joiningClub3 = false;
            float minTransferFee = activeOffer.Value.offeree.GetMinTransferFee(activeOffer.Value.offeree.IsTransferListed());
            for (int k = 0; k < activeOffer.Value.offers.Count; k++)
            {
                if (!joiningClub3 && activeOffer.Value.offers[k]._club == GameController.Instance.GetMyClub())
                {
                    joiningClub3 = true;
                }
                if (activeOffer.Value.offers[k]._linkedRequest != null && minTransferFee > (float)activeOffer.Value.offers[k]._linkedRequest._maxPrice)
                {
                    continue;
                }
                float baseValueToClub = activeOffer.Value.offeree.GetBaseValueToClub(activeOffer.Value.offers[k]._club);
                if (!(baseValueToClub <= minTransferFee))
                {
                    fee = (int)(minTransferFee * (baseValueToClub / minTransferFee / 10f + 1f));
                    if (activeOffer.Value.offers[k]._linkedRequest != null && fee > activeOffer.Value.offers[k]._linkedRequest._maxPrice)
                    {
                        fee = activeOffer.Value.offers[k]._linkedRequest._maxPrice;
                    }
                    fee = (int)Utils.RoundToSignificantFigure(fee);
                    if (fee > bestAmount)
                    {
                        bestAmount = fee;
                        bestIndex = k;
                    }
                }
            }
            if (bestIndex >= 0)
            {
                activeOffer.Value.offers[bestIndex]._club._squadController.Hire(activeOffer.Value.offeree, activeOffer.Value.offers[bestIndex]._wageAmount, bestAmount);
                RemoveSearchRequest(activeOffer.Value.offers[bestIndex]._linkedRequest);
                InformMyClubIfNeeded(activeOffer.Value.offers[bestIndex]._club, joiningClub3, activeOffer.Value.offeree);
            }
            else
            {
                InformMyClubIfNeeded(null, joiningClub3, activeOffer.Value.offeree);
            }
        }
        ClearActiveOffers(endOfWindow);
    }

    /// <summary>
    /// At window end every club's transfer states are reset and all offers dropped; otherwise only
    /// offers for the user's own players survive, waiting for the user's mail reply.
    /// </summary>
    private static void ClearActiveOffers(bool endOfWindow)
    {
        Club club = GameController.Instance.GetMyClub();
        if (endOfWindow)
        {
            for (int i = 0; i < DataManager.Instance.Clubs.Count; i++)
            {
                DataManager.Instance.Clubs[i]._squadController.ResetTransferStates();
            }
            s_activeOffers.Clear();
            return;
        }
        foreach (int item in new List<int>(s_activeOffers.Keys))
        {
            if (s_activeOffers[item].offeree == null || s_activeOffers[item].offeree.GetClub() != club)
            {
                s_activeOffers.Remove(item);
            }
        }
    }

    /// <summary>
    /// Mails the user when their club wins the player, or when it bid and lost, in which case the
    /// bid is also closed through ClearPlayerBid.
    /// </summary>
    private static void InformMyClubIfNeeded(Club joiningClub, bool anyBidsFromOurClub, Player player)
    {
        if (joiningClub != null && joiningClub == GameController.Instance.GetMyClub())
        {
            string agentName = Utils.GetAgentName((PlayStyle)player.PreferredPlaystyle);
            MailManager.AddMail(Mail.MailType.ContractOfferAccepted, agentName, 7, 0, Mail.UnlockType.None, player);
        }
        else if (anyBidsFromOurClub)
        {
            string agentName2 = Utils.GetAgentName((PlayStyle)player.PreferredPlaystyle);
            MailManager.AddMail(Mail.MailType.ContractRejectedOutBid, agentName2, 7, 0, Mail.UnlockType.None, player);
            ClearPlayerBid(player);
        }
    }

    /// <summary>
    /// Writes the state as JSON with type names, leaving out nulls and default values, so zero
    /// counters and null fields are absent from the file and read back as defaults. Reference loops
    /// are dropped, and the write result is ignored.
    /// </summary>
    public static void Save()
    {
        TransferSaveData transferSaveData = new TransferSaveData();
        transferSaveData._searchRequests = s_searchRequests;
        transferSaveData._activeOffers = s_activeOffers;
        transferSaveData._openPlayerBids = openPlayerBids;
        transferSaveData.IDIter = s_IDIter;
        transferSaveData.searchDay = s_searchDay;
        transferSaveData.searchRequests = _prevManagerRequests;
        transferSaveData._scoutSearches = s_scoutSearches;
        transferSaveData.transferHistory = transferHistory;
        transferSaveData.globalTransferHistory = globalTransferHistory;
        transferSaveData.playerShortlist = playerShortlist;
        JsonSerializerSettings settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            DefaultValueHandling = DefaultValueHandling.Ignore,
            NullValueHandling = NullValueHandling.Ignore
        };
        string value = JsonConvert.SerializeObject(transferSaveData, Formatting.None, settings);
        DataManager.Instance.WriteDataFile("PlayerTransfers.txt", value, delegate (bool success)
        {
        });
    }

    /// <summary>
    /// Loads from the local file, or first downloads the save from the cloud into that file and
    /// runs Load as the callback.
    /// </summary>
    public static void Load(bool loadLocal)
    {
        if (loadLocal)
        {
            Load();
        }
        else
        {
            DataManager.Instance.FireBaseDownLoadFromCloudToFile(Load, null, "PlayerTransfers.txt", DataManager.FileType.SaveGame);
        }
    }

    /// <summary>
    /// Restores state only when the file exists, turning missing dictionaries into empty ones.
    /// Saved IDs are relinked: requests to clubs by _requesteeID, offers to the player by key and
    /// to clubs and requests by ID, histories to players and clubs. The transfer list is then
    /// rebuilt from the players and loadComplete is set.
    /// </summary>
    public static void Load()
    {
        DataManager.Instance.FileExists("PlayerTransfers.txt", delegate (bool exists)
        {
            if (exists)
            {
                TransferSaveData transferSaveData = JsonConvert.DeserializeObject<TransferSaveData>(DataManager.Instance.ReadTextFile("PlayerTransfers.txt"));
                s_searchRequests = transferSaveData._searchRequests;
                s_scoutSearches = transferSaveData._scoutSearches;
                s_activeOffers = transferSaveData._activeOffers;
                openPlayerBids = transferSaveData._openPlayerBids;
                if (s_searchRequests == null)
                {
                    s_searchRequests = new Dictionary<PlayingPosition, List<PlayerSearchRequest>>();
                }
                if (s_scoutSearches == null)
                {
                    s_scoutSearches = new Dictionary<PlayingPosition, PlayerSearchRequest>();
                }
                if (s_activeOffers == null)
                {
                    s_activeOffers = new Dictionary<int, PlayerOfferList>();
                }
                if (openPlayerBids == null)
                {
                    openPlayerBids = new Dictionary<int, PlayerBidDetails>();
                }
                foreach (KeyValuePair<PlayingPosition, List<PlayerSearchRequest>> item in s_searchRequests)
                {
                    if (item.Value == null)
                    {
                        continue;
                    }
                    for (int i = 0; i < item.Value.Count; i++)
                    {
                        item.Value[i]._requestee = DataManager.Instance.Clubs.Find((Club c) => c.ClubID == item.Value[i]._requesteeID);
                        // Re-registering matters because AddSearchRequest and RemoveSearchRequest
                        // check the club's active search.
                        item.Value[i]._requestee._squadController.SetActiveSearch(item.Value[i]);
                    }
                }
                foreach (KeyValuePair<PlayingPosition, PlayerSearchRequest> scoutSearch in s_scoutSearches)
                {
                    if (scoutSearch.Value != null)
                    {
                        scoutSearch.Value._requestee = DataManager.Instance.Clubs.Find((Club c) => c.ClubID == scoutSearch.Value._requesteeID);
                    }
                }
                foreach (KeyValuePair<int, PlayerOfferList> item2 in s_activeOffers)
                {
                    item2.Value.offeree = DataManager.Instance.Players.Find((Player p) => p._pID == item2.Key);
                    for (int j = 0; j < item2.Value.offers.Count; j++)
                    {
                        item2.Value.offers[j]._club = DataManager.Instance.Clubs.Find((Club c) => c.ClubID == item2.Value.offers[j]._clubID);
                        // The linked request is looked up only in the list for the offered
                        // player's current position.
                        item2.Value.offers[j]._linkedRequest = s_searchRequests[item2.Value.offeree.Position].FirstOrDefault((PlayerSearchRequest r) => r._requestID == item2.Value.offers[j]._linkedRequestID);
                    }
                }
                s_IDIter = transferSaveData.IDIter;
                s_searchDay = transferSaveData.searchDay;
                _prevManagerRequests = transferSaveData.searchRequests;
                transferHistory = transferSaveData.transferHistory;
                globalTransferHistory = transferSaveData.globalTransferHistory;
                playerShortlist = transferSaveData.playerShortlist;
                // For the user's own history an ID of -1 means no club and maps to null.
                for (int idx = 0; idx < transferHistory.Count; idx++)
                {
                    transferHistory[idx].player = DataManager.Instance.Players.Find((Player p) => p._pID == transferHistory[idx].playerID);
                    if (transferHistory[idx].fromClubID != -1)
                    {
                        transferHistory[idx].from = DataManager.Instance.Clubs.Find((Club c) => c.ClubID == transferHistory[idx].fromClubID);
                    }
                    else
                    {
                        transferHistory[idx].from = null;
                    }
                    if (transferHistory[idx].toClubID != -1)
                    {
                        transferHistory[idx].to = DataManager.Instance.Clubs.Find((Club c) => c.ClubID == transferHistory[idx].toClubID);
                    }
                    else
                    {
                        transferHistory[idx].to = null;
                    }
                }
                for (int idx = 0; idx < globalTransferHistory.Count; idx++)
                {
                    globalTransferHistory[idx].player = DataManager.Instance.Players.Find((Player p) => p._pID == globalTransferHistory[idx].playerID);
                    globalTransferHistory[idx].from = DataManager.Instance.Clubs.Find((Club c) => c.ClubID == globalTransferHistory[idx].fromClubID);
                    globalTransferHistory[idx].to = DataManager.Instance.Clubs.Find((Club c) => c.ClubID == globalTransferHistory[idx].toClubID);
                }
            }
        });
        // Runs whether or not the file exists, using each player's own listing state.
        s_transferList = DataManager.Instance.Players.FindAll((Player p) => p.IsTransferListed());
        loadComplete = true;
    }

    /// <summary>
    /// Unlisting a player who isn't listed is ignored.
    /// </summary>
    public static void UnlistPlayer(Player player)
    {
        if (s_transferList.Contains(player))
        {
            s_transferList.Remove(player);
        }
    }

    public static bool IsPlayerTransferListed(Player player)
    {
        return s_transferList.Contains(player);
    }

    /// <summary>
    /// Empties every position list but keeps the keys, drops all offers, restarts request IDs and
    /// forgets manager requests; scout searches, bids and histories stay.
    /// </summary>
    public static void WipeSearches()
    {
        foreach (KeyValuePair<PlayingPosition, List<PlayerSearchRequest>> searchRequest in s_searchRequests)
        {
            searchRequest.Value.Clear();
        }
        s_activeOffers.Clear();
        s_IDIter = 0;
        _prevManagerRequests.Clear();
    }

    /// <summary>
    /// Registers a club's offer. While an offer for one of the user's players is pending, later
    /// offers for him are ignored, and a first offer for a user player with under 91 days at the
    /// club is refused. Other offers are appended. A first accepted offer for a user player mails
    /// the user an asking fee and a random offer type from 0 to 2, and may add manager and player
    /// ticker messages.
    /// </summary>
    public static void MakeOffer(Player offeree, PlayerTransferOffer offer)
    {
        if (s_activeOffers.ContainsKey((int)offeree._pID))
        {
            if (offeree.GetClub() == GameController.Instance.GetMyClub() && offeree.GetClub() != null)
            {
                return;
            }
            s_activeOffers[(int)offeree._pID].offers.Add(offer);
        }
        else
        {
            Club myClub = GameController.Instance.GetMyClub();
            if (myClub != null && offeree.GetClub() == myClub && offeree.GetTimeInJob() < 91)
            {
                return;
            }
            s_activeOffers.Add((int)offeree._pID, new PlayerOfferList());
            s_activeOffers[(int)offeree._pID].offeree = offeree;
            s_activeOffers[(int)offeree._pID].offers.Add(offer);
            if (myClub != null && offeree.GetClub() == myClub)
            {
                string managerAtClubAddressLine = Mail.GetManagerAtClubAddressLine(offer._club);
                int fee;
                // Asking fee is the minimum fee for a listed player; otherwise his value to the
                // bidder, brought halfway down to the generic valuation when above it. Example:
                // value 3,000,000 and generic 2,000,000 give 2,500,000, rounded.
                if (offeree.IsTransferListed())
                {
                    fee = offeree.GetMinTransferFee(offeree.IsTransferListed());
                }
                else
                {
                    fee = offeree.GetBaseValueToClub(offer._club);
                    int genericPlayerValuation = offeree.GetGenericPlayerValuation();
                    if (fee > genericPlayerValuation)
                    {
                        fee = (fee - genericPlayerValuation) / 2 + genericPlayerValuation;
                        fee = (int)Utils.RoundToSignificantFigure(fee);
                    }
                }
                int offerType = UnityEngine.Random.Range(0, 3);
                MailManager.AddMail(Mail.MailType.TransferOfferReceived1, managerAtClubAddressLine, 14, 0, Mail.UnlockType.Player, offeree, null, offer._club, fee, null, offer._wageAmount, offerType);
                // The manager objects to selling a first-string player, or a reserve rated above
                // club rating − 4.
                if (offeree._squadStatus == SquadStatus.FirstString)
                {
                    Staff staffMember = myClub.GetStaffMember(StaffType.Manager);
                    PanelManager.Instance.ShowTickerTapeMessage(staffMember, TickerTapeEntry.TickerTapePanelType.ManagerDontSellPlayer, ScriptLocalization.ButtonOkay, ScriptLocalization.PlayerProfile, 0, (int)offeree._pID);
                }
                else if (offeree._squadStatus == SquadStatus.Reserves && offeree.GetRoundedOverallRating() > (float)(myClub.GetClubRating() - 4))
                {
                    Staff manager = myClub.GetStaffMember(StaffType.Manager);
                    PanelManager.Instance.ShowTickerTapeMessage(manager, TickerTapeEntry.TickerTapePanelType.ManagerDontSellPlayerRes, ScriptLocalization.ButtonOkay, ScriptLocalization.PlayerProfile, 0, (int)offeree._pID);
                }
                // A bidder rated more than 8 above the user's club makes the player ask to go.
                if (offer._club.GetClubRating() > myClub.GetClubRating() + 8)
                {
                    PanelManager.Instance.ShowTickerTapeMessage(offeree, TickerTapeEntry.TickerTapePanelType.PlayerWantsToJoinClub, null, ScriptLocalization.ButtonOkay, 0, offer._club.ClubID);
                }
            }
        }
    }

    /// <summary>
    /// Share of the offer paid depends on mail stage and offer type: the first mail pays 100%, 70%
    /// or 50% for types 0, 1, 2; the second pays 100% for type 1, 70% for type 2 and nothing
    /// otherwise; other mail types pay in full. Example: 1,000,000 in TransferOfferReceived1 with
    /// type 1 gives 700,000 before rounding.
    /// </summary>
    public static int GetTransferNegotiationPayement(Mail.MailType forMailType, int fullOffer, int offerType)
    {
        float payment = 0f;
        if (forMailType == Mail.MailType.TransferOfferReceived1)
        {
            switch (offerType)
            {
                case 0:
                    payment = fullOffer;
                    break;
                case 1:
                    payment = (float)fullOffer * 0.7f;
                    break;
                case 2:
                    payment = (float)fullOffer * 0.5f;
                    break;
            }
        }
        else if (forMailType == Mail.MailType.TransferOfferReceived2)
        {
            switch (offerType)
            {
                case 1:
                    payment = fullOffer;
                    break;
                case 2:
                    payment = (float)fullOffer * 0.7f;
                    break;
            }
        }
        else
        {
            payment = fullOffer;
        }
        return TransfersMakeOfferPopUp.RoundTransferFee((int)payment);
    }

    /// <summary>
    /// The board sells over the user's head, hiring the player to the bidder at once, when the
    /// balance is below −4 × fanbase, FinancialHealth is above 2, BoardStyle above 1, the offer
    /// exceeds twice the generic valuation and the player isn't on loan. Example: a fanbase of
    /// 10,000 needs a balance under −40,000.
    /// </summary>
    public static bool AreBoardSellingPlayer(Club biddingClub, Player player, int offer, int wage, int term)
    {
        Club myClub = GameController.Instance.GetMyClub();
        if (myClub._financeController.Balance < myClub.Fanbase * -4 && myClub._financeController.FinancialHealth > 2 && myClub.BoardStyle > 1 && offer > player.GetGenericPlayerValuation() * 2 && !player.IsOnLoan())
        {
            biddingClub._squadController.Hire(player, wage, offer, term);
            return true;
        }
        return false;
    }

    public static bool HasOfferBeenMadeForPlayer(Player player)
    {
        if (s_activeOffers.ContainsKey((int)player._pID))
        {
            return true;
        }
        return false;
    }

    public static void AddToTransferHistory(Player transferPlayer, DateTime transferDate, Club transferFrom, Club transferTo, int transferFee)
    {
        TransferHistory transferHistory = new TransferHistory();
        transferHistory.AddTransfer(transferPlayer, transferDate, transferFrom, transferTo, transferFee);
        TransferMarket.transferHistory.Add(transferHistory);
    }

    /// <summary>
    /// True when a history entry shows the user's club sold this player less than 220 days ago.
    /// </summary>
    public static bool HasPlayerBeenSoldByUsThisSeason(Player transferPlayer)
    {
        for (int i = 0; i < transferHistory.Count; i++)
        {
            if (transferHistory[i].playerID == transferPlayer._pID && transferHistory[i].from == GameController.Instance.GetMyClub())
            {
                TimeSpan timeSpan = DateManager.GetDate() - transferHistory[i].timeStamp;
                if ((DateManager.GetDate().Month > 2 && timeSpan.TotalDays < 70.0) || timeSpan.TotalDays < 220.0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Counts purchases by the user's club in the last 70 days.
    /// </summary>
    public static int GetNumPlayersBoughtByUsThisWindow()
    {
        int count = 0;
        for (int i = 0; i < transferHistory.Count; i++)
        {
            if (transferHistory[i].to == GameController.Instance.GetMyClub())
            {
                TimeSpan timeSpan = DateManager.GetDate() - transferHistory[i].timeStamp;
                if (timeSpan.TotalDays < 70.0)
                {
                    count++;
                }
            }
        }
        return count;
    }

    public static void ClearTransferHistory()
    {
        transferHistory.Clear();
    }

    /// <summary>
    /// Records a move to a club only if its destination or source league shares the reference
    /// league's country or is a top-tier league. The reference is the user's current league, or
    /// tier 1 of England when there is no user club. Moves with no destination are ignored.
    /// </summary>
    public static void AddToGlobalTransferHistory(Player transferPlayer, DateTime transferDate, Club transferFrom, Club transferTo, int transferFee)
    {
        if (!(transferTo == null))
        {
            League league = ((GameController.Instance.GetMyClub() == null) ? CompetitionManager.GetLeague(Country.England, 1) : GameController.Instance.GetMyClub().GetCurrentLeague());
            League toLeague = null;
            if (transferTo != null)
            {
                toLeague = transferTo.GetCurrentLeague();
            }
            League fromLeague = null;
            if (transferFrom != null)
            {
                fromLeague = transferFrom.GetCurrentLeague();
            }
            if ((toLeague != null && league != null && (league._country == toLeague._country || toLeague._tier == 1)) || (fromLeague != null && (league._country == fromLeague._country || fromLeague._tier == 1)))
            {
                TransferHistory transferHistory = new TransferHistory();
                transferHistory.AddTransfer(transferPlayer, transferDate, transferFrom, transferTo, transferFee);
                globalTransferHistory.Add(transferHistory);
            }
        }
    }

    /// <summary>
    /// Walks backwards so removals keep indices valid; entries older than 7 whole days go.
    /// </summary>
    public static void UpdateGlobalTransferHistory()
    {
        if (globalTransferHistory.Count <= 0)
        {
            return;
        }
        for (int i = globalTransferHistory.Count - 1; i >= 0; i--)
        {
            if ((DateManager.GetDate() - globalTransferHistory[i].timeStamp).Days > 7)
            {
                globalTransferHistory.Remove(globalTransferHistory[i]);
            }
        }
    }

    public static void ClearGlobalTransferHistory()
    {
        globalTransferHistory.Clear();
    }

    /// <summary>
    /// With the daily purge this means a move within roughly the last week.
    /// </summary>
    public static bool HasPlayerJoinedAClubRecently(Player player)
    {
        for (int i = 0; i < globalTransferHistory.Count; i++)
        {
            if (globalTransferHistory[i].playerID == player._pID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    public static List<TransferHistory> GetGlobalTransferHistory()
    {
        return globalTransferHistory;
    }

    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    public static List<TransferHistory> GetTransferHistory()
    {
        return transferHistory;
    }

    public static List<int> GetShortlistedPlayerIDs()
    {
        return new List<int>(playerShortlist.Keys);
    }

    /// <summary>
    /// The first staff member to shortlist a player keeps the entry; later calls don't replace its
    /// source or date.
    /// </summary>
    public static void AddShortlistedPlayer(Player player, StaffType staff)
    {
        if (!playerShortlist.ContainsKey((int)player._pID))
        {
            ShortlistInfo shortlistInfo = new ShortlistInfo();
            shortlistInfo.AddShortlist(staff, DateManager.GetDate());
            playerShortlist.Add((int)player._pID, shortlistInfo);
        }
    }

    public static void RemoveShortlistedPlayer(Player player)
    {
        if (playerShortlist.ContainsKey((int)player._pID))
        {
            playerShortlist.Remove((int)player._pID);
        }
    }

    public static void ClearShortlistedPlayers()
    {
        playerShortlist.Clear();
    }

    public static bool IsShortlisted(Player player)
    {
        if (playerShortlist.ContainsKey((int)player._pID))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// StaffType.Max stands for not shortlisted.
    /// </summary>
    public static StaffType GetShortlistedBy(Player player)
    {
        if (playerShortlist.ContainsKey((int)player._pID))
        {
            return playerShortlist[(int)player._pID].listedBy;
        }
        return StaffType.Max;
    }

    /// <summary>
    /// Only manager entries expire, after 14 whole days; scout and overseas scout entries stay
    /// until removed.
    /// </summary>
    public static void UpdateShortListedPlayers()
    {
        foreach (int item in new List<int>(playerShortlist.Keys))
        {
            if (playerShortlist[item].listedBy == StaffType.Manager && (DateManager.GetDate() - playerShortlist[item].timeStamp).Days > 14)
            {
                playerShortlist.Remove(item);
            }
        }
    }

    /// <summary>
    /// Expires stale bids, resets the daily offer count, expires manager shortlist entries and
    /// purges week-old global history, in that order.
    /// </summary>
    public static void DailyUpdate()
    {
        UpdatePlayerBids();
        ResetDailyOffers();
        UpdateShortListedPlayers();
        UpdateGlobalTransferHistory();
    }
}
