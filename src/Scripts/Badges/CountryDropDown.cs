/*
 * Chooses the icon for a dropdown entry from its visible label text. Start passes the label,
 * competition badge and country image to the static SetBadge, which compares the text with
 * localized names. Your_Club and each country show a country badge image through AvatarManager and
 * hide the competition badge. The two European competitions hide the country image and show the
 * badge for a competition id. Because SetBadge is static, other code can also call it for entries
 * without this component.
 */
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class CountryDropDown : MonoBehaviour
{
    public Image _countryImage;
    public CompetitionBadge badge;
    public Text label;
    
    private Country country;
    private void Start()
    {
        // All three references must be assigned for Start to do anything, although SetBadge itself
        // tolerates a null badge.
        if (badge != null && label != null && _countryImage != null)
        {
            SetBadge(label.text, badge, _countryImage);
        }
    }
    
    /// <summary>
    /// labelText must not be null, since Equals is called on it; _countryImage must be non-null for
    /// anything to happen, while badge may be null.
    /// </summary>
    public static void SetBadge(string labelText, CompetitionBadge badge, Image _countryImage)
    {
        if (_countryImage != null)
        {
            // Matching uses the current localized strings, so the label must be in the active
            // language; text that matches nothing changes neither image. Your_Club is checked
            // first, so it wins if its text equals a country name.
            if (labelText.Equals(I2.Loc.ScriptLocalization.Your_Club))
            {
                // Your_Club uses the user's club country; with no club the country image keeps its
                // current content while the badge is still hidden.
                Club _myClub = GameController.Instance.GetMyClub();

                if (_myClub != null)
                {
                    SetBadge(_myClub.Country, _countryImage);
                }

                if (badge != null)
                {
                    badge.gameObject.SetActive(false);
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.England))
            {
                // Country branches set the image through the Country overload and never change the
                // country image's active state themselves.
                SetBadge(Country.England, _countryImage);
                if (badge != null)
                {
                    badge.gameObject.SetActive(false);
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.France))
            {
                SetBadge(Country.France, _countryImage);
                if (badge != null)
                {
                    badge.gameObject.SetActive(false);
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.Germany))
            {
                SetBadge(Country.Germany, _countryImage);
                if (badge != null)
                {
                    badge.gameObject.SetActive(false);
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.Italy))
            {
                SetBadge(Country.Italy, _countryImage);
                if (badge != null)
                {
                    badge.gameObject.SetActive(false);
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.Spain))
            {
                SetBadge(Country.Spain, _countryImage);
                if (badge != null)
                {
                    badge.gameObject.SetActive(false);
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.Argentina))
            {
                SetBadge(Country.Argentina, _countryImage);
                if (badge != null)
                {
                    badge.gameObject.SetActive(false);
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.Brazil))
            {
                SetBadge(Country.Brazil, _countryImage);
                if (badge != null)
                {
                    badge.gameObject.SetActive(false);
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.Mexico))
            {
                SetBadge(Country.Mexico, _countryImage);
                if (badge != null)
                {
                    badge.gameObject.SetActive(false);
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.Netherlands))
            {
                SetBadge(Country.Netherlands, _countryImage);
                if (badge != null)
                {
                    badge.gameObject.SetActive(false);
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.Portugal))
            {
                SetBadge(Country.Portugal, _countryImage);
                if (badge != null)
                {
                    badge.gameObject.SetActive(false);
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.Russia))
            {
                SetBadge(Country.Russia, _countryImage);
                if (badge != null)
                {
                    badge.gameObject.SetActive(false);
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.Turkey))
            {
                SetBadge(Country.Turkey, _countryImage);
                if (badge != null)
                {
                    badge.gameObject.SetActive(false);
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.Scotland))
            {
                SetBadge(Country.Scotland, _countryImage);
                if (badge != null)
                {
                    badge.gameObject.SetActive(false);
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.USA))
            {
                SetBadge(Country.US, _countryImage);
                if (badge != null)
                {
                    badge.gameObject.SetActive(false);
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.ChampionsLeague))
            {
                // The country image is hidden rather than cleared, and the badge is activated
                // before SetCompetition is given the competition id.
                _countryImage.gameObject.SetActive(false);
                if (badge != null)
                {
                    badge.gameObject.SetActive(true);
                    badge.SetCompetition("UEFA_1");                    
                }
            }
            else if (labelText.Equals(I2.Loc.ScriptLocalization.UEFACup))
            {
                // Same handling as the Champions League entry, with the second competition id.
                _countryImage.gameObject.SetActive(false);
                if (badge != null)
                {
                    badge.gameObject.SetActive(true);
                    badge.SetCompetition("UEFA_2");                    
                }
            }
        }
    }

    /// <summary>
    /// The Country value is passed to AvatarManager as its int value, so the enum's numbering must
    /// match what SetCountryBadge expects.
    /// </summary>
    public static void SetBadge(Country country, Image _countryImage)
    {
        AvatarManager.Instance.SetCountryBadge((int) country, _countryImage);
    }
}
