/*
 * Scroll item that displays any data value as text and destroys its own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickerItem_Text : ManagedScrollItem
{
	[SerializeField]
	RectTransform _rect;

	[SerializeField]
	Text _textField;

	public override RectTransform GetRect()
	{
		return _rect;
	}

	public override void UpdateData<T>(T data)
	{
		// Null data leaves the previous text in place.
		if (data != null)
		{
			_textField.text = data.ToString();
		}
	}

	public override void Destroy()
	{
		Destroy(gameObject);
	}
}
