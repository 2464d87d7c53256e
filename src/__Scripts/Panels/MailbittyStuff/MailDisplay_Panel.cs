/*
 * Displays one inbox mail and carries out the user's reply to it. SetMail keeps the message in
 * _mail, marks it read and fills the header texts. It then switches on the mail type to pick one
 * of five body views, fill that body with text built from the mail's linked player, staff member,
 * club and numeric values, and label the reply buttons through SetButtons. OnBack and OnAccept
 * read the same _mail: each first turns a non-negative _requiresAction into -2, then switches on
 * the type again to change game state, queue follow-up mail through MailManager, destroy the
 * handled mail and return to the last panel, or to open a card, popup, panel or interview. SetMail
 * therefore has to run with a non-null mail before any handler, and a type given buttons in
 * SetMail needs a case in OnBack or OnAccept, because types without one only have their
 * _requiresAction updated there.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using I2.Loc;

public class MailDisplay_Panel : BasePanel
{

   public BasePanel _managerPanel;

   /// <summary>
   /// Staff cards for the user's own club, indexed in OnSelectStaffCard by the staff member's
   /// Position cast to int. The array has ten slots, so every Position value that reaches that
   /// lookup must lie between 0 and 9. An empty slot is skipped rather than shown, and the chosen
   /// card is brought in without being handed the staff member.
   /// </summary>
   public BasePanel[] myClubStaffDataCards = new BasePanel[10];

   /// <summary>
   /// Card for a staff member at another club. OnSelectStaffCard uses it when the staff member's
   /// club differs from the user's club, and accepting ManagerStaffRecommend fills it directly.
   /// </summary>
   public StaffSearchDataCard _staffDataCard;
   /// <summary>
   /// Card for players outside the user's squad. OnSelectPlayerCard tests it for null before
   /// choosing any card, so when it is null the own-club card, myPlayerDataCards, does not open
   /// either.
   /// </summary>
   public PlayerInfo_Panel _playerDataCard;
   /// <summary>
   /// Opened when ContractOfferInviteBetterOffer is accepted, for either a player or a staff
   /// member. Its null check also decides whether the rejected-offer types in OnAccept open
   /// _updateOfferPopup.
   /// </summary>
   public StaffRenewContractPopUp _contractPopUp;
   /// <summary>
   /// Filled with the player and the earlier offer amount in _value1, so the user can bid again
   /// after a rejected offer.
   /// </summary>
   public TransfersMakeOfferPopUp _updateOfferPopup;
   /// <summary>
   /// Opened from OnBack for SponsorOfferGood and SponsorOfferNotGood; it receives the sponsorship
   /// type, _value2 to _value4, the mail itself, the mailbox panel and _value5 minus one.
   /// </summary>
   public SponsorshipContractPopUp sponsorshipPopUp;
   /// <summary>
   /// Opened when EndOfYearFinance is accepted; if this is null, accepting does nothing and the
   /// mail stays.
   /// </summary>
   public FinancialBreakdown_Panel profitLossPanel;
   /// <summary>
   /// Receives two agent-mode flags, taken from _value1 and _value2, when AgentJobFind is accepted.
   /// </summary>
   public JobsScreen_Panel jobScreenPanel;
   /// <summary>
   /// Brought in at the end of OnBack for every type except SponsorOfferGood and
   /// SponsorOfferNotGood, which return before that step; it is also handed to the sponsorship
   /// popup.
   /// </summary>
   public MailBox_Panel _mailBoxPanel;
   /// <summary>
   /// Card used when the mail's player belongs to the user's club or is loaned out from it.
   /// </summary>
   public PlayerInfo_Panel myPlayerDataCards;
   /// <summary>
   /// Opened by the squad report button, which SetMail shows only for the three
   /// TransferOfferReceived types.
   /// </summary>
   public ManagerAdvice_Panel managerAdvicePanel;
   /// <summary>
   /// Started with the sending club and an interview type when a job mail is accepted; it is used
   /// without a null check, so it must be assigned.
   /// </summary>
   public InterviewPanel interviewPanel;

   /// <summary>
   /// Root of the display. SetMail hides it for a null mail and shows it for any other mail.
   /// </summary>
   public GameObject mailDisplayPanel;

   /// <summary>
   /// Header texts, rewritten on every SetMail call with a non-null mail.
   /// </summary>
   public Text _senderText;
   public Text _headerText;
   public Text _dateText;
   public Text _toText;
   /// <summary>
   /// Optional. It is left unchanged when null, or when the mail's avatar seed is -1.
   /// </summary>
   public Avatar _avatar;
   public Text _recipientText;
   public Text _signoffText;

   /// <summary>
   /// Left and right reply buttons. SetButtons shows none, only _button2, or both, and writes the
   /// labels into _leftBtnText and _rightBtnText.
   /// </summary>
   public GameObject _button1;
   public GameObject _button2;

   public Text _leftBtnText;
   public Text _rightBtnText;

   /// <summary>
   /// Visible only while a TransferOfferReceived1, 2 or 3 mail is shown; SetMail hides it first for
   /// every mail.
   /// </summary>
   public GameObject squadReportBtn;

   /// <summary>
   /// Mail currently shown. SetMail sets it, and OnBack, OnAccept and both card selectors read it
   /// without a null check, so they need an earlier SetMail with a non-null mail. A null SetMail
   /// leaves the previous mail here.
   /// </summary>
   private Mail _mail;

   /// <summary>
   /// Body views. Each SetMail makes exactly one of them the active body, picked per case by
   /// whether the mail is about a player, a staff member, a sponsor, a player comparison or plain
   /// text.
   /// </summary>
   public StandardMail _standardBody;
   public PlayerPreviewMail _playerPreviewBody;
   public StaffPreviewMail _staffPreviewBody;
   public PlayerComparisonMail _playerComparisonBody;
   public SponsorPreviewBody _sponsorPreviewBody;

   /// <summary>
   /// Body shown for the current mail. SetMail hides it on its next call, and a null value after
   /// the type switch means no case set a body, so the standard body is used.
   /// </summary>
   private MailBodyOption _activeBody;
   public enum MailBody { Standard = 0, PlayerPreview = 1, StaffPreview = 2, PlayerComparison = 3 };
   /// <summary>
   /// Returns the mail last passed to SetMail with a non-null value, or null before any such call.
   /// </summary>
   public Mail GetMail()
   {
      return _mail;
   }

   /// <summary>
   /// Shows a mail in three stages: reset the panel and fill the header; switch on the type to pick
   /// a body, its text arguments and the button labels; then cover any mail the switch left without
   /// a body. Each case passes Mail.GetBody the mail type and its own ordered argument list, or
   /// null when it passes none.
   /// </summary>
   public void SetMail(Mail mail)
   {
      // A null mail only hides the panel. _mail, the active body and the buttons keep their
      // previous state.
      if (mail == null)
      {
         mailDisplayPanel.SetActive(false);
         return;
      }

      mailDisplayPanel.SetActive(true);

      // The previous mail's body is hidden first, so that after the switch only the body chosen
      // for this mail is active.
      if(_activeBody != null)
      {
         _activeBody.gameObject.SetActive(false);
         _activeBody = null;
      }

      // Reset here because only the transfer offer cases switch it back on; without this reset it
      // would stay visible on later mails.
      squadReportBtn.SetActive(false);

      _mail = mail;

      // The mail is marked read as soon as it is displayed, before any reply is given.
      _mail.SetRead();

      _senderText.text = _mail._sender;
      _headerText.text = _mail.GetHeader();

      // A seed of -1 skips the avatar update, and the avatar keeps whatever it showed before.
      int type = _mail.GetAvatar();
      if(_avatar != null && type != -1)
      {
         _avatar.SetFromSeed(type);
      }

      _dateText.text = _mail._sendDate;
      // The greeting joins the localized word Dear with the current user's first name; the To line
      // below joins first and last name.
      _recipientText.text = ScriptLocalization.Dear + " " + DataManager.Instance.CurrentUser.firstName;
      _toText.text = DataManager.Instance.CurrentUser.firstName + " " + DataManager.Instance.CurrentUser.lastName;
      // The sign-off falls back to an empty string when the sender is null, while the sender line
      // above takes _sender as it is.
      _signoffText.text = _mail._sender != null ? _mail._sender : "";


      // A mail opened again while _requiresAction is -1 is moved to -2. Because this runs before
      // the switch, ScoutPlayerRecommend can set -1 on its first showing and have it turned into
      // -2 the next time: 0 on the first open becomes -1, then -2 on the second open, after which
      // the case no longer changes it.
      if(_mail._requiresAction == -1)
      {
         _mail._requiresAction = -2;
      }

      // Each case picks the body, fills it and sets the buttons. SetButtons with no labels hides
      // both buttons, one label shows only the right button, and two labels show both.
      switch (mail._mailType)
      {
      // Player Emails
      //--------------------------------------------------------------------------------------------
         case Mail.MailType.PlayerInjured1:
            // Injury text takes the player's name, _fixedString1 and _value1 as text, in that
            // order; PlayerInjured2 uses the same arguments.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName, mail._fixedString1, mail._value1.ToString() }));
            _activeBody = _standardBody;
            SetButtons();
            break;
         case Mail.MailType.PlayerInjured2:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName, mail._fixedString1, mail._value1.ToString() }));
            _activeBody = _standardBody;
            SetButtons();
            break;
         case Mail.MailType.PlayerUnwell:
            // Unwell and recovery mails pass only the player's name and _fixedString1.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName, mail._fixedString1}));
            _activeBody = _standardBody;
            SetButtons();
            break;
         case Mail.MailType.PlayerRecoveryFast:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName, mail._fixedString1}));
            _activeBody = _standardBody;
            SetButtons();
            break;
         case Mail.MailType.PlayerRecoverySlow:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName, mail._fixedString1}));
            _activeBody = _standardBody;
            SetButtons();
            break;
         case Mail.MailType.PlayerReturnsTraining:
            // No text arguments. The single label shows one button, and OnAccept handles this type
            // by opening the staff card for the mail's staff member.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, null));
            _activeBody = _standardBody;
            SetButtons(ScriptLocalization.ViewPhysioReport, null);
            break;
         case Mail.MailType.PlayerSuspended:
            // Suspension text takes the player's name and _value1; the many-yellows variant adds
            // _value2.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName, mail._value1.ToString()}));
            _activeBody = _standardBody;
            SetButtons();
            break;
         case Mail.MailType.PlayerSuspendedManyYellows:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName, mail._value1.ToString(), mail._value2.ToString()}));
            _activeBody = _standardBody;
            SetButtons();
            break;
         case Mail.MailType.YouthPlayerDoingWell:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}));
            _activeBody = _standardBody;
            SetButtons();
            break;
         case Mail.MailType.YouthPlayerPromoted:
            // Player preview bodies receive the player as well as the text. Passing two nulls to
            // SetButtons hides both buttons, the same as the default call.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;

            SetButtons(null, null);
         break;

            case Mail.MailType.PlayerDislikesManager:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}));
            _activeBody = _standardBody;
            SetButtons();
         break;
            case Mail.MailType.PlayerDislikesCoach:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName, _mail.GetStaff().Name}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.PlayerLikesCoach:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.PlayerLikesManagerStyle:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name}));
            _activeBody = _standardBody;
            SetButtons();
         break;

         case Mail.MailType.ScoutYouthPlayerRecommend2:
            // Two labels. OnBack only leaves the panel and keeps this mail, and OnAccept opens the
            // player card.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
            break;
         case Mail.MailType.ScoutPlayerRecommend:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            // On first display the state 0 becomes -1. OnBack and OnAccept only reset non-negative
            // values, so they leave it alone, and the next SetMail turns it into -2.
            if(_mail._requiresAction == 0)
            {
               _mail._requiresAction = -1;
            }
            SetButtons(ScriptLocalization.ViewProfile, null);
            break;

         case Mail.MailType.ManagerSigningReq1stString:
            // Signing requests use the comparison body. OnBack destroys the mail and takes the
            // player off the shortlist; OnAccept opens the external player card and keeps the
            // mail.
            _playerComparisonBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerComparisonBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.ViewProfile);
            break;
         case Mail.MailType.ManagerSigningReqReserve:
            _playerComparisonBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerComparisonBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.ViewProfile);
            break;
         case Mail.MailType.ManagerSigningReq1stStringUpgrade:
            _playerComparisonBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerComparisonBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.ViewProfile);
            break;
         case Mail.MailType.ManagerSigningReqReserveUpgrade:
            _playerComparisonBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerComparisonBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.ViewProfile);
            break;
         // The two U23 variants share one body and one button set through case fall-through.
         case Mail.MailType.U23ManagerSigningReq:
         case Mail.MailType.U23ManagerSigningReqSS:
            _playerComparisonBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerComparisonBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.ViewProfile);
            break;
         case Mail.MailType.ManagerHappyPlayerSigned:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.ViewProfile, null);
            break;

         case Mail.MailType.ManagerStaffRecommend:
            // Staff recommendation text takes the name, then the role string derived from the
            // staff member's Position.
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name, Utils.GetRoleString(_mail.GetStaff().Position)}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
         break;

         case Mail.MailType.ManagerPlayerTerminateRequest:
            // Terminate and loan requests offer Decline and View Profile. Their OnBack takes the
            // long shared path that clears any pending bid and destroys the mail, and their
            // OnAccept opens the card.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.ViewProfile);
         break;
         case Mail.MailType.ManagerPlayerLoanRequest:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.ViewProfile);
         break;

         case Mail.MailType.ManagerNewPlayerDealRequest:
            // For ManagerNewPlayerDealRequest, OnBack only leaves the panel and keeps the mail,
            // and OnAccept opens the player card.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
         break;
         case Mail.MailType.ManagerNewStaffDealRequest:
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
         break;
         case Mail.MailType.ManagerNoNewStaffDealRequest:
            // Unlike ManagerNewStaffDealRequest, this type labels the left button Decline, and its
            // OnBack goes through the shared path that destroys the mail.
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { _mail.GetStaff().Name }), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.ViewProfile);
            break;

         case Mail.MailType.ManagerStaffMemberNoGood:
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons();
         break;

         case Mail.MailType.PlayerBehaviour1:
            // The seven behaviour mails are handled the same way here, and their OnBack destroys
            // the mail through the shared path.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.PlayerBehaviour2:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.PlayerBehaviour3:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.PlayerBehaviour4:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.PlayerBehaviour5:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.PlayerBehaviour6:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.PlayerBehaviour7:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;

         case Mail.MailType.MediaReportsManagerInDemand:
            // The text needs both the staff member's name and the club's name, so GetStaff and
            // GetClub must both be set.
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name, _mail.GetClub().ClubName}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons();
         break;

   //--------------------------------------------------------------------------------------------
   // Board Emails
   //--------------------------------------------------------------------------------------------
         case Mail.MailType.BoardConfInManager1:
         case Mail.MailType.BoardConfInManager2:
            // Board confidence mails pass no text arguments and show the mail's staff member.
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons();
         break;

         case Mail.MailType.BoardSacksManager:
            // The staff preview is used only when the mail has a staff member whose ClubID is not
            // -4. Otherwise, including when there is no staff member, the plain body shows the
            // same text.
            if(_mail.GetStaff() != null && _mail.GetStaff().ClubID != -4)
            {
               _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
               _activeBody = _staffPreviewBody;
               SetButtons();  
            }
            else
            {
               _standardBody.ShowMail(Mail.GetBody(mail._mailType, null));
               _activeBody = _standardBody;
               SetButtons();
            }
         break;

         case Mail.MailType.YouSackManagerBoardHappy:
            // Both sacking reactions name the sacked staff member, so GetStaff must be set.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name}));
            _activeBody = _standardBody;
            SetButtons();
         break;
        //------------------------------------------
         case Mail.MailType.YouSackManagerBoardNotHappy:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.NewBoardAtClub:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, null));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.NewBoardInstalledAtClub:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, null));
            _activeBody = _standardBody;
            SetButtons();
         break;

         case Mail.MailType.UpgradeSeatingConfirmed:
            // Seating upgrade text takes _value1 as plain text, _value2 as currency and _value3 as
            // plain text.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail._value1.ToString(), Utils.GetFormattedCurrency(_mail._value2), _mail._value3.ToString() }));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.UpgradeSeatingCompleted:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail._value1.ToString()}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.UpgradeStadiumConfirmed:
            // The new capacity is read from the user's club when the mail is shown, not taken from
            // the mail, and stays 0 when there is no current club.
            int newCap = 0;
            if(GameController.Instance.GetMyClub() != null)
            {
               newCap = GameController.Instance.GetMyClub().GetCapacity(false);
            }
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{newCap.ToString()}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.UpgradeStadiumCompleted:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail._value1.ToString()}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.UpgradeFacilitiesConfirmed:
            // Facility, training ground and academy confirmations all format _value1 as currency.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1) }));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.UpgradeTrainingGConfirmed:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1) }));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.UpgradeAcademyConfirmed:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1) }));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.UpgradeTimescales:
            // Timescale text takes _fixedString1, then _value1.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail._fixedString1, _mail._value1.ToString() }));
            _activeBody = _standardBody;
            SetButtons();
         break;

         case Mail.MailType.FansNotHappyNoTickets:
            // GetClub must be set to supply the club name.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetClub().ClubName }));
            _activeBody = _standardBody;
            SetButtons();
         break;

         case Mail.MailType.AgentPlayerBoardSuprised:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.TerminateContractBoardRefusal1:
            // A non-negative _playerID picks the player's name. Any negative id falls back to the
            // staff member's name, so one of the two must be set.
            if(mail._playerID >= 0)
            {
               _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}));
               _activeBody = _standardBody;
               SetButtons();
            }
            else
            {
               _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name}));
               _activeBody = _standardBody;
               SetButtons();
            }

          break;
         case Mail.MailType.TransferListRemoval:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}));
            _activeBody = _standardBody;
            SetButtons();
         break;
          case Mail.MailType.TransferListAccepted:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.TransferOfferReceived1:
            // The fee shown is scaled by _value3 before rounding: 1 keeps 70 percent, 2 keeps 50
            // percent, and any other value keeps all of it. For example, _value1 of 1,000,000 with
            // _value3 of 1 gives 700,000 before RoundTransferFee.
            float offerFee = _mail._value1;
            if(_mail._value3 == 1)
            {
               offerFee *= 0.7f;
            }
            else if(_mail._value3 == 2)
            {
               offerFee *= 0.5f;
            }
            // Truncated to int and rounded with the helper the offer popup uses; it is cast to int
            // again for formatting.
            offerFee = TransfersMakeOfferPopUp.RoundTransferFee((int)offerFee);
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetClub().ClubName, Utils.GetFormattedCurrency((int)offerFee)}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
            // Turned on here, after the reset at the top of SetMail; OnSquadReport then opens the
            // manager's advice panel.
            squadReportBtn.SetActive(true);
         break;
         case Mail.MailType.TransferOfferReceived2:
            // The second round scales only when _value3 is 2, keeping 70 percent, and its argument
            // list puts the fee before the player's name.
            float offerFee2 = _mail._value1;
            if(_mail._value3 == 2)
            {
               offerFee2 *= 0.7f;
            }
            offerFee2 = TransfersMakeOfferPopUp.RoundTransferFee((int)offerFee2);
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency((int)offerFee2), _mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
            squadReportBtn.SetActive(true);
         break;
         case Mail.MailType.TransferOfferReceived3:
            // The third round shows _value1 unscaled.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1)}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
            squadReportBtn.SetActive(true);
         break;
         case Mail.MailType.TransferOfferWithdrawn:
            // Withdrawn offers take no text arguments.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.TransferOfferAccepted:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetClub().ClubName, _mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.TransferCompleted:
            // Completed sale text takes the buying club and _value1 formatted as currency.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetClub().ClubName, Utils.GetFormattedCurrency(_mail._value1)}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;

         case Mail.MailType.TransferCompletedBoard:
            // The board's version shows only the fee.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1)}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         //-----------------------------------------
        case Mail.MailType.PlayerInDemandWantsNewDeal:
            // Shows _value2 as plain text, then _value1 as currency. Accepting applies those two
            // values through StaffRenewContractPopUp.AcceptContractOffer; OnBack can lead to a
            // transfer request.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail._value2.ToString(), Utils.GetFormattedCurrency(_mail._value1) }));
            _activeBody = _standardBody;
            SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
         break;

         case Mail.MailType.ManagerEnquiryPlayer:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetClub().ClubName, _mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;

         case Mail.MailType.LoanEnquiryPlayer:
            // Loan enquiry text takes the club, the player and _value1, while OnAccept passes
            // _value2, not _value1, to the loan.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetClub().ClubName, _mail.GetPlayer().PlayerName, _mail._value1.ToString()}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.Accept);
         break;
         case Mail.MailType.LoanPlayerAgreed:
            // The agreed loan text puts the player's name before the club.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName, _mail.GetClub().ClubName, _mail._value1.ToString()}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.LoanEnquiryPlayerBlocked:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;            
            SetButtons();
         break;

         case Mail.MailType.PlayerNoNewDeal:
            // Shows only the club name; the player goes to the preview body.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetClub().ClubName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.PersonRetiring:

         // A non-negative _playerID shows the player, otherwise the staff member, each with one
         // button; OnAccept opens the card chosen by the -1 tests on the ids.
         if(mail._playerID >= 0)
         {
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.ViewProfile);
         }
         else
         {
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons(ScriptLocalization.ViewProfile);
         }

         break;

         //-----------------------------------------------
         case Mail.MailType.LoanPlayerClubRecall:
            // A recall by the other club uses the player preview, and a recall by the user's club
            // uses the plain body.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetClub().ClubName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.LoanPlayerUsRecall:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetClub().ClubName}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.LoanOfferClub:
            // The club is looked up by _clubID in DataManager.Instance.Clubs instead of through
            // GetClub, and its name is read without a null check, so that id must be in the list.
            Club clubRequest = DataManager.Instance.Clubs.Find(c=>c.ClubID == _mail._clubID);
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{clubRequest.ClubName, _mail.GetPlayer().PlayerName, Utils.GetFormattedCurrency(_mail._value1)}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.Accept);
         break;
         case Mail.MailType.LoanOfferClubAccept:
            Club club = DataManager.Instance.Clubs.Find(c=>c.ClubID == _mail._clubID);
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName, club.ClubName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody; 
            SetButtons();          
         break;
         case Mail.MailType.StaffJobApply:
            // StaffJobApply shows the applicant's preferred playing style as text; StaffJobApply2
            // passes no text arguments.
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetPlayingStyleString((int)_mail.GetStaff().PreferredPlaystyle)}), _mail.GetStaff());
            _activeBody = _staffPreviewBody; 
            SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);          
         break;
         case Mail.MailType.StaffJobApply2:
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
            _activeBody = _staffPreviewBody; 
            SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);          
         break;

         case Mail.MailType.YourTransferOfferRejected1:
            // The first rejection shows _value1 as currency and no buttons.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1)}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.YourTransferOfferRejected2:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1), Utils.GetFormattedCurrency(_mail._value2)}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            // A single label shows only the right button. For this type OnAccept opens the update
            // offer popup, provided _playerID is not -1 and _contractPopUp is set.
            SetButtons(ScriptLocalization.MakeNewOffer);
         break;
         case Mail.MailType.YourTransferOfferRejected3:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1), Utils.GetFormattedCurrency(_mail._value2)}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            // The third rejection offers Reject and Accept; accepting sends _value2 as an
            // acceptable offer through TransfersMakeOfferPopUp.
            SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
         break;
         case Mail.MailType.YourTransferOfferAccepted:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1)}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.YourTransferFailed:
            // The failure text names the player; OnSelectPlayerCard returns early for this type.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.YourTransferCompleted:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName, Utils.GetFormattedCurrency(_mail._value1)}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.YourTransferBlocked:
             // The person shown depends on the sign of _playerID, and both branches use the same
             // buttons.
             if(mail._playerID >= 0)
             {
               _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
               _activeBody = _playerPreviewBody;
               SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
             }
             else
             {
               _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
               _activeBody = _staffPreviewBody;
               SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
             }
         break;

         case Mail.MailType.BoardBlocksContractBudget:            
            // Same split as above, for a contract the board blocked on budget.
            if(mail._playerID >= 0)
            {
               _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
               _activeBody = _playerPreviewBody;
               SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
            }
            else
            {
               _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
               _activeBody = _staffPreviewBody;
               SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
            }
         break;


         case Mail.MailType.StaffOfferNo:
            // The staff offer outcomes all take the staff member's name and show no buttons.
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.StaffOfferAccepted:
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.StaffTransferComplete:
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.StaffTransferBlocked:
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.StaffTransferFailed:
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons();
         break;

         case Mail.MailType.PlayerWantsDeal:
            // Both branches show _value1 and _value2 as plain text with one button; OnAccept opens
            // the player or staff card.
            if(mail._playerID >= 0)
            {
               _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail._value1.ToString(), _mail._value2.ToString()}), _mail.GetPlayer());
               _activeBody = _playerPreviewBody;
               SetButtons(ScriptLocalization.ViewProfile);
            }
            else
            {
               _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail._value1.ToString(), _mail._value2.ToString()}), _mail.GetStaff());
               _activeBody = _staffPreviewBody;
               SetButtons(ScriptLocalization.ViewProfile);
            }
         break;
         case Mail.MailType.PlayerUnhappyNoDeal:
            if(mail._playerID >= 0)
            {
               // No text arguments; the preview is chosen by the sign of _playerID.
               _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
               _activeBody = _playerPreviewBody;
               SetButtons();
            }
            else
            {
               _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
               _activeBody = _staffPreviewBody;
               SetButtons();
            }
         break;
         //--------------------------------------
         case Mail.MailType.ContractRenewalAccepted:
         // Shows the name, _value1 as text and _value2 as currency, for the player when _playerID
         // is non-negative and for the staff member otherwise.
         if(mail._playerID >= 0)
         {
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName, _mail._value1.ToString(), Utils.GetFormattedCurrency(_mail._value2)}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         }
         else
         {
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name, _mail._value1.ToString(), Utils.GetFormattedCurrency(_mail._value2)}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons();
         }

         break;
         case Mail.MailType.ContractRenewalTooLow:
         if(mail._playerID >= 0)
         {
            // For an offer that is too low, OnBack keeps the mail and OnAccept opens the matching
            // card.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
         }
         else
         {
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons(ScriptLocalization.BackToInbox, ScriptLocalization.ViewProfile);
         }

         break;
         case Mail.MailType.ContractRenewalNotInterested:
            // This type is shown with the player preview only.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetClub().ClubName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;

         case Mail.MailType.ContractRenewalProposeOffer:
         if(mail._playerID >= 0)
         {
            // Currency comes first, then _value2 as text. OnAccept applies _value1 and _value2 as
            // the new contract, and OnBack queues a ContractRenewalRejected mail from the agent.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1).ToString(), _mail._value2.ToString()}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
         }
         else
         {
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1).ToString(), _mail._value2.ToString()}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
         }
         break;
         
         case Mail.MailType.NewContractOfferConfirmed:
            // This case tests against -1 instead of the sign. A _playerID of -1 moves on to the
            // staff test, and when both ids are -1 no body is set, so the block after the switch
            // shows the plain body.
            if(_mail._playerID != -1)
            {
               _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
               _activeBody = _playerPreviewBody;
               SetButtons();
            }
            else if(_mail._staffID != -1)
            {
               _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name}), _mail.GetStaff());
               _activeBody = _staffPreviewBody;
               SetButtons();
            }
         break;
         

         //----------------------------------------------------------------------
         case Mail.MailType.ContractOfferInterested:
            // Pull Out is on the left. OnBack clears the open bid for whichever id is set and
            // destroys the mail, while OnAccept opens the card.
            if(_mail._playerID != -1)
            {
               _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
               _activeBody = _playerPreviewBody;
               SetButtons(ScriptLocalization.PullOut, ScriptLocalization.ViewProfile);
            }
            else if(_mail._staffID != -1)
            {
               _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
               _activeBody = _staffPreviewBody;
               SetButtons(ScriptLocalization.PullOut, ScriptLocalization.ViewProfile);
            }
         break;          
         case Mail.MailType.ContractOfferInviteBetterOffer:
            if(_mail._playerID != -1)
            {
               // Make Offer opens the contract popup with _value1 in OnAccept; Pull Out clears the
               // bid and destroys the mail.
               _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
               _activeBody = _playerPreviewBody;
               SetButtons(ScriptLocalization.PullOut, ScriptLocalization.MakeOffer);
            }
            else if(_mail._staffID != -1)
            {
               _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
               _activeBody = _staffPreviewBody;
               SetButtons(ScriptLocalization.PullOut, ScriptLocalization.MakeOffer);
            }
         break;   

         // Accepted offers and expired contracts share one case: a non-negative _playerID shows
         // the player, anything else the staff member.
         case Mail.MailType.ContractOfferAccepted:
         case Mail.MailType.ContractExpired:
            if(mail._playerID >= 0)
            {
               _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
               _activeBody = _playerPreviewBody;
               SetButtons();
            }
            else
            {
               _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name}), _mail.GetStaff());
               _activeBody = _staffPreviewBody;
               SetButtons();
            }
         break;
         case Mail.MailType.ContractRejectedOutBid:
            if(_mail._playerID != -1)
            {
               // Outbid rejections take no text arguments, and OnSelectPlayerCard returns early
               // for this type.
               _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
               _activeBody = _playerPreviewBody;
               SetButtons();
            }
            else if(_mail._staffID != -1)
            {
               _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
               _activeBody = _staffPreviewBody;
               SetButtons();
            }
         break;

         //-------------------------------------------------------------
         case Mail.MailType.StaffApproachRequest:
            // Shows the staff member's name and _value1 as currency. Granting runs the wage test
            // in OnAccept, and refusing may lead to StaffApproachStaffRequest.
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name, Utils.GetFormattedCurrency(_mail._value1)}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons(ScriptLocalization.RefusePermission, ScriptLocalization.GrantPermission);
            break;
         case Mail.MailType.StaffApproachStaffRequest:
            // The request from the staff member shows only the club name; its accept logic is
            // shared with StaffApproachRequest.
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetClub().ClubName}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons(ScriptLocalization.RefusePermission, ScriptLocalization.GrantPermission);
         break;
         case Mail.MailType.StaffApproachFailed:
            // The approach outcomes use the plain body with no buttons.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetClub().ClubName}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.StaffApproachSuccess:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name, _mail.GetClub().ClubName}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.StaffApproachStaffResigns:
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.StaffResignsJoinsClub:
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name, _mail.GetClub().ClubName}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons();
         break;

           //------------------------------------
         case Mail.MailType.AnnualTaxPaid:
            // Tax paid and tax rebate both format _value1 and _value2 as currency.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1), Utils.GetFormattedCurrency(_mail._value2)}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.AnnualTaxRebate:
             _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1), Utils.GetFormattedCurrency(_mail._value2)}));
            _activeBody = _standardBody;
            SetButtons();
         break;

         //-------------------------------------
         case Mail.MailType.ManagerNoPlayerDealRequest_EmailB:
            // These refusal mails label the left button Delete. OnBack destroys them, and OnAccept
            // opens the card.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.Delete, ScriptLocalization.ViewProfile);
         break;
         case Mail.MailType.ManagerNoNewStaffDealRequest_EmailB:
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons(ScriptLocalization.Delete, ScriptLocalization.ViewProfile);
         break;

         //-------------------------------------
         case Mail.MailType.ManagerDontSellPlayer:
         case Mail.MailType.ManagerDontSellPlayerRes:
            // First-team and reserve variants share one case; their OnBack leaves the mail in the
            // inbox.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.ManagerUnhappyWithSale:
         case Mail.MailType.ManagerUnhappyWithSaleRes:
            // The unhappy-with-sale mails name the player and the buying club.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName,_mail.GetClub().ClubName}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.SponsorRenewal:
            // Reads the club's current sponsor id for the sponsorship type held in _value1, and
            // the revenue figure for that type; the sponsor id goes to the preview body as the
            // sponsor to show.
            int currentSponsor = _mail.GetClub()._financeController.GetSponsor((SponsorshipType)_mail._value1);
            int saleValue = _mail.GetClub()._financeController.GetSponsorshipRevenue((SponsorshipType)_mail._value1, true);
            
            // The amount shown is _value2 times 52, and _value3 is shown as plain text: _value2 of
            // 10,000 is shown as 520,000. The fourth argument is the revenue read above.
            _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{SponsorshipManager.GetSponsorShipTypeString((int)_mail._value1), Utils.GetFormattedCurrency(_mail._value2 * 52), _mail._value3.ToString(), Utils.GetFormattedCurrency(saleValue) }), currentSponsor);
            _activeBody = _sponsorPreviewBody;
            SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
         break;
         case Mail.MailType.SponsorshipRenewalAgreed:
            int currentSponsor2 = _mail.GetClub()._financeController.GetSponsor((SponsorshipType)_mail._value1);
            
            // The agreed renewal repeats the type, the 52-times amount and _value3, without the
            // revenue figure.
            _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{SponsorshipManager.GetSponsorShipTypeString((int)_mail._value1), Utils.GetFormattedCurrency(_mail._value2 * 52), _mail._value3.ToString()}), currentSponsor2);
            _activeBody = _sponsorPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.SponsorNoRenewal:
         case Mail.MailType.SponsorshipExpired:
            // _value2 is cast to int and passed as the sponsor id to show.
            _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{SponsorshipManager.GetSponsorShipTypeString((int)_mail._value1)}), (int)_mail._value2);
            _activeBody = _sponsorPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.SponsorOfferGood:
         case Mail.MailType.SponsorOfferNotGood:
            // Here the sponsor id is _value2 and the amount is _value3 times 52, with _value4 as
            // text. OnBack for these types opens the sponsorship popup instead of returning to the
            // mailbox.
            _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{SponsorshipManager.GetSponsorShipTypeString((int)_mail._value1), Utils.GetFormattedCurrency(_mail._value3 * 52), _mail._value4.ToString()}), _mail._value2);
            _activeBody = _sponsorPreviewBody;
            SetButtons(ScriptLocalization.ProposeNewAmount, ScriptLocalization.Accept);
         break;
         case Mail.MailType.SponsorOfferAgreed:
            _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{SponsorshipManager.GetSponsorShipTypeString((int)_mail._value1), Utils.GetFormattedCurrency(_mail._value3 * 52), _mail._value4.ToString()}), _mail._value2);
            _activeBody = _sponsorPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.SponsorOfferYesOrNo:
            // Yes-or-no offers leave the sponsorship type out of the text; OnBack asks for a new
            // random sponsor offer.
            _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value3 * 52), _mail._value4.ToString()}), _mail._value2);
            _activeBody = _sponsorPreviewBody;
            SetButtons(ScriptLocalization.Reject, ScriptLocalization.Accept);
         break;
         case Mail.MailType.SponsorshipDealAgreed:
            _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{SponsorshipManager.GetSponsorShipTypeString((int)_mail._value1), Utils.GetFormattedCurrency(_mail._value3 * 52), _mail._value4.ToString()}), _mail._value2);
            _activeBody = _sponsorPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.SponsorOfferFinal:
            _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{SponsorshipManager.GetSponsorShipTypeString((int)_mail._value1), Utils.GetFormattedCurrency(_mail._value3 * 52), _mail._value4.ToString()}), _mail._value2);
            _activeBody = _sponsorPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.BoardSponsorExpectations:
            // Board expectations show the type and _value2 as currency, without the 52-times
            // scaling.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{SponsorshipManager.GetSponsorShipTypeString((int)_mail._value1), Utils.GetFormattedCurrency(_mail._value2)}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.BoardLikesSponsorDeal:
             _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{SponsorshipManager.GetSponsorShipTypeString((int)_mail._value1)}), _mail._value2);
            _activeBody = _sponsorPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.WageBudgetIncreaseRequest:
            // Accepting raises the wage budget, with _value3 choosing between the normal and the
            // emergency path.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1), Utils.GetFormattedCurrency(_mail._value2)}));
            _activeBody = _standardBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.PROCEED);
         break;
         case Mail.MailType.AllBudgetsIncreaseRequest:
            // The third argument turns _value3 into an expected finish, worded for the club's
            // country.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1), Utils.GetFormattedCurrency(_mail._value2), Utils.GetExpectedFinishAsString((ExpectedFinish)_mail._value3, (_mail.GetClub().GetCountry()))}));
            _activeBody = _standardBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.PROCEED);
         break;
         case Mail.MailType.ManagerForceHire:
            // The role string comes before the name in this argument list, the reverse of
            // ManagerStaffRecommend.
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetRoleString((_mail.GetStaff().Position)), _mail.GetStaff().Name}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.LoanExpired:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.PotentialReport:
            // The player's Potential picks a localized sentence, which becomes the second text
            // argument.
            float pot = _mail.GetPlayer().Potential;
            string potential;

            // The bands use strict greater-than: above 79 is the top band, then above 71, above
            // 63, above 56 and above 49, and 49 or less gives the lowest. A potential of 72 lands
            // in the second band, and exactly 71 in the third.
            if(pot > 79)
            {
               potential = ScriptLocalization.PlayerWillDevelopIntoPlayerCapableHighestLevel;
            }            
            else if(pot > 71)
            {
               potential = ScriptLocalization.PlayerWillDevelopIntoGoodPlayer;
            }
            else if(pot > 63)
            {
               potential = ScriptLocalization.PlayerWillDevelopIntoPlayerSecondTier;
            }
            else if(pot > 56)
            {
               potential = ScriptLocalization.PlayerWillDevelopIntoCertainlyFourthTier;
            }
            else if(pot > 49)
            {
               potential = ScriptLocalization.PlayerWillDevelopIntoCouldFourthTier;
            }            
            else
            {
               potential = ScriptLocalization.PlayerWillStruggle;
            }
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName, potential}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.ManagerOfTheMonth:
         case Mail.MailType.TopScorers:
            // Manager of the month and top scorers show only _fixedString1.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail._fixedString1}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.CupDraw:
            // _value2 is the fixture id. _fixedString1 goes to both name lookups, and the round
            // lookup also gets _value1.
            Fixture cupfixture = FixtureManager.GetFixture(_mail._value2);
            Club myClub = GameController.Instance.GetMyClub();

            // If the fixture or the user's club is missing, nothing is set here, and the block
            // after the switch shows the plain body with no arguments.
            if (cupfixture != null && myClub != null)
            {
               // Home or away is decided by comparing the fixture's home ClubID with the user's
               // club; in every other case the away wording is used.
               if (cupfixture._homeTeam.ClubID == myClub.ClubID)
               {
                  _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { ScriptLocalization.at_home, _mail.GetClub().ClubName, CompetitionManager.GetCompetitionName(_mail._fixedString1), CompetitionManager.GetRoundName(_mail._fixedString1, _mail._value1), cupfixture.GameDate }));
               }
               else
               {
                  _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { ScriptLocalization.away, _mail.GetClub().ClubName, CompetitionManager.GetCompetitionName(_mail._fixedString1), CompetitionManager.GetRoundName(_mail._fixedString1, _mail._value1), cupfixture.GameDate }));
               }
               _activeBody = _standardBody;
               SetButtons();
            }
            break;
         case Mail.MailType.CupDrawFinal:
            // The final's arguments run competition, round, club and date; a missing fixture leads
            // to the fallback body.
            Fixture cupFinalfixture = FixtureManager.GetFixture(_mail._value2);
            if (cupFinalfixture != null)
            {
               
               _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[] { CompetitionManager.GetCompetitionName(_mail._fixedString1), CompetitionManager.GetRoundName(_mail._fixedString1, _mail._value1), _mail.GetClub().ClubName, cupFinalfixture.GameDate }));
               
               _activeBody = _standardBody;
               SetButtons();
            }
         break;

         //------------------------------------

         case Mail.MailType.JobEmail1:
            // With no current club, the localized PastClubs text takes the place of the current
            // club's name.
            Club myClubNow = GameController.Instance.GetMyClub();

            if(myClubNow != null)
            {
               _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{myClubNow.ClubName, _mail.GetClub().ClubName}));
            }
            else
            {
               _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{ScriptLocalization.PastClubs, _mail.GetClub().ClubName}));
            }
            _activeBody = _standardBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.FindOutMore);
         break;
         case Mail.MailType.JobEmail2:
         // JobEmail2 and JobEmail5 share the same text arguments.
         case Mail.MailType.JobEmail5:
            Club myClubNow2 = GameController.Instance.GetMyClub();

            if(myClubNow2 != null)
            {
               _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{myClubNow2.ClubName, _mail.GetClub().ClubName}));
            }
            else
            {
               _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{ScriptLocalization.PastClubs, _mail.GetClub().ClubName}));
            }
            _activeBody = _standardBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.FindOutMore);
         break;
         case Mail.MailType.JobEmail3:
            Club myClubNow3 = GameController.Instance.GetMyClub();

            if(myClubNow3 != null)
            {
               // Adds the offering club's expected finish as a third argument.
               _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{myClubNow3.ClubName, _mail.GetClub().ClubName, _mail.GetClub().GetExpectedFinishAsString()}));
            }
            else
            {
               _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{ScriptLocalization.PastClubs, _mail.GetClub().ClubName, _mail.GetClub().GetExpectedFinishAsString()}));
            }
            _activeBody = _standardBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.FindOutMore);
         break;
         case Mail.MailType.JobEmail4:
            Club myClubNow4 = GameController.Instance.GetMyClub();

            if(myClubNow4 != null)
            {
               // Adds the offering club's financial health text as a third argument.
               _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{myClubNow4.ClubName, _mail.GetClub().ClubName, _mail.GetClub()._financeController.GetFinancialHealthString()}));
            }
            else
            {
               _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{ScriptLocalization.PastClubs, _mail.GetClub().ClubName, _mail.GetClub()._financeController.GetFinancialHealthString()}));
            }
            _activeBody = _standardBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.FindOutMore);
         break;

         case Mail.MailType.YouthPlayerReleased:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.TransferBlocked:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;

         //---------------------------------------------Key Player Requested
         case Mail.MailType.ManagerKeyPlayerDealRequest:
            // A single View Profile button. OnBack keeps this mail, and OnAccept opens the player
            // card.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.ViewProfile);
         break;


         //------------------------------------------------------
         case Mail.MailType.FundsIncreaseCapacity:
            // Capacity funding shows _value1 as currency; the refusal variant below has no
            // arguments.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1)}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.FundsIncreaseCapacityNo:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, null));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.UnexpectedCosts:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1)}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.InjectedFunds:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1)}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         
         case Mail.MailType.TVMoney:
            // Shows four currency values, _value1 to _value4, in order.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1), Utils.GetFormattedCurrency(_mail._value2), Utils.GetFormattedCurrency(_mail._value3), Utils.GetFormattedCurrency(_mail._value4)}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.TVMoneyAwarded:
            // _value2 is cast to int and turned into a position string.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value1), Club.GetPositionString((int)_mail._value2)}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.Fixtures:
            Club myClub2 = GameController.Instance.GetMyClub();
            // Unlike CupDraw, the fixture id is in _value1. Both the user's club and the fixture
            // are needed, or the fallback body is shown.
            Fixture fx = FixtureManager.GetFixture(_mail._value1);
            if(myClub2 != null && fx != null)
            {
               // Compares the home team object with the user's club itself rather than by ClubID,
               // then names the other team together with the home or away word.
               if(fx._homeTeam == myClub2)
               {
                  _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{ScriptLocalization.at_home, fx._awayTeam.ClubName}));
               }
               else
               {
                  _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{ScriptLocalization.away, fx._homeTeam.ClubName}));
               }
               _activeBody = _standardBody;
               // OnBack destroys this mail; OnAccept opens the fixtures screen and keeps it.
               SetButtons(ScriptLocalization.Delete, ScriptLocalization.EH_Fixtures);
            }
         break;
         case Mail.MailType.Friendlies:
            // Three fixture ids are held in _value1 to _value3, and all three must resolve or the
            // fallback applies. The nine arguments run date, home team, away team for each fixture
            // in turn.
            Fixture fix1 = FixtureManager.GetFixture(_mail._value1);
            Fixture fix2 = FixtureManager.GetFixture(_mail._value2);
            Fixture fix3 = FixtureManager.GetFixture(_mail._value3);
            if(fix1 != null && fix2 != null && fix3 != null)
            {
               _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{fix1.GameDate, fix1._homeTeam.ClubName, fix1._awayTeam.ClubName,
                  fix2.GameDate, fix2._homeTeam.ClubName, fix2._awayTeam.ClubName,
                  fix3.GameDate, fix3._homeTeam.ClubName, fix3._awayTeam.ClubName}));
               _activeBody = _standardBody;
               SetButtons();
            }
            break;


         //------------------------
         case Mail.MailType.PlayeDoesntWantDeal:
            // Staff is checked before player, so a mail holding both shows the staff member; with
            // neither, the plain body is used. The buttons are set once after the branches.
            if(_mail.GetStaff() != null)
            {
               _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetStaff());
               _activeBody = _staffPreviewBody;
            }
            else if(_mail.GetPlayer() != null)
            {
               _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
               _activeBody = _playerPreviewBody;
            }
            else
            {
               _standardBody.ShowMail(Mail.GetBody(mail._mailType, null));
               _activeBody = _standardBody;
            }
            SetButtons();
         break;

         //-------------------------
         case Mail.MailType.TransferAgreePayement:
            // The amount shown is 20 percent of _value5, truncated to int: _value5 of 2,000,000
            // shows 400,000. OnAccept charges this same share as the agent payment.
            int transferPayement = (int)(_mail._value5 * 0.2f);
            // Player first, then staff. With neither, no body is set and the fallback body takes
            // over with no buttons.
            if(_mail.GetPlayer() != null)
            {
               _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetClub().ClubName, Utils.GetFormattedCurrency(transferPayement)}), _mail.GetPlayer());
               _activeBody = _playerPreviewBody;
               SetButtons(ScriptLocalization.Decline, ScriptLocalization.AGREE);
            }
            else if(_mail.GetStaff() != null)
            {
               _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetClub().ClubName, Utils.GetFormattedCurrency(transferPayement)}), _mail.GetStaff());
               _activeBody = _staffPreviewBody;
               SetButtons(ScriptLocalization.Decline, ScriptLocalization.AGREE);
            }
         break;

         
         case Mail.MailType.AdvertisingEmailGreat:
         case Mail.MailType.AdvertisingEmailGood:
         case Mail.MailType.AdvertisingEmailBad:
            // The three advertising result mails share one plain body with no arguments.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, null));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.AdvertisingOffer:
            // The amount shown is _value2 times the weeks until the end of the season: 5,000 with
            // 20 weeks left shows 100,000. _value1 is cast to int as the sponsor to show.
            _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetStaff().Name, Utils.GetFormattedCurrency(_mail._value2 * DateManager.GetWeeksUntilEndOfSeason())}), (int)_mail._value1);
            _activeBody = _sponsorPreviewBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.Accept);
         break;

         case Mail.MailType.AdvertisingOfferIncrease:
            // The increased offer uses the same weekly scaling, without the sender's name.
            _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value2 * DateManager.GetWeeksUntilEndOfSeason())}), (int)_mail._value1);
            _activeBody = _sponsorPreviewBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.Accept);
         break;

         case Mail.MailType.AdvertisingSpaceAvailable:
            // Shows _value1 as plain text. OnBack deletes the mail, and OnAccept tries the
            // advertising purchase.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail._value1.ToString()}));
            _activeBody = _standardBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.Accept);
         break;

         case Mail.MailType.ScoreboardOrDigitalPartner:
            // _value1 is cast to a premium advertising type and shown as its name.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{SponsorshipManager.GetPremiumAdTypeString((PremiumAdvertisingType)_mail._value1)}));
            _activeBody = _standardBody;
            SetButtons();
         break;
         case Mail.MailType.StadiumNamingRights:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, null));
            _activeBody = _standardBody;
            SetButtons();
         break;

         case Mail.MailType.PremiumAdvertisingOffer:
            // Premium offers scale _value2 by the weeks left and name the premium type held in
            // _value3.
            _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value2 * DateManager.GetWeeksUntilEndOfSeason()), SponsorshipManager.GetPremiumAdTypeString((PremiumAdvertisingType)_mail._value3)}), (int)_mail._value1);
            _activeBody = _sponsorPreviewBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.Accept);
         break;
         case Mail.MailType.AdvertisingOfferNotInterested:
            _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), (int)_mail._value1);
            _activeBody = _sponsorPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.NamingRightsOffer:
            // Builds a count string from _value3: a _value3 of 3 gives 2/3.
            string currentRight = ((_mail._value3 - 1)).ToString() + "/" + (_mail._value3).ToString();
            // Shows _value2 as currency, the count string and the sponsor named by _value1.
            _sponsorPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency((int)_mail._value2), currentRight, SponsorshipManager.GetSponsorName((int)_mail._value1)}), (int)_mail._value1);
            _activeBody = _sponsorPreviewBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.Accept);
         break;

         case Mail.MailType.AgentJobOffer:
            // Accepting starts an interview, and OnBack queues a rejection newspaper item.
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, null));
            _activeBody = _standardBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.FindOutMore);
         break;

         case Mail.MailType.EndOfYearFinance:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, null));
            _activeBody = _standardBody;
            // One button. OnAccept opens the profit and loss panel and keeps the mail.
            SetButtons(ScriptLocalization.Club_Finances);
         break;
         case Mail.MailType.PlayerWantsToEndCareerWithClub:
            // The offered wage is computed here for display and again, with the same steps, in
            // OnAccept where it is applied. Both copies have to stay identical for the wage paid
            // to match the wage shown.
            int contractLength = 5;
            int minWageMail = 0;
            int idealWageMail = 0;
            _mail.GetPlayer().GetNewMinimumAndAgentDemands(_mail.GetPlayer().GetClub(), out minWageMail, out idealWageMail);

            // The ideal wage returned by GetNewMinimumAndAgentDemands is replaced by 125 percent
            // of the current wage, and the minimum is raised by 10 percent.
            idealWageMail = (int)(_mail.GetPlayer().Wage * 1.25f);
            minWageMail = (int)(minWageMail * 1.1f);

            // The larger of the two is rounded by RoundToSignificantFigure: a wage of 10,000 gives
            // 12,500 and a minimum of 9,000 gives 9,900, so 12,500 is rounded and shown.
            int mailWage = (int)Utils.RoundToSignificantFigure(Mathf.Max(idealWageMail, minWageMail));

            // The fixed length of 5 is passed as text along with the player's name, age and the
            // wage.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName, _mail.GetPlayer().GetAge().ToString(), contractLength.ToString(), Utils.GetFormattedCurrency(mailWage)}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons(ScriptLocalization.ButtonOkay, ScriptLocalization.Accept);
         break;

         case Mail.MailType.AgentJobFind:
            _standardBody.ShowMail(Mail.GetBody(mail._mailType, null));
            _activeBody = _standardBody;
            SetButtons(ScriptLocalization.View_Jobs);
         break;
  //-------------------------------------------
         case Mail.MailType.PlayerReactionPositive:
            // Player reactions use the preview body with no arguments.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.PlayerReactionNegative:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, null), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.InjuredLoanBackToAIClub:
            // Injured loan returns name the player, and for the user's club the other club as
            // well.
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;
         case Mail.MailType.InjuredLoanBackToOurClub:
            _playerPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{_mail.GetPlayer().PlayerName, _mail.GetClub().ClubName}), _mail.GetPlayer());
            _activeBody = _playerPreviewBody;
            SetButtons();
         break;

         case Mail.MailType.StaffWantsBetterDeal:
            // Shows _value3 as currency and _value4 as text. Accepting sets the staff wage to
            // _value3 and extends the contract by _value4.
            _staffPreviewBody.ShowMail(Mail.GetBody(mail._mailType, new string[]{Utils.GetFormattedCurrency(_mail._value3), _mail._value4.ToString()}), _mail.GetStaff());
            _activeBody = _staffPreviewBody;
            SetButtons(ScriptLocalization.Decline, ScriptLocalization.AGREE);
         break;

      }
      // Catches types with no case, and cases whose branches set no body, such as a CupDraw whose
      // fixture was not found. The plain body gets no arguments and both buttons are hidden.
      if(_activeBody == null)
      {
         _standardBody.ShowMail(Mail.GetBody(mail._mailType, null));
         _activeBody = _standardBody;
         SetButtons();
      }
   }

   /// <summary>
   /// Handles the back, reject or decline reply for _mail, which needs an earlier non-null SetMail.
   /// Most cases update game state, queue follow-up mail, destroy the mail and return to the last
   /// panel; after the switch the mailbox panel is brought in.
   /// </summary>
   public void OnBack()
   {
     // Only non-negative states are cleared, so a mail set to -1 by ScoutPlayerRecommend keeps
     // that value.
     if(_mail._requiresAction >= 0)
     {
        _mail._requiresAction = -2;
     }

      // Types without a case here go straight to the mailbox step at the end.
      switch (_mail._mailType)
      {
         case Mail.MailType.ManagerSigningReq1stString:
         case Mail.MailType.ManagerSigningReqReserve:
         case Mail.MailType.ManagerSigningReq1stStringUpgrade:
         case Mail.MailType.ManagerSigningReqReserveUpgrade:
         case Mail.MailType.U23ManagerSigningReq:
         case Mail.MailType.U23ManagerSigningReqSS:

            // Declining a signing request destroys the mail and takes the player off the transfer
            // shortlist.
            MailManager.DestroyMail(_mail);
            TransferMarket.RemoveShortlistedPlayer(_mail.GetPlayer());

            GoToLastPanel();
         break;

         case Mail.MailType.ManagerNoPlayerDealRequest_EmailB:
         case Mail.MailType.ManagerNoNewStaffDealRequest_EmailB:
            // These refusal mails are deleted without any other effect.
            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

         case Mail.MailType.ScoutYouthPlayerRecommend2:
         case Mail.MailType.ScoutPlayerRecommend:
         case Mail.MailType.ManagerStaffRecommend:
            // Recommendations stay in the inbox; backing out only leaves the panel.
            GoToLastPanel();
         break;

      //-------------------------------------------
         case Mail.MailType.ManagerRequestUnhappy1:
         // Every type from here down to ContractOfferInterested falls through to one block. It
         // clears any pending bid for the mail's player or staff member, destroys the mail and
         // goes back, so backing out of any of these types removes the mail.
         case Mail.MailType.ManagerRequestUnhappy2:
         case Mail.MailType.ManagerDisapointedNoSigning:
         case Mail.MailType.ManagerUnhappyNoSigning:
         case Mail.MailType.ManagerHappyPlayerSigned:
         case Mail.MailType.ManagersSquadReport:
         case Mail.MailType.ManagerPlayerTerminateRequest:
         case Mail.MailType.ManagerPlayerLoanRequest:        
         case Mail.MailType.ManagerNoNewStaffDealRequest:
         case Mail.MailType.ManagerSquadBelow:
         case Mail.MailType.ManagerStaffMemberNoGood:
         case Mail.MailType.ManagerTargetsToHard:
         case Mail.MailType.ManagerBudgetToLowToTarget:
         case Mail.MailType.ManagerTrainingGroundPoor:
         case Mail.MailType.ManagerYouthFacToPoor:
         case Mail.MailType.PlayerBehaviour1:
         case Mail.MailType.PlayerBehaviour2:
         case Mail.MailType.PlayerBehaviour3:
         case Mail.MailType.PlayerBehaviour4:
         case Mail.MailType.PlayerBehaviour5:
         case Mail.MailType.PlayerBehaviour6:
         case Mail.MailType.PlayerBehaviour7:
         case Mail.MailType.ManagerWageBudgetRequest:
         case Mail.MailType.ManagerTransferBudgetRequest:
         case Mail.MailType.ManagerThanksYouBudgetRequest:
         case Mail.MailType.ManagerUnhappyBudgetReqDenied:
         case Mail.MailType.ManagerRequestsBonus:
         case Mail.MailType.ManagerThanksBonus:
         case Mail.MailType.ManagerNotHappyNoBonus:
         case Mail.MailType.ForcePlayingStyleManager1:
         case Mail.MailType.ForcePlayingStyleManager2:
         case Mail.MailType.ForcePlayingStyleStaff1:
         case Mail.MailType.ForcePlayingStyleStaff2:
          
           
         case Mail.MailType.MediaReportsManagerInDemand:

         case Mail.MailType.WeeklyFinance:
         case Mail.MailType.OverBudget1:
         case Mail.MailType.OverBudget2:
         case Mail.MailType.OverBudget3:

         case Mail.MailType.JobResponseSuccess:
         case Mail.MailType.JobResponseFailure:
         case Mail.MailType.YouJobOffer:
         case Mail.MailType.YouJobOfferGranted:

         case Mail.MailType.BoardWelcome:
         case Mail.MailType.BoardSetPhilosophy:
         case Mail.MailType.BoardPhilosopyResponse1:
         case Mail.MailType.BoardPhilosopyResponse2:
         case Mail.MailType.BoardFinanceWelcome:
         case Mail.MailType.SponsorshipIntroduction:

         case Mail.MailType.SupportersHappyPhilosophy:
         case Mail.MailType.SupportersHappyPhilosophyDifferent:
         case Mail.MailType.SupportersNotHappyPhilosophy:

         case Mail.MailType.ManagerIntroduction:
         case Mail.MailType.ScoutIntroduction:
         case Mail.MailType.ComManagerIntroduction:


         case Mail.MailType.BoardProgressConcernsDec:
         case Mail.MailType.BoardProgressConcernsJan:
         case Mail.MailType.BoardProgressSatisfiedDec:
         case Mail.MailType.BoardProgressSatisfiedJan:
         case Mail.MailType.BoardProgressPleasedDec:
         case Mail.MailType.BoardProgressPleasedJan:
         //---------

         case Mail.MailType.BoardConfInManager1:
         case Mail.MailType.BoardConfInManager2:
         case Mail.MailType.BoardSacksManager:
         case Mail.MailType.YouSackManagerBoardHappy:
         case Mail.MailType.BoardWantsToSackYou:
         case Mail.MailType.ExBoardMemberAdvice:
         case Mail.MailType.YouSackManagerBoardNotHappy:
         case Mail.MailType.BoardSacksYou:
         case Mail.MailType.BoardNoNewDealYou:
         case Mail.MailType.BoardNewDealYou:
         case Mail.MailType.FansWantManagerSacked:
         case Mail.MailType.FansWantYouSack:

         case Mail.MailType.UpgradeSeatingConfirmed:
         case Mail.MailType.UpgradeSeatingCompleted:
         case Mail.MailType.UpgradeStadiumConfirmed:
         case Mail.MailType.UpgradeStadiumCompleted:
         case Mail.MailType.UpgradeFacilitiesConfirmed:
         case Mail.MailType.UpgradeFacilitiesCompleted:
         case Mail.MailType.UpgradeTrainingGConfirmed:
         case Mail.MailType.UpgradeTrainingGCompleted:
         case Mail.MailType.UpgradeAcademyConfirmed:
         case Mail.MailType.UpgradeAcademyCompleted:
         case Mail.MailType.UpgradeTimescales:
         case Mail.MailType.FansNotHappyNoTickets:
         case Mail.MailType.FansNotHappyWithAmbition:
         case Mail.MailType.FansNotHappyStadium:
         case Mail.MailType.FansNotHappyFacilities:
         case Mail.MailType.FansDelightedTicketPrices:
         case Mail.MailType.FansHappyTicketPrices:
         case Mail.MailType.FansSatisfiedTicketPrices:
         case Mail.MailType.FansNotHappyTicketPrices:
         case Mail.MailType.FansDisgustedTicketPrices:
         case Mail.MailType.AgentPlayerOfferBung:
         case Mail.MailType.AgentPlayerBoardSuprised:
         case Mail.MailType.AgentOffersIllegalPlayer:
         case Mail.MailType.BoardInternalInvestigation:
         case Mail.MailType.BoardDemandsResignation:
         case Mail.MailType.BoardDismissesYou:
         case Mail.MailType.BoardAcceptsResignation:
         case Mail.MailType.BoardSupportsYou:
         case Mail.MailType.InvestigationOutcomeNothing:
         case Mail.MailType.InvestigationOutcomeGuilty:
         case Mail.MailType.TerminateContractBoardRefusal1:
         case Mail.MailType.TerminateContractBoardRefusal2:
         case Mail.MailType.TerminateContractAgreed:
         case Mail.MailType.TransferListRemoval:
         case Mail.MailType.TransferListAccepted:
         case Mail.MailType.TransferListBlocked:
         case Mail.MailType.TransferOfferWithdrawn:
         case Mail.MailType.TransferOfferAccepted:
         case Mail.MailType.TransferCancelled:

         case Mail.MailType.PlayerTransferRequest:
         case Mail.MailType.ManagerEnquiryPlayer:

         case Mail.MailType.LoanPlayerAgreed:
         case Mail.MailType.LoanEnquiryPlayerRefused:
         case Mail.MailType.LoanEnquiryPlayerBlocked:

         case Mail.MailType.PlayerNoNewDeal:

         case Mail.MailType.LoanOfferPlayerReject:
         case Mail.MailType.LoanOfferPlayerAccepted:
         case Mail.MailType.LoanPlayerClubRecall:
         case Mail.MailType.LoanPlayerUsRecall:
         case Mail.MailType.PlayerUnhappyListed:
         case Mail.MailType.LoanOfferClubAccept:
         case Mail.MailType.StaffVacancyNotFilled1:
         case Mail.MailType.StaffVacancyNotFilled2:
         //----
         case Mail.MailType.YourTransferOfferRejected1:
         case Mail.MailType.YourTransferOfferRejected2:
         case Mail.MailType.YourTransferOfferRejected3:
         case Mail.MailType.YourTransferOfferAccepted:
         case Mail.MailType.YourTransferFailed:
         case Mail.MailType.YourTransferCompleted:

         //-------
         case Mail.MailType.StaffOfferNo:
         case Mail.MailType.StaffOfferAccepted:
         case Mail.MailType.StaffTransferComplete:
         case Mail.MailType.StaffTransferBlocked:
         case Mail.MailType.StaffTransferFailed:

         //-------
         case Mail.MailType.PlayerUnhappyNoDeal:
         case Mail.MailType.PlayerWantsImprovedDeal:
         case Mail.MailType.ContractRenewalNo:
         case Mail.MailType.ContractRenewalAccepted:
         case Mail.MailType.ContractRenewalRejected:
         case Mail.MailType.ContractRenewalNotInterested:
         case Mail.MailType.NewContractOfferRejected:
         case Mail.MailType.NewContractOfferConfirmed:

         case Mail.MailType.ContractOfferInterested:  
            // _playerID is tested first, and a staff bid is cleared only when _playerID is -1 and
            // _staffID is not. Each id is resolved through DataManager instead of GetPlayer or
            // GetStaff.
            if(_mail._playerID != -1)
            {
               TransferMarket.ClearPlayerBid(DataManager.Instance.Players.Find( p=> p._pID == _mail._playerID));
            }
            else if(_mail._staffID != -1)
            {
               StaffTransferMarket.ClearPlayerBid(DataManager.Instance.Staff.Find(s=>s.StaffID == _mail._staffID));
            }
            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

         //---------------------------------------
         case Mail.MailType.TransferOfferReceived1:
           
            // The first offer is turned down here. The user's club is used without a null check,
            // so it must exist.
            Club myClub = GameController.Instance.GetMyClub();

            bool needsToLeave = false;

            // The player can push to leave only when the bidding club is rated more than 8 above
            // the user's club, for example 75 against 66.
            if(_mail.GetClub().GetClubRating() > myClub.GetClubRating() + 8)
            {
               // Range(0, 1000) gives 0 to 999. Morale under 50 always qualifies; otherwise a
               // first-team player qualifies on rolls up to 400, about 40 percent, and a reserve
               // on rolls up to 700, about 70 percent. Other squad statuses qualify only through
               // low morale.
               int rand1 = UnityEngine.Random.Range(0, 1000);

               if(_mail.GetPlayer().Morale < 50 ||
                  (_mail.GetPlayer()._squadStatus == SquadStatus.FirstString && rand1 <= 400) ||
                    (_mail.GetPlayer()._squadStatus == SquadStatus.Reserves && rand1 <= (1000 - 300)))
               {
                  needsToLeave = true;
               }
            }

            // When _value3 is 0 or the window is closed, the bidding ends at this round; otherwise
            // it continues with a TransferOfferReceived2 mail.
            if(_mail._value3 == 0 || !GameController.IsTransferWindowOpen())
            {

               // A player who wanted the move has morale cut to 20: morale 65 is adjusted by -45,
               // and 20 or below is left alone.
               if(needsToLeave)
               {
                  float currentMorale = _mail.GetPlayer().Morale;

                  if(currentMorale > 20)
                  {
                     _mail.GetPlayer().AdjustMorale(-(currentMorale - 20));
                  }
               }

               // Range(0, 100) gives 0 to 99, so rolls of 51 to 99, 49 chances in 100, queue a
               // withdrawal mail.
               int randW = UnityEngine.Random.Range(0, 100);
               if(randW > 50)
               {
                  MailManager.AddMail(Mail.MailType.TransferOfferWithdrawn, Mail.GetManagerAtClubAddressLine(_mail.GetClub()), 7, 1, -1,  _mail.GetPlayer(), null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3, 0, 0);
               }


               // If the bidding club is rated more than 10 above the player's rounded overall
               // rating, a mail from the agent also asks for a new deal at the disgruntled wage,
               // with a random term from age and remaining months.
               if(_mail.GetClub().GetClubRating() > _mail.GetPlayer().GetRoundedOverallRating() + 10)
               {
                  int demmandWage = _mail.GetPlayer().GetDisgruntledWageDemand(_mail.GetClub());
                  MailManager.AddMail(Mail.MailType.PlayerInDemandWantsNewDeal, string.Format("{0}", Utils.GetAgentName((PlayStyle)(int)_mail.GetPlayer().PreferredPlaystyle, false)), 14, 1, -2,  _mail.GetPlayer(), null, null, demmandWage, null, StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetPlayer().GetAge(), _mail.GetPlayer().GetRemainingContractMonths()), 0, 0, 0);
               }
            }
            else
            {
               // While the window is open, the player's wish to leave is shown as a ticker message
               // before the next round.
               if(needsToLeave)
               {
                  PanelManager.Instance.ShowTickerTapeMessage(_mail.GetPlayer(), TickerTapeEntry.TickerTapePanelType.PlayerUrgesClubToAcceptOffer, null, ScriptLocalization.ButtonOkay, 0, _mail.GetClub().ClubID, -1, -1, false);
               }

                // The next round copies the fee, _value2 and _value3 and carries needsToLeave as 1
                // or 0 in the fourth value slot, which the second-round handler reads back as
                // _value4.
                MailManager.AddMail(Mail.MailType.TransferOfferReceived2, Mail.GetManagerAtClubAddressLine(_mail.GetClub()), 14, 1, 0,  _mail.GetPlayer(), null, _mail.GetClub(),_mail._value1, null, _mail._value2, _mail._value3, needsToLeave ? 1 : 0, 0);
            }

            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

         case Mail.MailType.TransferOfferReceived2:
            // This is the flag stored by the first rejection: a player who wanted to leave drops
            // to morale 20 now.
            if(_mail._value4 == 1)
            {
               float currentMorale2 = _mail.GetPlayer().Morale;

               if(currentMorale2 > 20)
               {
                  _mail.GetPlayer().AdjustMorale(-(currentMorale2 - 20));
               }
            }

            // When _value3 is 1 or the window is closed, the outcome is settled now; otherwise a
            // third round is queued. With the window closed the board step below is skipped, so
            // only the withdrawal roll and the wage demand can follow.
            if(_mail._value3 == 1 || !GameController.IsTransferWindowOpen())
            {

               // The board can sell regardless, queuing TransferCompletedBoard.
               // AreBoardSellingPlayer receives the fee, _value2 and a random contract term.
               if(GameController.IsTransferWindowOpen() && TransferMarket.AreBoardSellingPlayer(_mail.GetClub(), _mail.GetPlayer(), _mail._value1, _mail._value2, StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetPlayer().GetAge(), _mail.GetPlayer().GetRemainingContractMonths())))
               {
                  MailManager.AddMail(Mail.MailType.TransferCompletedBoard, string.Format("{0}", ScriptLocalization.The_Board), 14, 0, -1,  _mail.GetPlayer(), null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3, 0, 0);
               }
               else
               {
                  // Same 49 in 100 withdrawal chance as the first round.
                  int randW = UnityEngine.Random.Range(0, 100);
                  if(randW > 50)
                  {
                     MailManager.AddMail(Mail.MailType.TransferOfferWithdrawn, Mail.GetManagerAtClubAddressLine(_mail.GetClub()), 14, 1, -2,  _mail.GetPlayer(), null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3, 0, 0);
                  }

                  if(_mail.GetClub().GetClubRating() > _mail.GetPlayer().GetRoundedOverallRating() + 10)
                  {
                     int demmandWage = _mail.GetPlayer().GetDisgruntledWageDemand(_mail.GetClub());
                     MailManager.AddMail(Mail.MailType.PlayerInDemandWantsNewDeal, string.Format("{0}", Utils.GetAgentName((PlayStyle)(int)_mail.GetPlayer().PreferredPlaystyle, false)), 14, 0, -2,  _mail.GetPlayer(), null, null, demmandWage, null, StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetPlayer().GetAge(), _mail.GetPlayer().GetRemainingContractMonths()), 0, 0, 0);
                  }
               }
            }
            else
            {
               // The third round carries _value4 forward unchanged.
               MailManager.AddMail(Mail.MailType.TransferOfferReceived3, Mail.GetManagerAtClubAddressLine(_mail.GetClub()), 14, 1, 0,  _mail.GetPlayer(), null, _mail.GetClub(),_mail._value1, null, _mail._value2, _mail._value3, _mail._value4, 0);
            }

            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

         case Mail.MailType.TransferOfferReceived3:
            // In the final round the board decides while the window is open; otherwise the same
            // withdrawal roll and wage demand steps as the earlier rounds follow.
            if(GameController.IsTransferWindowOpen() && TransferMarket.AreBoardSellingPlayer(_mail.GetClub(), _mail.GetPlayer(), _mail._value1, _mail._value2, StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetPlayer().GetAge(), _mail.GetPlayer().GetRemainingContractMonths())))
            {
               MailManager.AddMail(Mail.MailType.TransferCompletedBoard, (string)ScriptLocalization.The_Board, 14, 0, -1,  _mail.GetPlayer(), null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3, 0, 0);
            }
            else
            {
               int randW = UnityEngine.Random.Range(0, 100);
               if(randW > 50)
               {
                  MailManager.AddMail(Mail.MailType.TransferOfferWithdrawn, Mail.GetManagerAtClubAddressLine(_mail.GetClub()), 14, 1, -2,  _mail.GetPlayer(), null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3, 0, 0);
               }

               if(_mail.GetClub().GetClubRating() > _mail.GetPlayer().GetRoundedOverallRating() + 10)
               {
                  int demmandWage = _mail.GetPlayer().GetDisgruntledWageDemand(_mail.GetClub());
                  MailManager.AddMail(Mail.MailType.PlayerInDemandWantsNewDeal, string.Format("{0}", Utils.GetAgentName((PlayStyle)(int)_mail.GetPlayer().PreferredPlaystyle, false)), 14, 0, -2,  _mail.GetPlayer(), null, null, demmandWage, null, StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetPlayer().GetAge(), _mail.GetPlayer().GetRemainingContractMonths()), 0, 0, 0);
               }
            }

            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

         // These types only leave the panel on back, and the mail stays in the inbox.
         case Mail.MailType.ManagerNewPlayerDealRequest:
         case Mail.MailType.ManagerNewStaffDealRequest:
         case Mail.MailType.YourTransferBlocked:
         case Mail.MailType.PlayerWantsDeal:
         case Mail.MailType.ContractRenewalTooLow:
         case Mail.MailType.BoardBlocksContractBudget:
         case Mail.MailType.TransferCompletedBoard:
         case Mail.MailType.ManagerDontSellPlayer:
         case Mail.MailType.ManagerDontSellPlayerRes:
         case Mail.MailType.ManagerUnhappyWithSale:
         case Mail.MailType.ManagerUnhappyWithSaleRes:
         case Mail.MailType.EndOfYearFinance:
            GoToLastPanel();
         break;

         //-------------------------------------
         case Mail.MailType.ContractOfferInviteBetterOffer:
            // Pulling out destroys the mail and clears the pending bid for the player, or for the
            // staff member when _playerID is -1.
            MailManager.DestroyMail(_mail);

            if(_mail._playerID != -1)
            {
               TransferMarket.ClearPlayerBid(DataManager.Instance.Players.Find(p=>p._pID == _mail._playerID));
            }
            else if(_mail._staffID != -1)
            {
               StaffTransferMarket.ClearPlayerBid( DataManager.Instance.Staff.Find(s=>s.StaffID == _mail._staffID));
            }

            GoToLastPanel();
         break;

         case Mail.MailType.ContractRenewalProposeOffer: // Instead of accepting the offer and resigning, they reject it
            
            // Rejecting a renewal proposed by the other side queues a ContractRenewalRejected mail
            // from the person's agent. Nothing is queued when the id no longer resolves, but the
            // mail is destroyed either way.
            if(_mail._playerID != -1)
            {
               Player thePlayerLost = DataManager.Instance.Players.Find(p=>p._pID == _mail._playerID);

               if(thePlayerLost != null)
               {
                  string playerAgentType = string.Format("{0}", Utils.GetAgentName((PlayStyle)(int)thePlayerLost.PreferredPlaystyle, false));
                  MailManager.AddMail(Mail.MailType.ContractRenewalRejected, playerAgentType, 14, 1, -2,  thePlayerLost, null, null, 0, null, 0, 0, 0, 0);
               }
            }
            else
            {
               Staff staffLost = DataManager.Instance.Staff.Find(s=>s.StaffID == _mail._staffID);

               if(staffLost != null)
               {
                  string playerAgentType = string.Format("{0}", Utils.GetAgentName((PlayStyle)(int)staffLost.PreferredPlaystyle, false));
                  MailManager.AddMail(Mail.MailType.ContractRenewalRejected, playerAgentType, 14, 1, -2,  null, staffLost, null, 0, null, 0, 0, 0, 0);
               }
            }
            
            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;
         

         case Mail.MailType.StaffApproachRequest:
            // Refusing permission leads on only when the requesting club's rating exceeds the
            // staff member's attractiveness with morale by more than 6: rating 70 against 60 leads
            // on, 66 against 60 does not. The follow-up mail keeps _value1 and _value2.
            if(_mail.GetClub().GetClubRating() > _mail.GetStaff().GetAtrractivenessWithMorale() + 6)
            {
               string staffAgent = string.Format("{0}", _mail.GetStaff().Name);
               MailManager.AddMail(Mail.MailType.StaffApproachStaffRequest, staffAgent, 14, 1, 0,  null, _mail.GetStaff(), _mail.GetClub(), _mail._value1, null, _mail._value2, 0, 0, 0);
            }
            
            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;
         case Mail.MailType.StaffApproachStaffRequest:
         
            // Refused a second time, a staff member with morale under 30 resigns: the two mails
            // queued here announce it, and the other club hires the staff member with _value2,
            // _value1 and a random term.
            if(_mail.GetStaff().Morale < 30)
            {
               string boardTitle = string.Format("{0}", ScriptLocalization.The_Board);
               MailManager.AddMail(Mail.MailType.StaffApproachStaffResigns, boardTitle, 7, 1, -1,  null, _mail.GetStaff(), null, 0, null, 0, 0, 0, 0);
               MailManager.AddMail(Mail.MailType.StaffResignsJoinsClub, boardTitle, 7, 2, -1,  null, _mail.GetStaff(), _mail.GetClub(), _mail._value1, null, _mail._value2, 0, 0, 0);
               _mail.GetClub()._staffController.Hire(_mail.GetStaff(),  _mail._value2, _mail._value1, StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetStaff().GetAge(), _mail.GetStaff().GetRemainingContractMonths()));
            }
            else
            {
               // Random.Range with int bounds returns 2 to 6, so the multiplier becomes 1.2 to
               // 1.6. A wage of 10,000 with a roll of 4 gives 14,000 before
               // RoundToSignificantFigure; the counter-offer carries that wage and a term of 1.
               float newMul = UnityEngine.Random.Range(2,7);
               newMul /= 10;
               newMul++;

               float newWage = Utils.RoundToSignificantFigure(_mail.GetStaff().Wage * newMul);
               int newTime = 1;

               MailManager.AddMail(Mail.MailType.StaffWantsBetterDeal, _mail.GetStaff().Name, 7, 1, 0,  null, _mail.GetStaff(), _mail.GetClub(), _mail._value1, null, _mail._value2, (int)newWage, (int)newTime, 0);
            }
 
            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

         case Mail.MailType.StaffWantsBetterDeal:
            // Both the requesting club and the staff member's current club are needed; otherwise
            // the mail is only destroyed.
            if(_mail.GetClub() != null && _mail.GetStaff().GetClub() != null)
            {
               // Morale under 50, with the requesting club rated no more than 5 below the staff
               // member's club, means the staff member resigns and joins, as in the second refusal
               // above.
               if(_mail.GetStaff().Morale < 50 && _mail.GetClub().GetClubRating() >= _mail.GetStaff().GetClub().GetClubRating() - 5)
               {
                  string boardTitle = string.Format("{0}", ScriptLocalization.The_Board);

                  MailManager.AddMail(Mail.MailType.StaffApproachStaffResigns, boardTitle, 7, 1, -1,  null, _mail.GetStaff(), null, 0, null, 0, 0, 0, 0);
                  MailManager.AddMail(Mail.MailType.StaffResignsJoinsClub, boardTitle, 7, 2, -1,  null, _mail.GetStaff(), _mail.GetClub(), _mail._value1, null, _mail._value2, 0, 0, 0);
                  _mail.GetClub()._staffController.Hire(_mail.GetStaff(),  _mail._value2, _mail._value1, StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetStaff().GetAge(), _mail.GetStaff().GetRemainingContractMonths()));
               }
               else if(_mail.GetStaff().Morale > 50 || _mail.GetClub().GetClubRating() < _mail.GetStaff().GetClub().GetClubRating() - 5)
               {
                  // Otherwise, with morale over 50 or the requesting club more than 5 below, the
                  // staff member announces leaving, loses morale and is marked as not renewing.
                  // Morale of exactly 50 with the rating condition met matches neither branch.
                  string staffAgent = string.Format("{0}", _mail.GetStaff().Name);
                  MailManager.AddMail(Mail.MailType.StaffApproachStaffWillLeave, staffAgent, 14, 1, -2,  null, _mail.GetStaff(), _mail.GetClub(), _mail._value1, null, _mail._value2, 0, 0, 0);
                  MoraleManager.UpdateStaffMoraleAfterRefusedTransferOrContract(_mail.GetStaff());
                  _mail.GetStaff().SetWontRenewContract();
               }
            }
            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

         //--------------------------------------
         case Mail.MailType.PlayerInDemandWantsNewDeal:

            // A player with morale under 50 who has played less than half of the user's club's
            // games is marked as not renewing and shows a transfer request ticker with Decline and
            // Accept.
            if(_mail.GetPlayer().Morale < 50)
            {
               int matchesPlayed = GameController.Instance.GetMyClub().GetGamesPlayed();

               // Share of club games played: 4 of 10 gives 0.4 and triggers the request. With 0
               // club games the float division gives infinity or NaN, neither of which is below
               // 0.5, so nothing happens.
               if(_mail.GetPlayer().GetSeasonStats()._matchesPlayed / (float)matchesPlayed < 0.5f)
               {
                  _mail.GetPlayer().SetWontRenewContract();
                  PanelManager.Instance.ShowTickerTapeMessage(_mail.GetPlayer(), TickerTapeEntry.TickerTapePanelType.PlayerTransferRequest, ScriptLocalization.Decline, ScriptLocalization.Accept, 1, -1, -1, -1, false);
               }
            }

            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

         // Declined loans and sponsor renewals are deleted without any other effect.
         case Mail.MailType.LoanEnquiryPlayer: 
         case Mail.MailType.LoanOfferClub: 

         case Mail.MailType.SponsorRenewal:
            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

         case Mail.MailType.SponsorOfferGood:
         case Mail.MailType.SponsorOfferNotGood:
            // Proposing a new amount opens the sponsorship popup and hands it the mail instead of
            // destroying it.
            if(sponsorshipPopUp != null)
            {
               sponsorshipPopUp.SetSponsorshipType((SponsorshipType)_mail._value1, _mail._value2, _mail._value3, _mail._value4, _mail, _mailBoxPanel, (int)_mail._value5 - 1);
               sponsorshipPopUp.BringIn();
            }
         // Returns instead of breaking, so the mailbox is not brought in over the popup.
         return;

         case Mail.MailType.SponsorOfferYesOrNo:
            // A new random sponsor is picked using _value2 and a new offer is created for the same
            // type. At _value5 of 1 or less the third argument is 0 and the flag true; above that
            // it is _value5 minus one and the flag false, so 3 becomes 2.
            if(_mail._value5 <= 1)
            {
               int randomSponsor = SponsorshipManager.GetNextRandomSponsor(_mail.GetClub(), (int)_mail._value2 );
               _mail.GetClub()._financeController.CreateSponsorOffer((SponsorshipType)_mail._value1, randomSponsor, 0, true);
            }
            else
            {
               int randomSponsor = SponsorshipManager.GetNextRandomSponsor(_mail.GetClub(), (int)_mail._value2 );
               _mail.GetClub()._financeController.CreateSponsorOffer((SponsorshipType)_mail._value1, randomSponsor, (int)_mail._value5 - 1, false);
            }
            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

         case Mail.MailType.StaffJobApply:
         case Mail.MailType.StaffJobApply2:
         case Mail.MailType.WageBudgetIncreaseRequest:
         case Mail.MailType.AllBudgetsIncreaseRequest:
         case Mail.MailType.ManagerKeyPlayerDealRequest:
            GoToLastPanel();
         break;

         case Mail.MailType.Fixtures:
            // Fixture notices are deleted on back.
            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;


         case Mail.MailType.JobEmail1:
         case Mail.MailType.JobEmail2:
         case Mail.MailType.JobEmail3:
         case Mail.MailType.JobEmail4:
         case Mail.MailType.JobEmail5:
         case Mail.MailType.AgentJobOffer:
            // Declining any job mail queues a pending rejection headline for the offering club
            // before deleting the mail.
            Newspaper.SetPendingNewspaper(Newspaper.NewsPaperHeadline.YouJobReject, _mail.GetClub().ClubID, null, -1, 1);
            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;
         
        case Mail.MailType.TransferAgreePayement:
         // Declining the agent payment queues a TransferCancelled mail from the board in place of
         // the request.
         MailManager.AddMail(Mail.MailType.TransferCancelled, string.Format("{0}", ScriptLocalization.The_Board), 14, 0, -2,  _mail.GetPlayer(), null, _mail.GetClub(), 0, null, 0, 0, 0, 0);
         MailManager.DestroyMail(_mail);
         GoToLastPanel();
        break;

         case Mail.MailType.AdvertisingOffer:
         case Mail.MailType.AdvertisingOfferIncrease:

            // The threshold is 5 percent of the club's base sponsorship amount for
            // SponsorshipType.max: a base of 1,000,000 gives 50,000.
            float levelOffer = _mail.GetClub()._financeController.GetBaseSponsorshipAmount(SponsorshipType.max, false);
            levelOffer *= 0.05f;

            // Below the threshold the advertiser returns with an offer 5 percent higher, using up
            // one advertising offer: 40,000 becomes 42,000.
            if(_mail._value2 < levelOffer) // Try higher offer
            {
               float increaseBy = _mail._value2 * 1.05f;

               MailManager.AddMail(Mail.MailType.AdvertisingOfferIncrease, _mail.GetStaff().Name, 7, 1, 0,  null, _mail.GetStaff(), _mail.GetClub(), _mail._value1, null, (int)increaseBy, 0, 0, 0);

               _mail.GetClub()._financeController.UseAdvertisingOffer();
            }
            else // Lost offer
            {
               // At or above the threshold the advertiser leaves. If no offers remain and a
               // stadium slot is free, a paid advertising push is offered at its store base price.
               MailManager.AddMail(Mail.MailType.AdvertisingOfferNotInterested, _mail.GetStaff().Name, 7, 1, -1,  null, _mail.GetStaff(), _mail.GetClub(), _mail._value1, null, 0, 0, 0, 0);

               if(_mail.GetClub()._financeController.GetRemaingAdvertisingOffers() == 0 && _mail.GetClub()._financeController.IsStadiumAdvertisingSlotAvailable())
               {
                  MailManager.AddMail(Mail.MailType.AdvertisingSpaceAvailable, _mail.GetStaff().Name, 7, 2, -1,  null, _mail.GetStaff(), _mail.GetClub(), StoreManager.GetBasePrice(StoreManager.PurchaseID.StadiumAdvertisingPush), null, 0, 0, 0, 0);
               }
            }

            
            MailManager.DestroyMail(_mail);
            GoToLastPanel();
       
         break;

         case Mail.MailType.AdvertisingSpaceAvailable:
            // Declined advertising, premium and naming offers are deleted without any other
            // effect.
            MailManager.DestroyMail(_mail); // Destroy the old one
            GoToLastPanel();
         break;

         case Mail.MailType.PremiumAdvertisingOffer:
            MailManager.DestroyMail(_mail); // Destroy the old one
            GoToLastPanel();  
         break;
         case Mail.MailType.NamingRightsOffer:
            MailManager.DestroyMail(_mail); // Destroy the old one
            GoToLastPanel(); 
         break;

      }

      // Runs after every case that breaks rather than returns, when the panel is assigned.
      if(_mailBoxPanel != null)
      {
         _mailBoxPanel.BringIn();
      }      
   }

   /// <summary>
   /// Handles the accept or forward reply for _mail, which needs an earlier non-null SetMail. Some
   /// cases change game state and delete the mail, others open a card, popup, panel or interview
   /// and keep it; unlike OnBack, nothing follows the switch.
   /// </summary>
   public void OnAccept()
   {
     // Same state reset as in OnBack.
     if(_mail._requiresAction >= 0)
     {
        _mail._requiresAction = -2;
     }

      switch (_mail._mailType)
      {
         case Mail.MailType.PlayerReturnsTraining:
            // Opens the staff card for the mail's staff member.
            OnSelectStaffCard();
         break;

         case Mail.MailType.PlayerSuspended:
         case Mail.MailType.PlayerSuspendedManyYellows:
            // The suspension notice is deleted, and the external player card is opened for the
            // player found by _playerID.
            MailManager.DestroyMail(_mail);
            if(_mail._playerID != -1)
            {
               if(_playerDataCard != null)
               {
                  Player pn = DataManager.Instance.Players.Find(p=>p._pID == _mail._playerID);

                  _playerDataCard.SetPlayer(pn);
                  _playerDataCard.BringIn();
               }
               
            }
         break;


      //-------------------------------------------
         case Mail.MailType.ManagerSigningReq1stString:
         case Mail.MailType.ManagerSigningReqReserve:
         case Mail.MailType.ManagerSigningReq1stStringUpgrade:
         case Mail.MailType.ManagerSigningReqReserveUpgrade:
         case Mail.MailType.U23ManagerSigningReq:
         case Mail.MailType.U23ManagerSigningReqSS:
            // Shows the requested player on the external card and keeps the mail.
            if(_mail._playerID != -1)
            {
               if(_playerDataCard != null)
               {
                  Player pn = DataManager.Instance.Players.Find(p=>p._pID == _mail._playerID);

                  _playerDataCard.SetPlayer(pn);
                  _playerDataCard.BringIn();
               }
            }
         break;
         case Mail.MailType.ManagerStaffRecommend:
            // Shows the recommended staff member on the external staff card when the id and the
            // card are both set.
            if(_mail._staffID != -1)
            {
               if(_staffDataCard != null)
               {
                  _staffDataCard.SetStaff(_mail.GetStaff());
                  _staffDataCard.BringIn();
               }
            }
         break;

         // Every type from here down to YourTransferOfferRejected2 falls through to one block:
         // when _playerID is not -1 and _contractPopUp is set, it deletes the mail and opens
         // _updateOfferPopup with the player and _value1.
         case Mail.MailType.ManagerRequestUnhappy1:
         case Mail.MailType.ManagerRequestUnhappy2:
         case Mail.MailType.ManagerDisapointedNoSigning:
         case Mail.MailType.ManagerUnhappyNoSigning:
         case Mail.MailType.ManagersSquadReport:
         case Mail.MailType.ManagerNoNewStaffDealRequest:
         case Mail.MailType.ManagerSquadBelow:
         case Mail.MailType.ManagerStaffMemberNoGood:
         case Mail.MailType.ManagerTargetsToHard:
         case Mail.MailType.ManagerBudgetToLowToTarget:
         case Mail.MailType.ManagerTrainingGroundPoor:
         case Mail.MailType.ManagerYouthFacToPoor:
         case Mail.MailType.PlayerBehaviour1:
         case Mail.MailType.PlayerBehaviour2:
         case Mail.MailType.PlayerBehaviour3:
         case Mail.MailType.PlayerBehaviour4:
         case Mail.MailType.PlayerBehaviour5:
         case Mail.MailType.PlayerBehaviour6:
         case Mail.MailType.PlayerBehaviour7:
         case Mail.MailType.ManagerWageBudgetRequest:
         case Mail.MailType.ManagerTransferBudgetRequest:
         case Mail.MailType.ManagerThanksYouBudgetRequest:
         case Mail.MailType.ManagerUnhappyBudgetReqDenied:
         case Mail.MailType.ManagerRequestsBonus:
         case Mail.MailType.ManagerThanksBonus:
         case Mail.MailType.ManagerNotHappyNoBonus:
         case Mail.MailType.ForcePlayingStyleManager1:
         case Mail.MailType.ForcePlayingStyleManager2:
         case Mail.MailType.ForcePlayingStyleStaff1:
         case Mail.MailType.ForcePlayingStyleStaff2:
         
         case Mail.MailType.MediaReportsManagerInDemand:

         case Mail.MailType.WeeklyFinance:
         case Mail.MailType.OverBudget1:
         case Mail.MailType.OverBudget2:
         case Mail.MailType.OverBudget3:

         case Mail.MailType.JobResponseSuccess:
         case Mail.MailType.JobResponseFailure:
         case Mail.MailType.YouJobOffer:
         case Mail.MailType.YouJobOfferGranted:

         case Mail.MailType.BoardWelcome:
         case Mail.MailType.BoardSetPhilosophy:
         case Mail.MailType.BoardPhilosopyResponse1:
         case Mail.MailType.BoardPhilosopyResponse2:
         case Mail.MailType.BoardFinanceWelcome:
         case Mail.MailType.SponsorshipIntroduction:

         case Mail.MailType.SupportersHappyPhilosophy:
         case Mail.MailType.SupportersHappyPhilosophyDifferent:
         case Mail.MailType.SupportersNotHappyPhilosophy:

         case Mail.MailType.ManagerIntroduction:
         case Mail.MailType.ScoutIntroduction:
         case Mail.MailType.ComManagerIntroduction:


         case Mail.MailType.BoardProgressConcernsDec:
         case Mail.MailType.BoardProgressConcernsJan:
         case Mail.MailType.BoardProgressSatisfiedDec:
         case Mail.MailType.BoardProgressSatisfiedJan:
         case Mail.MailType.BoardProgressPleasedDec:
         case Mail.MailType.BoardProgressPleasedJan:

         case Mail.MailType.BoardConfInManager1:
         case Mail.MailType.BoardConfInManager2:
         case Mail.MailType.BoardSacksManager:
         case Mail.MailType.YouSackManagerBoardHappy:
         case Mail.MailType.BoardWantsToSackYou:
         case Mail.MailType.ExBoardMemberAdvice:
         case Mail.MailType.YouSackManagerBoardNotHappy:
         case Mail.MailType.BoardSacksYou:
         case Mail.MailType.BoardNoNewDealYou:
         case Mail.MailType.BoardNewDealYou:
         case Mail.MailType.FansWantManagerSacked:
         case Mail.MailType.FansWantYouSack:

         case Mail.MailType.UpgradeSeatingConfirmed:
         case Mail.MailType.UpgradeSeatingCompleted:
         case Mail.MailType.UpgradeStadiumConfirmed:
         case Mail.MailType.UpgradeStadiumCompleted:
         case Mail.MailType.UpgradeFacilitiesConfirmed:
         case Mail.MailType.UpgradeFacilitiesCompleted:
         case Mail.MailType.UpgradeTrainingGConfirmed:
         case Mail.MailType.UpgradeTrainingGCompleted:
         case Mail.MailType.UpgradeAcademyConfirmed:
         case Mail.MailType.UpgradeAcademyCompleted:
         case Mail.MailType.UpgradeTimescales:
         case Mail.MailType.FansNotHappyNoTickets:
         case Mail.MailType.FansNotHappyWithAmbition:
         case Mail.MailType.FansNotHappyStadium:
         case Mail.MailType.FansNotHappyFacilities:
         case Mail.MailType.FansDelightedTicketPrices:
         case Mail.MailType.FansHappyTicketPrices:
         case Mail.MailType.FansSatisfiedTicketPrices:
         case Mail.MailType.FansNotHappyTicketPrices:
         case Mail.MailType.FansDisgustedTicketPrices:
         case Mail.MailType.AgentPlayerOfferBung:
         case Mail.MailType.AgentPlayerBoardSuprised:
         case Mail.MailType.AgentOffersIllegalPlayer:
         case Mail.MailType.BoardInternalInvestigation:
         case Mail.MailType.BoardDemandsResignation:
         case Mail.MailType.BoardDismissesYou:
         case Mail.MailType.BoardAcceptsResignation:
         case Mail.MailType.BoardSupportsYou:
         case Mail.MailType.InvestigationOutcomeNothing:
         case Mail.MailType.InvestigationOutcomeGuilty:
         case Mail.MailType.TerminateContractBoardRefusal1:
         case Mail.MailType.TerminateContractBoardRefusal2:
         case Mail.MailType.TerminateContractAgreed:
         case Mail.MailType.TransferListRemoval:
         case Mail.MailType.TransferListAccepted:
         case Mail.MailType.TransferListBlocked:
         case Mail.MailType.TransferOfferWithdrawn:
         case Mail.MailType.TransferOfferAccepted:
         case Mail.MailType.TransferCancelled:

         case Mail.MailType.PlayerTransferRequest:
         case Mail.MailType.ManagerEnquiryPlayer:

         case Mail.MailType.LoanPlayerAgreed:
         case Mail.MailType.LoanEnquiryPlayerRefused:
         case Mail.MailType.LoanEnquiryPlayerBlocked:

         case Mail.MailType.PlayerNoNewDeal:

         case Mail.MailType.LoanOfferPlayerReject:
         case Mail.MailType.LoanOfferPlayerAccepted:
         case Mail.MailType.LoanPlayerClubRecall:
         case Mail.MailType.LoanPlayerUsRecall:
         case Mail.MailType.PlayerUnhappyListed:
         case Mail.MailType.LoanOfferClubAccept:
         case Mail.MailType.StaffVacancyNotFilled1:
         case Mail.MailType.StaffVacancyNotFilled2:
         //----
         case Mail.MailType.YourTransferOfferRejected1:
         case Mail.MailType.YourTransferOfferRejected2:
         // Both the id test and the _contractPopUp check must pass; otherwise nothing happens and
         // the mail stays.
         if(_mail._playerID != -1)
         {
            if(_contractPopUp != null)
            {
               MailManager.DestroyMail(_mail); // Destroy the old one

               _updateOfferPopup.SetPlayer(_mail.GetPlayer(), _mail._value1);
               _updateOfferPopup.BringIn();
            }
         }
         break;

         //-------
         case Mail.MailType.TransferOfferReceived1:
         case Mail.MailType.TransferOfferReceived2:
         case Mail.MailType.TransferOfferReceived3:
            {
               // The lowest acceptable offer is the larger of the player's wage times 0.4 times
               // (morale + 15) / 100, and 80 percent of the player's minimum wage.
               float refuseAt = Mathf.Max(_mail.GetPlayer().Wage * 0.4f * ((_mail.GetPlayer().Morale + 15)/100), _mail.GetPlayer().GetMinimumWage() * 0.8f);

               // The board blocks the sale when the user's squad has fewer than 19 players or the
               // player is on loan.
               if(GameController.Instance.GetMyClub()._squadController.GetPlayerCount() < 19 || _mail.GetPlayer().IsOnLoan())
               {
                  string bs = string.Format("{0}", ScriptLocalization.The_Board);
                  MailManager.AddMail(Mail.MailType.TransferBlocked, (string)bs, 14, 0, -1, _mail.GetPlayer(), null, GameController.Instance.GetMyClub(), 0, null, 0, 0, 0, 0);
               }
               else
               {
                  // When _value2 reaches the threshold the sale completes now; otherwise an agent
                  // payment request follows.
                  if(_mail._value2 >= refuseAt)
                  {
                     int contractLength = StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetPlayer().GetAge(), _mail.GetPlayer().GetRemainingContractMonths());
                     // The fee comes from TransferMarket.GetTransferNegotiationPayement, using the
                     // mail type, _value1 and _value3.
                     float transferFee = TransferMarket.GetTransferNegotiationPayement(_mail._mailType, _mail._value1, _mail._value3);

                     Staff managerStaff = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Manager);
                     float currenValuation2 = _mail.GetPlayer().GetGenericPlayerValuation();

                     // The user's manager complains by ticker when a first-team player goes for at
                     // most 3.5 times the generic valuation, or a reserve rated above the club
                     // rating minus 4 goes for at most 2.5 times. With a valuation of 1,000,000, a
                     // first-team fee of 3,000,000 triggers it and 4,000,000 does not.
                     if(_mail.GetPlayer()._squadStatus == SquadStatus.FirstString && transferFee <= currenValuation2 * 3.5f)
                     {
                        PanelManager.Instance.ShowTickerTapeMessage(managerStaff, TickerTapeEntry.TickerTapePanelType.ManagerUnhappyWithSale, null, ScriptLocalization.ButtonOkay, 1, (int)_mail.GetPlayer()._pID, _mail.GetClub().ClubID, -1, false);
                     }
                     else if(_mail.GetPlayer()._squadStatus == SquadStatus.Reserves && _mail.GetPlayer().GetRoundedOverallRating() > GameController.Instance.GetMyClub().GetClubRating() - 4 && transferFee <= currenValuation2 * 2.5f)
                     {
                        PanelManager.Instance.ShowTickerTapeMessage(managerStaff, TickerTapeEntry.TickerTapePanelType.ManagerUnhappyWithSaleRes, null, ScriptLocalization.ButtonOkay, 1, (int)_mail.GetPlayer()._pID, _mail.GetClub().ClubID, -1, false);
                     }

                     // The fee is rounded before the buying club hires the player with _value2 and
                     // a random term, and the completion mail shows the same rounded fee.
                     transferFee = TransfersMakeOfferPopUp.RoundTransferFee((int)transferFee);
                     _mail.GetClub()._squadController.Hire(_mail.GetPlayer(), _mail._value2, (int)transferFee, contractLength);
                     string bs = string.Format("{0}", ScriptLocalization.The_Board);
                     MailManager.AddMail(Mail.MailType.TransferCompleted, (string)bs, 7, 0, -2, _mail.GetPlayer(), null, _mail.GetClub(), (int)transferFee, null, 0, 0, 0, 0);
                  }
                  else
                  {
                     // The result of GetTransferNegotiationPayement goes into the last value slot,
                     // which SetMail and the accept handler below read as _value5.
                     int transferContractTerm = TransferMarket.GetTransferNegotiationPayement(_mail._mailType, _mail._value1, _mail._value3);
                     MailManager.AddMail(Mail.MailType.TransferAgreePayement, Utils.GetAgentName(_mail.GetPlayer(), false), 7, 0, 0,  _mail.GetPlayer(), null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3, _mail._value4, transferContractTerm);
                  }
               }
               MailManager.DestroyMail(_mail);
               GoToLastPanel();
            }
         break;
         case Mail.MailType.TransferAgreePayement:
            {
               // Accepting the agent's demand completes the transfer at _value5, with _value2 and
               // a random term.
               int contractLength2 = StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetPlayer().GetAge(), _mail.GetPlayer().GetRemainingContractMonths());
               _mail.GetClub()._squadController.Hire(_mail.GetPlayer(), _mail._value2, _mail._value5, contractLength2);
               string bs = string.Format("{0}", ScriptLocalization.The_Board);

               // The user's club pays 20 percent of _value5, truncated to int, which matches the
               // figure SetMail showed.
               int agentPayement = (int)(_mail._value5 * 0.2f);
               GameController.Instance.GetMyClub()._financeController.PayTransferFee(null, agentPayement, false);

               MailManager.AddMail(Mail.MailType.TransferCompleted, (string)bs, 7, 0, -2, _mail.GetPlayer(), null, _mail.GetClub(), _mail._value5, null, 0, 0, 0, 0);

               MailManager.DestroyMail(_mail);
               GoToLastPanel();
            }
         break;

         case Mail.MailType.ScoutYouthPlayerRecommend2:
         case Mail.MailType.ScoutPlayerRecommend:
         case Mail.MailType.ManagerHappyPlayerSigned:
         case Mail.MailType.ManagerPlayerTerminateRequest:
         case Mail.MailType.ManagerPlayerLoanRequest:
         case Mail.MailType.ManagerNewPlayerDealRequest:
         case Mail.MailType.ManagerNewStaffDealRequest:
         case Mail.MailType.PersonRetiring:
         case Mail.MailType.YourTransferBlocked:
         case Mail.MailType.PlayerWantsDeal:
         case Mail.MailType.ContractRenewalTooLow:
         case Mail.MailType.BoardBlocksContractBudget:
         case Mail.MailType.ManagerNoPlayerDealRequest_EmailB:
         case Mail.MailType.ManagerNoNewStaffDealRequest_EmailB:
            // These types open the player card when _playerID is set, otherwise the staff card
            // when _staffID is set, and keep the mail.
            if(_mail._playerID != -1)
            {
               OnSelectPlayerCard();
            }
            else if(_mail._staffID != -1)
            {
               OnSelectStaffCard();
            }
            
         break;

         case Mail.MailType.YourTransferOfferRejected3:
            // Accepting the club's counter-offer deletes the mail and sends _value2 as the new
            // offer.
            MailManager.DestroyMail(_mail);

            TransfersMakeOfferPopUp.SendAcceptableOffer(_mail.GetPlayer(), _mail._value2, false);

            GoToLastPanel();
         break;

         case Mail.MailType.StaffJobApply:
         case Mail.MailType.StaffJobApply2:
         case Mail.MailType.NewContractOfferRejected:
         case Mail.MailType.NewContractOfferConfirmed:

         case Mail.MailType.ManagerKeyPlayerDealRequest:
            // Same card choice as above, for job applications, contract results and key player
            // requests.
            if(_mail._playerID != -1)
            {
               OnSelectPlayerCard();
            }
            else if(_mail._staffID != -1)
            {
               OnSelectStaffCard();
            }
         break;


         //----------------------------------------------------------------------
         case Mail.MailType.ContractOfferInterested: 
            if(_mail._playerID != -1)
            {
               OnSelectPlayerCard();
            }
            else if(_mail._staffID != -1)
            {
               OnSelectStaffCard();
            }
         break;          
         case Mail.MailType.ContractOfferInviteBetterOffer:
            if(_mail._playerID != -1)
            {
               // Both branches need _contractPopUp; each deletes the mail and opens the popup with
               // the person and _value1.
               if(_contractPopUp != null)
               {
                  MailManager.DestroyMail(_mail); // Destroy the old one
                  Player p1 = DataManager.Instance.Players.Find(p=>p._pID == _mail._playerID);

                  _contractPopUp.SetPlayer(p1, _mail._value1);
                  _contractPopUp.BringIn();
               }
            }
            else if(_mail._staffID != -1)
            {
               if(_contractPopUp != null)
               {
                  MailManager.DestroyMail(_mail); // Destroy the old one
                  Staff p1 = DataManager.Instance.Staff.Find(s=>s.StaffID == _mail._staffID);

                  _contractPopUp.SetStaffMember(p1, _mail._value1);
                  _contractPopUp.BringIn();
               }
            }
         break;   
         case Mail.MailType.ContractRenewalProposeOffer:
            if(_mail._playerID != -1)
            {
               // The renewal is applied with _value1 and _value2 if the person still resolves, and
               // the mail is deleted either way.
               Player p1 = DataManager.Instance.Players.Find(p=>p._pID == _mail._playerID);

               if(p1 != null)
               {
                  StaffRenewContractPopUp.AcceptContractOffer(p1, _mail._value1, _mail._value2);
               }
            }
            else
            {
               Staff staffGain = DataManager.Instance.Staff.Find(s=>s.StaffID == _mail._staffID);

               if(staffGain != null)
               {
                  StaffRenewContractPopUp.AcceptContractOffer(staffGain, _mail._value1, _mail._value2);
               }
            }

            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;   

         case Mail.MailType.StaffApproachRequest:
         case Mail.MailType.StaffApproachStaffRequest:
            // Permission succeeds when _value2 reaches the larger of the current wage times 0.7
            // times (morale + 30) / 100 and the full minimum wage.
            float refuseAt2 = UnityEngine.Mathf.Max(_mail.GetStaff().Wage * 0.7f * ((_mail.GetStaff().Morale + 30)/100), _mail.GetStaff().GetMinimumWage());

            // On success a success mail is queued and the other club hires the staff member with
            // _value2, _value1 and a random term; otherwise a failure mail comes from the staff
            // member.
            if(_mail._value2 >= refuseAt2)
            {
               string bd = string.Format("{0}", ScriptLocalization.The_Board);

               MailManager.AddMail(Mail.MailType.StaffApproachSuccess, (string)bd, 14, 1, -1,  null, _mail.GetStaff(), _mail.GetClub(), _mail._value1, null, _mail._value2, 0, 0, 0);
               _mail.GetClub()._staffController.Hire(_mail.GetStaff(),  _mail._value2, _mail._value1, StaffRenewContractPopUp.GetRandomAgentTerm(_mail.GetStaff().GetAge(), _mail.GetStaff().GetRemainingContractMonths()));
            }
            else
            {
               string staffbd = string.Format("{0}", _mail.GetStaff().Name);
               MailManager.AddMail(Mail.MailType.StaffApproachFailed, (string)staffbd, 14, 1, -1,  null, _mail.GetStaff(), _mail.GetClub(), _mail._value1, null, _mail._value2, 0, 0, 0);
            }
            
            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

        case Mail.MailType.StaffWantsBetterDeal:
            // Accepting the counter-offer sets the wage to _value3, extends the contract by
            // _value4 and raises morale by 30.
            _mail.GetStaff().Wage = _mail._value3;
            _mail.GetStaff().ExtendContract(_mail._value4);
            MoraleManager.AdjustSTaffMorale(_mail.GetStaff(), 30f);

            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

         case Mail.MailType.PlayerInDemandWantsNewDeal:
            // Applies the values the player asked for, then deletes the request.
            StaffRenewContractPopUp.AcceptContractOffer(_mail.GetPlayer(), _mail._value1, _mail._value2);
            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

         case Mail.MailType.SponsorRenewal:
           {
               // The commercial manager's name signs the confirmation, or the localized title when
               // the club has no commercial manager.
               Staff comManager = _mail.GetClub().GetStaffMember(StaffType.CommercialManager);
               string name;
               if(comManager != null) { name = comManager.Name; } else { name = ScriptLocalization.Commercial_Manager; }

               int sponsorId = _mail.GetClub()._financeController.GetSponsor((SponsorshipType)_mail._value1);
               // Keeps the current sponsor and renews it until the current year plus _value3, at
               // the amount in _value2; a _value3 of 3 gives an end year three years ahead.
               _mail.GetClub()._financeController.UpdateSponsorship((SponsorshipType)_mail._value1, sponsorId, (DateManager.GetDate().Year + (int)_mail._value3), (int)_mail._value2);
               MailManager.AddMail(Mail.MailType.SponsorshipRenewalAgreed, name, 7, 1, -1,  null, null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3, 0, 0);

               // The board sends praise when the agreed amount is above its expectation for that
               // sponsorship type.
               if(_mail._value2 > _mail.GetClub()._financeController.GetBoardSponsorshipExpectations((SponsorshipType)_mail._value1, false))
               {
                  MailManager.AddMail(Mail.MailType.BoardLikesSponsorDeal, string.Format("{0}", ScriptLocalization.The_Board), 7, 1, -2,  null, null, _mail.GetClub(), _mail._value1, null, sponsorId, 0, 0, 0);
               }

               MailManager.DestroyMail(_mail);
               GoToLastPanel();
           }
         break;

         case Mail.MailType.SponsorOfferGood:
         case Mail.MailType.SponsorOfferNotGood:
         case Mail.MailType.SponsorOfferYesOrNo:
            {
               Staff comManager = _mail.GetClub().GetStaffMember(StaffType.CommercialManager);
               string name;
               if(comManager != null) { name = comManager.Name; } else { name = ScriptLocalization.Commercial_Manager; }

               // New deals take the sponsor id from _value2, the length from _value4 and the
               // amount from _value3, not from the slots the renewal uses.
               _mail.GetClub()._financeController.UpdateSponsorship((SponsorshipType)_mail._value1, (int)_mail._value2, (DateManager.GetDate().Year + (int)_mail._value4), (int)_mail._value3);
               MailManager.AddMail(Mail.MailType.SponsorshipDealAgreed, name, 7, 1, -1,  null, null, _mail.GetClub(), _mail._value1, null, _mail._value2, _mail._value3, _mail._value4, 0);

               if(_mail._value3 > _mail.GetClub()._financeController.GetBoardSponsorshipExpectations((SponsorshipType)_mail._value1, false))
               {
                  MailManager.AddMail(Mail.MailType.BoardLikesSponsorDeal, string.Format("{0}", ScriptLocalization.The_Board), 7, 1, -2,  null, null, _mail.GetClub(), _mail._value1, null, _mail._value2, 0, 0, 0);
               }

               MailManager.DestroyMail(_mail);
               GoToLastPanel();
            }
         break;

         case Mail.MailType.WageBudgetIncreaseRequest:

            // A _value3 of 0 takes the normal increase; any other value takes the emergency
            // increase of _value2.
            if(_mail._value3 == 0)
            {
               _mail.GetClub()._financeController.AcceptWageBudgetIncreaseRequest();
            }
            else
            {
               _mail.GetClub()._financeController.AcceptEmergencyWageBudgetIncreaseRequest((int)_mail._value2);
            }

            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

         case Mail.MailType.AllBudgetsIncreaseRequest:
            // Applies the all-budgets increase and deletes the request.
            _mail.GetClub()._financeController.AcceptAllBudgetIncreaseRequest();
            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

         case 	Mail.MailType.JobEmail1:
            // Job mails start an interview with the offering club, and the mail stays in the
            // inbox.
            interviewPanel.StartInterview(_mail.GetClub(), InterviewPanel.InterviewType.EmailJob1);
         break;
         case 	Mail.MailType.JobEmail2:
            interviewPanel.StartInterview(_mail.GetClub(), InterviewPanel.InterviewType.EmailJob2);
         break;
         case Mail.MailType.JobEmail3:

            // _value1 picks the interview: 1 gives EmailJob3BestInLeague, and anything else gives
            // EmailJob3PlusFive.
            if(_mail._value1 == 1)
            {
               interviewPanel.StartInterview(_mail.GetClub(), InterviewPanel.InterviewType.EmailJob3BestInLeague);
            }
            else
            {
               interviewPanel.StartInterview(_mail.GetClub(), InterviewPanel.InterviewType.EmailJob3PlusFive);
            }

         break;
         case Mail.MailType.JobEmail4:
            interviewPanel.StartInterview(_mail.GetClub(), InterviewPanel.InterviewType.EmailJob4);
         break;
         case Mail.MailType.JobEmail5:
            interviewPanel.StartInterview(_mail.GetClub(), InterviewPanel.InterviewType.EmailJob5);
         break;
         case 	Mail.MailType.AgentJobOffer:
            // Agent job offers reuse the EmailJob3PlusFive interview.
            interviewPanel.StartInterview(_mail.GetClub(), InterviewPanel.InterviewType.EmailJob3PlusFive);
         break;
         
         case Mail.MailType.LoanEnquiryPlayer: // Accept the loan
            if(GameController.Instance.GetMyClub() != null)
            {
               // The loan is refused, with a mail from the user's manager when there is one, if
               // the player is first team, fewer than 19 players are available, or the player is
               // already on loan.
               if(_mail.GetPlayer()._squadStatus == SquadStatus.FirstString || GameController.Instance.GetMyClub()._squadController.GetAvailablePlayerCount() < 19 || _mail.GetPlayer().IsOnLoan())
               {
                  Staff sm = GameController.Instance.GetMyClub().GetStaffMember(StaffType.Manager);

                  if(sm != null)
                  {
                     MailManager.AddMail(Mail.MailType.LoanEnquiryPlayerBlocked, sm.Name, 7, 0, -1, _mail.GetPlayer(), sm, null, 0, null, 0, 0, 0, 0);
                  }
               }
               else
               {
                  // Otherwise the enquiring club takes the player on loan for _value2.
                  _mail.GetClub()._squadController.Loan(_mail.GetPlayer(), _mail._value2);
               }
            }

            // Clears every loan enquiry for this player, not only this mail, and runs even when
            // there is no current club.
            MailManager.ClearMailForPlayer(Mail.MailType.LoanEnquiryPlayer, _mail.GetPlayer());
            GoToLastPanel();
         break;

         case Mail.MailType.LoanOfferClub:

            // The user's club takes the player on loan for _value1 unless the player is already on
            // loan; the mail is deleted either way.
            if(GameController.Instance.GetMyClub() != null && !_mail.GetPlayer().IsOnLoan())
            {
               GameController.Instance.GetMyClub()._squadController.Loan(_mail.GetPlayer(), _mail._value1);
            }

            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;

         case Mail.MailType.Fixtures:
            // Opens the fixtures screen and keeps the mail.
            PanelManager.Instance.ShowFixtures();
         break;

         case Mail.MailType.AdvertisingOffer: // Accpt advertising
         case Mail.MailType.AdvertisingOfferIncrease: // Accpt advertising

            // Installs the advertiser from _value1 at the amount in _value2.
            _mail.GetClub()._financeController.UpdateStadiumAdvertiser(_mail._value1, _mail._value2);

            // When no offers remain and a stadium slot is still free, a paid advertising push is
            // offered.
            if(_mail.GetClub()._financeController.GetRemaingAdvertisingOffers() == 0 && _mail.GetClub()._financeController.IsStadiumAdvertisingSlotAvailable())
            {
               MailManager.AddMail(Mail.MailType.AdvertisingSpaceAvailable, _mail.GetStaff().Name, 7, 2, -1,  null, _mail.GetStaff(), _mail.GetClub(), StoreManager.GetBasePrice(StoreManager.PurchaseID.StadiumAdvertisingPush), null, 0, 0, 0, 0);
            }

            MailManager.DestroyMail(_mail);
            GoToLastPanel();
         break;
         case Mail.MailType.AdvertisingSpaceAvailable:

            // A failed purchase opens the coin shop. The mail is deleted in both outcomes.
            bool purchase = StoreManager.PurchaseAdvertisingPush();

            if(!purchase)
            {
               PanelManager.Instance.ShowBuyCoinsPanel();
            }
            else
            {
               if(_mail.GetClub() != null)
               {
                  // After a purchase, the remaining offers are recalculated, and a success mail
                  // follows when the mail has a staff sender.
                  _mail.GetClub()._financeController.RecalculateRemainingAdvertisingOffers(true);

                  if(_mail.GetStaff() != null)
                  {
                     MailManager.AddMail(Mail.MailType.AdvertisingEmailGreat, _mail.GetStaff().Name, 14, 0, -1,  null, _mail.GetStaff(), null, 0, null, 0, 0, 0, 0);
                  }
               }
            }

            MailManager.DestroyMail(_mail); // Destroy the old one
            GoToLastPanel();
         break;

         case Mail.MailType.PremiumAdvertisingOffer:
            // _value3 is the premium type, _value1 the advertiser and _value2 the amount.
            _mail.GetClub()._financeController.UpdatePremiumStadiumAdvertiser((PremiumAdvertisingType)_mail._value3, _mail._value1, _mail._value2);
            MailManager.DestroyMail(_mail); // Destroy the old one
            GoToLastPanel();  
         break;
         case Mail.MailType.NamingRightsOffer:
            // Arguments follow the other UpdateSponsorship calls: sponsor _value1, then _value3 in
            // the year position, then the amount _value2.
            _mail.GetClub()._financeController.UpdateSponsorship(SponsorshipType.NamingRights, _mail._value1, _mail._value3, _mail._value2);
            // A third of _value2 is paid at once as a bonus: 300,000 gives 100,000.
            _mail.GetClub()._financeController.RecieveSponshordhipBonus(_mail._value2 / 3); // A third
            MailManager.DestroyMail(_mail); // Destroy the old one
            GoToLastPanel(); 
         break;

         case Mail.MailType.EndOfYearFinance:
            // Opens the profit and loss breakdown and keeps the mail.
            if(profitLossPanel != null)
            {
               profitLossPanel.BringIn();
            } 
         break;

         case Mail.MailType.PlayerWantsToEndCareerWithClub:
         {
         int contractLength = 5;
         int minWageMail = 0;
         int idealWageMail = 0;
         // Repeats the wage steps from SetMail, so the wage applied equals the one shown: 125
         // percent of the current wage against 110 percent of the new minimum, with the larger one
         // rounded.
         _mail.GetPlayer().GetNewMinimumAndAgentDemands(_mail.GetPlayer().GetClub(), out minWageMail, out idealWageMail);

         idealWageMail = (int)(_mail.GetPlayer().Wage * 1.25f);
         minWageMail = (int)(minWageMail * 1.1f);

         int mailWage = (int)Utils.RoundToSignificantFigure(Mathf.Max(idealWageMail, minWageMail));
         // The new wage replaces the current one, and the contract is extended by five.
         _mail.GetPlayer().Wage = mailWage;
         
         _mail.GetPlayer().ExtendContract(contractLength);
     
         MailManager.DestroyMail(_mail);
         GoToLastPanel();
         }
         break;

         case Mail.MailType.AgentJobFind:
            if(jobScreenPanel != null)
            {
               // Passes whether _value1 is 1 and whether _value2 is 1 as the two agent-mode flags.
               jobScreenPanel.OnAgentMode(_mail._value1 == 1, _mail._value2 == 1);
            }
         break;

      }
   }

   /// <summary>
   /// Opens the manager's advice panel; the button is visible only for received transfer offers.
   /// </summary>
   public void OnSquadReport()
   {
      managerAdvicePanel.BringIn();
   }

   /// <summary>
   /// Opens a card for the mail's player, choosing between the own-club card and the external card.
   /// </summary>
   public void OnSelectPlayerCard()
   {
      // Completed transfers, outbid rejections and failed transfers never open a card from here.
      if(_mail._mailType == Mail.MailType.TransferCompleted ||_mail._mailType == Mail.MailType.ContractRejectedOutBid || 
         _mail._mailType == Mail.MailType.YourTransferFailed )
      {
         return;
      }
   	  // Both the player and the external card must be set, even when the own-club card ends up
   	  // being used.
   	  if(_mail.GetPlayer() != null && _playerDataCard != null)
   	  {
         Club myClub = GameController.Instance.GetMyClub();
         if(myClub != null)
         {
            // The own-club card is used for players at the user's club or loaned out from it. With
            // no current club the external card is used.
            if(_mail.GetPlayer().GetClub() == myClub || myClub._squadController.IsLoanedOutFromThisClub(_mail.GetPlayer()))
            {
               myPlayerDataCards.SetPlayer(_mail.GetPlayer());
               myPlayerDataCards.BringIn();
               return;
            }
         }

   		// External card for every other player.
   		_playerDataCard.SetPlayer(_mail.GetPlayer());

   		_playerDataCard.BringIn();


   	}
   }

   /// <summary>
   /// Opens a card for the mail's staff member; nothing happens when the mail has none.
   /// </summary>
   public void OnSelectStaffCard()
   {
      if(_mail.GetStaff() != null)
      {
         Club myClub = GameController.Instance.GetMyClub();

         // The external card is used only when the staff member is at another club and the user
         // has a club. Staff at the user's club, and any staff when the user has no club, go to
         // myClubStaffDataCards by Position.
         if(_mail.GetStaff().GetClub() != myClub && myClub != null)
         {
            if(_staffDataCard != null)
            {
               _staffDataCard.SetStaff(_mail.GetStaff());
               _staffDataCard.BringIn();
            } 
         }
         else
         {
            // The Position must be between 0 and 9 to index the ten-slot array, or the lookup
            // throws.
            if(myClubStaffDataCards[(int)_mail.GetStaff().Position] != null)
            {
               myClubStaffDataCards[(int)_mail.GetStaff().Position].BringIn();
            }
         }
      }
   }

   /// <summary>
   /// Sets the reply buttons for the mail being shown.
   /// </summary>
   void SetButtons(string button1Text = null, string button2Text = null)
   {
      // Without a first label both buttons are hidden, whatever the second label is.
      if(button1Text == null)
      {
         _button1.SetActive(false);
         _button2.SetActive(false);
         return;
      }

      // A single label goes to the right button and the left one is hidden:
      // SetButtons(ViewProfile) shows only _button2, with that label.
      if(button2Text == null)
      {
         _button2.SetActive(true);
         _button1.SetActive(false);

         _rightBtnText.text = button1Text;
      }
      else
      {
         // With two labels, the first goes on the left button and the second on the right.
         _button1.SetActive(true);
         _button2.SetActive(true);

         _leftBtnText.text = button1Text;
         _rightBtnText.text = button2Text;
      }
   }

   /// <summary>
   /// Only passes the event on to BasePanel.
   /// </summary>
   public override void DismissCompleteEvent()
   {
      base.DismissCompleteEvent();
   }
}
