/*
 * Shows a sponsor's image on a mail preview card, chosen by sponsor index.
 */
using UnityEngine;
using I2.Loc;
using UnityEngine.UI;

public class SponsorMailDataCard : MonoBehaviour
{
    Staff _staff;

    public Image sponsorImage;

    int sponsor;

    public void SetSponsor(int newSponsor)
    {
        // -1 means no sponsor, so the stored index and the current sprite are left as they were.
        if(newSponsor != -1)
        {
            sponsor = newSponsor;
            sponsorImage.sprite = SponsorshipManager.GetSponsorImage(sponsor);
        }
    }

    public void Pressed()
    {
    }
}
