/*
 * Shows a plain mail body by setting its text and activating it.
 */
using UnityEngine;
using UnityEngine.UI;

public class StandardMail : MailBodyOption
{
    public Text _body;
    
	public void ShowMail(string body)
    {
        _body.text = body;
        gameObject.SetActive(true);
    }
}
