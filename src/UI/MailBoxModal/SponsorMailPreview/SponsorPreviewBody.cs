/*
 * Fills a sponsor mail body with its text and sponsor card, then shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SponsorPreviewBody : MailBodyOption
{
    public SponsorMailDataCard _sponsorPreview;
    public Text _body;

    public void ShowMail(string body, int sponsor)
    {
        _sponsorPreview.SetSponsor(sponsor);
        _body.text = body;
        gameObject.SetActive(true);
    }
}
