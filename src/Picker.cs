/*
 * Scroll list subclass holding an inspector-set selected index and highlight image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Picker : ManagedScrollList 
{
	[SerializeField]
	int _selectedIndex;

	[SerializeField]
	Image _selectionHighlight;
	   
	public void OnSelect()
	{

	}
}
