/*
 * Lists mail that has already appeared, newest first, and highlights the mail shown in the display
 * panel. On a manager-driven BringIn it rebuilds the list, opens any pending mailOnLoad once, then
 * selects the matching entry. Dismissal clears the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MailBox_Panel : BasePanel
{
    public ScrollList _mailList = default;
    public EmailEntry _mailEntry = default;
    public MailDisplay_Panel mailDisplay = default;
    /// <summary>
    /// Mail that SetMailOnLoad queues for the next manager-driven BringIn; it is cleared once shown
    /// so it opens only once.
    /// </summary>
    public Mail mailOnLoad = default;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager == true)
        {
            PopulateList();
            if (mailOnLoad != null)
            {
                mailDisplay.SetMail(mailOnLoad);
                mailDisplay.BringIn();
                mailOnLoad = null;
            }
            UpdateSelected();
        }
    }

    public void PopulateList()
    {
        List<Mail> mail = MailManager.GetMail(false);

        // Sorted oldest first by appear date, then ID, so that the backwards loop adds entries
        // newest first.
        mail = mail.OrderBy(m => m._appearDate).ThenBy(m => m._mailID).ToList();

        _mailList.ClearList(true);

        DateTime date = DateManager.GetDate();

        for (int i = mail.Count - 1; i >= 0; i--)
        {
            // Mail dated after the current game date is skipped.
            if (mail[i]._appearDate <= date)
            {
                EmailEntry mailItem = Instantiate(_mailEntry);
                mailItem.SetMail(mail[i]);

                _mailList.AddItem(mailItem.gameObject);
            }
        }
    }

    public override void DismissCompleteEvent()
    {
        base.DismissCompleteEvent();

        _mailList.ClearList(true);
    }

    public void UpdateSelected()
    {
        Mail mail = mailDisplay.GetMail();

        if (mail != null)
        {
            // Every entry whose mail matches the displayed mail gets both Select and OnSelect.
            for (int i = 0; i < _mailList.Count(); i++)
            {
                EmailEntry mailEntry = _mailList.GetItem(i).GetComponent<EmailEntry>();
                if (mailEntry != null && mailEntry.GetMail() == mail)
                {
                    Button button = mailEntry.GetComponent<Button>();

                    if (button != null)
                    {
                        button.Select();
                        button.OnSelect(null);
                    }
                }
            }
        }
    }

    public void SetMailOnLoad(Mail mail)
    {
        mailOnLoad = mail;
    }
}
