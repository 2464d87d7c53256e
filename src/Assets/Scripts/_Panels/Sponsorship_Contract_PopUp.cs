/*
 * Lets the user haggle over a sponsorship offer that arrived by mail, adjusting a weekly amount
 * and a term of 1 to 3 years before accepting. SetSponsorshipType has to run before BringIn,
 * because BringIn reads startingWage and sponsor to set the wage range. Accepting compares the
 * rounded offer with 1.2 times the club's base amount for that sponsorship type. If it is within
 * that, the sponsorship is updated and an agreement mail (plus a board mail when the offer beats
 * the board's expectations) is sent; otherwise a new offer mail repeats the starting values. The
 * original mail is always destroyed, and the popup closes and refreshes the mailbox.
 */
using UnityEngine;
using UnityEngine.UI;

public class SponsorshipContractPopUp : BasePanel {

    public Text titleText;
    public Text memberName;
    public Text wageOffer;
    public Text termOffer;
    public NotificationPopUp notification;

    public HomeScreen_Panel homeScreen;

    SponsorshipType sponsorType;

    int wage;
    int startingWage;
    int minWage;
    int maxWage;
    int wageInterval;

    int term;
    int initialTerm;
    int fee;

    int sponsor;

    Mail contractMail;
    int offersRemaining;

    MailBox_Panel mainMailBoxPanel;

    public void SetSponsorshipType(SponsorshipType type, int sponsorOffering, int startingAmount, int startingTerm, Mail mail, 
        MailBox_Panel mailBoxPanel, int contractOffersRemaining)
    {
        sponsor = sponsorOffering;
        sponsorType = type;
        contractMail = mail;

        startingWage = startingAmount;

        // Both the working term and the term re-sent in a counter-offer start from the offered
        // term.
        initialTerm = this.term = startingTerm;

        this.offersRemaining = contractOffersRemaining;

        mainMailBoxPanel = mailBoxPanel;
    }

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager)
        {
            Staff jobCandidate = GameController.Instance.GetMyClub().GetStaffMember(StaffType.CommercialManager);

            if (this.memberName != null)
                this.memberName.text = SponsorshipManager.GetSponsorName(sponsor);

            // The wage range is set only when the wage text exists. The offer can go down to the
            // starting amount and up to twice it, in steps of one tenth. For example, a start of
            // 5000 gives a range of 5000 to 10000 in steps of 500.
            if (this.wageOffer != null)
            {
                wage = startingWage;
                
                minWage = wage;
                maxWage = wage * 2;

                wageInterval = wage / 10;
            }

            UpdateWageText();
            UpdateTermText();
        }
    }

    public static void AcceptContractOffer(Player player, int wageOffer, int term)
    {
    }

    void ProcessOffer()
    {
        //if wage offer is good enough, update sponsorships - set the date for when this sponsorship will end
        //if wage offer is not good enough, generate another offer
        Club playerClub = GameController.Instance.GetMyClub();
        Staff manager = playerClub.GetStaffMember(StaffType.CommercialManager);

        string agentName = "";

        if (manager != null)
            agentName = manager.Name;
        else
            agentName = I2.Loc.ScriptLocalization.Commercial_Manager;

        // Accepted when the rounded offer is at most 120% of the base amount; a larger offer leads
        // to a new offer mail.
        float expectation = playerClub._financeController.GetBaseAmountForNewContract(sponsorType) * 1.2f;

        if (GetActualWageOffer() <= expectation)
        {
            // The sponsorship runs until the current year plus the chosen term.
            playerClub._financeController.UpdateSponsorship(sponsorType, sponsor, DateManager.GetDate().Year + term, GetActualWageOffer());
            MailManager.AddMail(Mail.MailType.SponsorOfferAgreed, agentName, 7, 1, -1, null, null, playerClub, (int)sponsorType, null, sponsor, GetActualWageOffer(), term, 0);

            if(GetActualWageOffer() > playerClub._financeController.GetBoardSponsorshipExpectations(sponsorType, false))
            {
                MailManager.AddMail(Mail.MailType.BoardLikesSponsorDeal, string.Format(I2.Loc.ScriptLocalization.The_Board), 7, 1, -2, null, null, playerClub, (int)sponsorType, null, sponsor);
            }
        }
        else
        {
            // The counter-offer mail carries the original amount and term, not the adjusted ones,
            // together with the number of offers remaining.
            MailManager.AddMail(Mail.MailType.SponsorOfferYesOrNo, agentName, 2, 1, 0, null, null, playerClub, (int)sponsorType, null, sponsor, startingWage, initialTerm, offersRemaining);
        }

        // The mail that opened this popup is removed whichever branch ran, before the mailbox is
        // brought back in.
        MailManager.DestroyMail(contractMail);

        Dismiss();

        if (mainMailBoxPanel != null)
        {
            mainMailBoxPanel.BringIn();
        }
    }

    int RoundWage(float wage)
    {
        // Rounds to the nearest 10; for example, 1234 becomes 1230.
        wage = (Mathf.Round(wage / 10) * 10);

        return (int)(wage);
    }


    void UpdateWageText ()
    {
        // The offer is held as a weekly amount and shown as a yearly figure, 52 times the rounded
        // weekly offer.
        wageOffer.text = string.Format("{0}", Utils.GetFormattedCurrency(GetActualWageOffer() * 52));
    }

    void UpdateTermText()
    {
        termOffer.text = string.Format(I2.Loc.ScriptLocalization.NumYears, term);
    }

    public void IncreaseWage()
    {
        // Clamped to maxWage, so repeated presses stop at twice the starting amount.
        wage += wageInterval;

        if (wage > maxWage)
            wage = maxWage;

        UpdateWageText();
    }

    public void DecreaseWage()
    {
        wage -= wageInterval;

        if (wage < minWage)
            wage = minWage;

        UpdateWageText();
    }

    int GetActualWageOffer()
    {
        int actual = RoundWage(wage);

        return actual;
    }

    public void IncreaseTerm()
    {
        // The term is kept between 1 and 3 years.
        term++;

        if (term > 3)
            term = 3;

        UpdateTermText();
    }

    public void DecreaseTerm()
    {
        term--;

        if (term < 1)
            term = 1;

        UpdateTermText();
    }

    public void OnAccept()
    {
        ProcessOffer();
    }
}
