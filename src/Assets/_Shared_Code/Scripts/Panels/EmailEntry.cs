using UnityEngine;
using UnityEngine.UI;

// A row of the mail box: who sent the mail, its subject and the day it came; pressing it opens the mail
public class EmailEntry : MonoBehaviour
{
    public Text _senderText;
    public Text _headerText;
    public Text _dateText;
    public GameObject _unreadIcon;
    public MailDisplay_Panel _mailDisplay;

    private Mail _mail;

    public void SetMail(Mail mail)
    {
        _mail = mail;

        _senderText.text = _mail._sender;
        _headerText.text = _mail.GetHeader();
        _dateText.text = _mail._sendDate;
        _unreadIcon.SetActive(_mail.IsUnread());
    }

    public Mail GetMail()
    {
        return _mail;
    }

    public void Pressed()
    {
        _mailDisplay.SetMail(_mail);
        _mailDisplay.BringIn();

        _unreadIcon.SetActive(_mail.IsUnread());
    }
}
