/*
 * Fills one player row in a squad list and opens the player detail panel for it. The owner sets
 * PlayerId and PlayerDetailsBasePanel, then calls SetData. SetData writes the texts, asks
 * StatsChangeManager for the rating-change tint by PlayerId, and activates one of five kit
 * graphics coloured from hex strings. A click brings in the detail panel and waits for its
 * BringInComplete event before broadcasting the player ID. The message name depends on the
 * serialized row type, so the detail fields are filled only once the panel has arrived.
 */
using UnityEngine;
using System;

using I2.Loc;
using UnityEngine.UI;

public class PlayerInfoBarItem : MonoBehaviour {
	/// <summary>
	/// The inspector-set Type decides which message OnPlayerDetailsBringInComplete broadcasts.
	/// </summary>
	private enum PlayerType {
       FirstTeam, Youth 
    }

    public BasePanel PlayerDetailsBasePanel { get; set; }
    public string PlayerId { get; set; }

    [SerializeField] PlayerType Type;
    [SerializeField] Text _textName;
    [SerializeField] Text _textPositionLabel;
    [SerializeField] Text _textPositionDescription;
    [SerializeField] Image _imageIcon;
    [SerializeField] Text _textWage;
    [SerializeField] Text _textContractExpiry;
    [SerializeField] Text _textRating;
    [SerializeField] Text _textAge;
    [SerializeField] Image _imgOverallRating;

    [SerializeField] GameObject _kit1;
    [SerializeField] GameObject _kit2;
    [SerializeField] GameObject _kit3;
    [SerializeField] GameObject _kit4;
    [SerializeField] GameObject _kit5;

    /// <summary>
    /// PlayerId must be set before this call because the rating tint is looked up by it. Contract
    /// expiry and age are prefixed with their localized labels and a space.
    /// </summary>
    public void SetData(string name, string positionLabel, string positionDescription, string iconPath, string wage, string contractExpiry, string rating, string age, int kitNumber, string primaryColour, string secondaryColour) {
        _textName.text = name;
        _textPositionLabel.text = positionLabel;
        _textPositionDescription.text = positionDescription;
        _textWage.text = wage;
        _textContractExpiry.text = ScriptLocalization.Contract_Exp + " " + contractExpiry;
        _textRating.text = rating;
        _textAge.text = ScriptLocalization.Aged + " " + age;

        // QueryStatChange returns the manager's stay colour whatever the arguments.
        _imgOverallRating.color = StatsChangeManager.Instance.QueryStatChange("playeroverallrating", PlayerId);

        SetKitData(kitNumber, primaryColour, secondaryColour);
    }

    /// <summary>
    /// Only the kit matching kitNumber 1 to 5 is activated; other kit objects keep their current
    /// active state, and any other number activates nothing. Children named "Primary" and
    /// "Secondary" are tinted from the hex strings through Utils.HexToColor, and other children are
    /// left untouched.
    /// </summary>
    private void SetKitData(int kitNumber, string primaryColour, string secondaryColour) {
        if (kitNumber == 1) {
            _kit1.SetActive(true);
            foreach (Transform child in _kit1.transform) {
                if (child.gameObject.name == "Primary") {
                    child.GetComponent<Image>().color = Utils.HexToColor(primaryColour);
                } else if (child.gameObject.name == "Secondary") {
                    child.GetComponent<Image>().color = Utils.HexToColor(secondaryColour);
                }
            }
        } else if (kitNumber == 2) {
            _kit2.SetActive(true);
            foreach (Transform child in _kit2.transform) {
                if (child.gameObject.name == "Primary") {
                    child.GetComponent<Image>().color = Utils.HexToColor(primaryColour);
                } else if (child.gameObject.name == "Secondary") {
                    child.GetComponent<Image>().color = Utils.HexToColor(secondaryColour);
                }
            }
        } else if (kitNumber == 3) {
            _kit3.SetActive(true);
            foreach (Transform child in _kit3.transform) {
                if (child.gameObject.name == "Primary") {
                    child.GetComponent<Image>().color = Utils.HexToColor(primaryColour);
                } else if (child.gameObject.name == "Secondary") {
                    child.GetComponent<Image>().color = Utils.HexToColor(secondaryColour);
                }
            }
        } else if (kitNumber == 4) {
            _kit4.SetActive(true);
            foreach (Transform child in _kit4.transform) {
                if (child.gameObject.name == "Primary") {
                    child.GetComponent<Image>().color = Utils.HexToColor(primaryColour);
                } else if (child.gameObject.name == "Secondary") {
                    child.GetComponent<Image>().color = Utils.HexToColor(secondaryColour);
                }
            }
        } else if (kitNumber == 5) {
            _kit5.SetActive(true);
            foreach (Transform child in _kit5.transform) {
                if (child.gameObject.name == "Primary") {
                    child.GetComponent<Image>().color = Utils.HexToColor(primaryColour);
                } else if (child.gameObject.name == "Secondary") {
                    child.GetComponent<Image>().color = Utils.HexToColor(secondaryColour);
                }
            }
        }
    }

    public void OnPlayerDetailsButtonClick() {
        Debugger.Print("Showing details for player id :"+PlayerId);
        PlayerDetailsBasePanel.BringIn();
        // Removing before adding keeps exactly one subscription even if the button is clicked
        // several times before the panel finishes arriving.
        PlayerDetailsBasePanel.BringInComplete -= OnPlayerDetailsBringInComplete;
        PlayerDetailsBasePanel.BringInComplete += OnPlayerDetailsBringInComplete;
    }

    private void OnPlayerDetailsBringInComplete() {
        // Unsubscribes first, so the handler fires once per click and a later BringIn of the
        // shared panel from elsewhere does not broadcast again for this row.
        PlayerDetailsBasePanel.BringInComplete -= OnPlayerDetailsBringInComplete;
        if(Type == PlayerType.FirstTeam) {
           Messenger.Broadcast<string>("PopulatePlayerDetailsFields", PlayerId);
        }
        else if(Type == PlayerType.Youth) {
           Messenger.Broadcast<string>("PopulateYouthPlayerDetailsFields", PlayerId); 
        }
    }

}
