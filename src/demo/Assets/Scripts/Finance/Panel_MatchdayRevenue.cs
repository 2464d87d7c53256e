/*
 * Fills the matchday revenue screen for the user's club whenever the panel manager brings it in.
 * It shows the club name, badge and fanbase, the matching kit, ticket demand against stadium
 * capacity, gate receipts, fan confidence, commercial and merchandise income, and the facilities
 * level. Each display field is optional and is skipped when it is not assigned. The ticket price
 * is written by the public UpdateText, which BringIn calls but which can also be called alone to
 * refresh just that value.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class MatchdayRevenuePanel : BasePanel
{
    public ClubBadge _badge;

    public Text clubName;
    public Text fanbaseEstimate;

    public KitColorer[] Kits;

    public Text averageTicketPrice;
    public Text ticketDemand;
    public Text capacityText;
    public Text shortageSurplus;

    public Text averageGateRecipts;

    public Text fansConfidenceText;
    public Avatar fansAvatar;

    public Text averageWeeklyCommercialRevenue;
    public Text averageMatchdayMerchRevenue;

    public Text stadiumFacilitiesLevel;

    public GameObject increaseFanbaseBtn; 

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);        
        if (calledByManager)
        {   
            // Most of the steps below use myClub without a null check, so a club must exist when
            // this runs.
            Club myClub = GameController.Instance.GetMyClub();

            if (clubName != null) 
            {
                clubName.text = myClub.ClubName;
            }

            if(increaseFanbaseBtn != null)
            {
                increaseFanbaseBtn.SetActive(myClub.CanIncreaseFanbase());
            }

            if (_badge != null)
            {
                _badge.SetBadge(myClub);
            }

            if (fanbaseEstimate != null)
            {
                // The custom "#,#" format groups thousands, so 12345 shows as "12,345", but it
                // renders 0 as an empty string.
                fanbaseEstimate.text = myClub.Fanbase.ToString("#,#");
            }

            // KitStyle counts from 1, so KitStyle 2 shows Kits[1] in the club colours and hides
            // the rest. A KitStyle outside 1 to Kits.Length hides every kit.
            for( int i = 0; i < Kits.Length; i ++)
            {              
                if(i == myClub.KitStyle - 1)
                {
                    Kits[i].gameObject.SetActive(true);
                    Kits[i].SetColors(Utils.HexToColor(myClub.Color1), Utils.HexToColor(myClub.Color2));
                } 
                else 
                {
                    Kits[i].gameObject.SetActive(false);
                }
            }

            UpdateText();

            // Demand is the fanbase scaled by fan desire and truncated, for example 20000 × 0.75 =
            // 15000.
            int ticketDemands = (int)(myClub.Fanbase * myClub.FanDesire);

            if (ticketDemand != null)
            {
                ticketDemand.text = ticketDemands.ToString("#,#");
            }

            int capacity = myClub.GetCapacity();
            if (capacityText != null)
            {
                capacityText.text = capacity.ToString("#,#");
            }

            if (shortageSurplus != null)
            {   
                // Shortage and surplus are both shown as an absolute difference, so capacity 12000
                // with demand 15000 shows "3,000". A zero difference uses plain ToString because
                // "#,#" would print nothing for 0.
                if (Mathf.Abs(capacity - ticketDemands) == 0)
                {
                    shortageSurplus.text = Mathf.Abs(capacity - ticketDemands).ToString();
                }
                else 
                {
                    shortageSurplus.text = Mathf.Abs(capacity - ticketDemands).ToString("#,#");
                }
            }

            if (averageGateRecipts != null)
            {
                // The receipts are truncated to a whole number before currency formatting.
                averageGateRecipts.text = string.Format("{0}", Utils.GetFormattedCurrency((int)myClub._financeController.GetGateReceiptsPerGame()));
            }

            if (fansConfidenceText != null)
            {
                // Fan confidence comes from the current user's data, not from the club.
                fansConfidenceText.text = DataManager.Instance.CurrentUser.FansConfidenceInManager.ToString();
            }

            if (fansAvatar != null && myClub != null)
            {
                fansAvatar.SetPlayerClothes(1, Utils.HexToColor(myClub.Color1), Utils.HexToColor(myClub.Color1)); 
            }

            if (averageWeeklyCommercialRevenue != null)
            {
                averageWeeklyCommercialRevenue.text = Utils.GetFormattedCurrency(myClub._financeController.GetWeeklyCommercialIncome());
            }

            if (averageMatchdayMerchRevenue != null)
            {
                averageMatchdayMerchRevenue.text = string.Format("{0}", Utils.GetFormattedCurrency((int)myClub._financeController.GetMerchRevenuePerGame()));
            }

            if (stadiumFacilitiesLevel != null)
            {
                stadiumFacilitiesLevel.text = myClub.FacilitiesLevel.ToString();
            }

        }
    }

    public void UpdateText() 
    {          
        if (averageTicketPrice != null)
        {
            // The user's stored GatePrice integer is cast to the gate price enum, turned into the
            // actual price, and truncated before formatting.
            averageTicketPrice.text = Utils.GetFormattedCurrency((int)FinanceController.GetActualTicketPrice((User.GatePriceEnum)DataManager.Instance.CurrentUser.GatePrice));
        }
    }
}
