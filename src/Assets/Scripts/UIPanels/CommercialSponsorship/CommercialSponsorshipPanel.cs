/*
 * Fills the commercial sponsorship screen for the user's club each time the panel manager brings
 * it in. BringIn walks sponsorship types 0 to 5. For each type it reads the sponsor id, expiry and
 * annual revenue from the club's finance controller and hands them to SetSponsorInfo, which writes
 * the matching slot's texts and logo. It then fills three optional revenue totals and shows only
 * the kit model matching the club's kit style, tinted with the club colours. Nothing is refreshed
 * when the manager did not make the call or the club is null.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CommercialSponsorshipPanel : BasePanel
{
    public Text kitSponsorRevenue;
    public Text kitSponsorExpiry;
    public Image kitSponsorImage;

    public Text shirtSponsorRevenue;
    public Text shirtSponsorExpiry;
    public Image shirtSponsorImage;
    public Image shirtSponsorImageLarge;
    
    public Text partner1Revenue;
    public Text partner1Expiry;
    public Image partner1Image;

    public Text partner2Revenue;
    public Text partner2Expiry;
    public Image partner2Image;

    public Text partner3Revenue;
    public Text partner3Expiry;
    public Image partner3Image;

    public Text SponsorshipRevenue;
    public Text adRevenue;
    public Text mainSponsorsRevenue;

    /// <summary>
    /// One kit model per kit style, in style order; index i shows style i + 1.
    /// </summary>
    public KitColorer[] Kits;
    
    public ClubBadge _badge;
    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
        
        if (calledByManager)
        {
            Club _userClub = GameController.Instance.GetMyClub();

            if (_userClub != null)
            {
                if (_badge != null)
                {
                    _badge.SetBadge(_userClub);
                }

                // A sponsor id of -1 means the slot is empty, so the slot is still passed through
                // with a blank expiry and zero revenue to clear whatever was shown before.
                for (int i = 0; i < 6; i++)
                {
                    int sponsorId = _userClub._financeController.GetSponsor((SponsorshipType) i);
                    
                    if (sponsorId != -1)
                    {
                        DateTime expiry = _userClub._financeController.GetSponsorExpiry((SponsorshipType)i);
                        int annualRevenue = _userClub._financeController.GetSponsorshipRevenue((SponsorshipType)i, true);
                        
                        // In .NET custom date formats the slash stands for the current culture's
                        // date separator, so the shown separator can vary by culture; month and
                        // day get no leading zero.
                        SetSponsorInfo((SponsorshipType)i, sponsorId, expiry.ToString("M/d/yyyy"), annualRevenue);
                    }
                    else
                    {
                        SetSponsorInfo((SponsorshipType)i, -1, "", 0);
                    }
                }
               
                
                if (SponsorshipRevenue != null)
                {
                    // The figure shown is whatever the finance controller returns when asked for
                    // SponsorshipType.max.
                    SponsorshipRevenue.text = Utils.GetFormattedCurrency(_userClub._financeController.GetSponsorshipRevenue(SponsorshipType.max, true));
                }
                
                if (adRevenue != null)
                {
                    int annualRevenue = 0;
                    // Advertising revenue is the ten stadium advertiser slots, indices 0 to 9,
                    // plus the naming-rights deal; naming rights is counted here and left out of
                    // the main sponsors total below.
                    for (int i = 0; i < 10; i++)
                    {
                        annualRevenue += _userClub._financeController.GetStadiumAdvertiserRevenue(i);
                    }

                    annualRevenue += _userClub._financeController.GetSponsorshipRevenue(SponsorshipType.NamingRights, true);
                    
                    adRevenue.text = Utils.GetFormattedCurrency(annualRevenue);
                }
                
                if (mainSponsorsRevenue != null)
                {
                    int annualRevenue = 0;
                    for (int i = 0; i < 6; i++)
                    {
                        // Skipping NamingRights keeps it out of this figure; for example kit
                        // 500000, shirt 300000 and naming rights 200000 give 800000 here.
                        if (i != (int) SponsorshipType.NamingRights)
                        {
                            annualRevenue += _userClub._financeController.GetSponsorshipRevenue((SponsorshipType) i, true);
                        }
                    }

                    mainSponsorsRevenue.text = Utils.GetFormattedCurrency(annualRevenue);
                }

                for (int i = 0; i < Kits.Length; i++)
                {
                    // KitStyle is one-based: style 2 activates Kits[1]. A style of 0 or above
                    // Kits.Length matches no index, so every kit is hidden.
                    if (i == _userClub.KitStyle - 1)
                    {
                        Kits[i].gameObject.SetActive(true);
                        Kits[i].SetColors(Utils.HexToColor(_userClub.Color1), Utils.HexToColor(_userClub.Color2));
                    
                    }
                    else
                    {
                        Kits[i].gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlike the totals above, the per-slot Text and Image fields are used without null checks, so
    /// each one for Kit, ShirtS and Partner1 to Partner3 must be assigned. A type with no case,
    /// NamingRights among them, updates nothing.
    /// </summary>
    private void SetSponsorInfo(SponsorshipType type, int sponsor, string expiry, int annualRevenue)
    {
        bool sponsorShowing = false;
        Sprite sponsorImage = null;
        // The logo is fetched only for a real sponsor; for -1 the sprite stays null and the image
        // object is hidden.
        if (sponsor != -1)
        {
            sponsorImage = SponsorshipManager.GetSponsorImage(sponsor);
            sponsorShowing = true;
        }
        
        switch (type)
        {
            case SponsorshipType.Kit:

                kitSponsorRevenue.text = Utils.GetFormattedCurrency(annualRevenue);
                kitSponsorExpiry.text = expiry;
                kitSponsorImage.sprite = sponsorImage;
                kitSponsorImage.gameObject.SetActive(sponsorShowing);
                break;
            case SponsorshipType.ShirtS:
                
                shirtSponsorRevenue.text = Utils.GetFormattedCurrency(annualRevenue);
                shirtSponsorExpiry.text = expiry;
                shirtSponsorImage.sprite = sponsorImage;
                shirtSponsorImage.gameObject.SetActive(sponsorShowing);
                // The shirt sponsor logo appears twice, in the small slot and on the large image.
                shirtSponsorImageLarge.sprite = sponsorImage;
                shirtSponsorImageLarge.gameObject.SetActive(sponsorShowing);
                break;
            case SponsorshipType.Partner1:
                
                partner1Revenue.text = Utils.GetFormattedCurrency(annualRevenue);
                partner1Expiry.text = expiry;
                partner1Image.sprite = sponsorImage;
                partner1Image.gameObject.SetActive(sponsorShowing);
                break;
            case SponsorshipType.Partner2:
                
                partner2Revenue.text = Utils.GetFormattedCurrency(annualRevenue);
                partner2Expiry.text = expiry;
                partner2Image.sprite = sponsorImage;
                partner2Image.gameObject.SetActive(sponsorShowing);
                break;
            case SponsorshipType.Partner3:
                
                partner3Revenue.text = Utils.GetFormattedCurrency(annualRevenue);
                partner3Expiry.text = expiry;
                partner3Image.sprite = sponsorImage;
                partner3Image.gameObject.SetActive(sponsorShowing);
                break;
        }
    }
}
