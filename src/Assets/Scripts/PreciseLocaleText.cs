/*
 * At start, writes the device's language ID, language, region, currency code and currency symbol
 * from PreciseLocale into this object's Text.
 */
using UnityEngine;

using UnityEngine.UI;

public class PreciseLocaleText : MonoBehaviour {
    
    void Start () {
        this.GetComponent<Text>().text = string.Format (
			"LANGUAGE ID: {0} \n" +
			"LANGUAGE: {1} \n" +
			" REGION: {2} \n" +
			" CURRENCY CODE: {3} \n" +
			" CURRENCY SYMBOL: {4}",

			PreciseLocale.GetLanguageID(),
			PreciseLocale.GetLanguage(),
			PreciseLocale.GetRegion(),
			PreciseLocale.GetCurrencyCode(),
			PreciseLocale.GetCurrencySymbol()
		);
	}
}
