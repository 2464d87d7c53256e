/*
 * Keeps a Text component showing the current user's coin balance, subscribing to that user's
 * BalanceChanged while enabled and unsubscribing when disabled.
 */
using UnityEngine;

[RequireComponent(typeof(UnityEngine.UI.Text))]
public class CurrencyDisplay : MonoBehaviour 
{
	UnityEngine.UI.Text _textField = null;
	
	void  OnEnable()
	{
		if(_textField == null)
		{
			_textField = (UnityEngine.UI.Text)this.gameObject.GetComponent( typeof(UnityEngine.UI.Text) );
		}
		User currentUser = DataManager.Instance.CurrentUser;
		// With no user at enable time there is no subscription, and the text stays as it is until
		// the next enable.
		if(currentUser != null)
		{
			currentUser.BalanceChanged += UpdateText;
			UpdateText();
		}
	}
	
	void OnDisable()

	{
		// Guards against a missing DataManager instance when unsubscribing.
		if(DataManager.Instance != null)
		{
			User currentUser = DataManager.Instance.CurrentUser;
			if(currentUser != null)
			{
				currentUser.BalanceChanged -= UpdateText;
			}
		}
	}
	
	void UpdateText()
	{
		_textField.text = DataManager.Instance.CurrentUser.GetCoinBalance().ToString();
	}

}
