/*
 * Fills a staff mail body with its text and staff card, then shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffPreviewMail : MailBodyOption
{
    public StaffMailDataCard _staffPreview;
    public Text _body;

    public void ShowMail(string body, Staff staff)
    {
        _staffPreview.SetStaff(staff);
        _body.text = body;
        gameObject.SetActive(true);
    }
}
