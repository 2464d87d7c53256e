/*
 * Paints a competition badge from a competition ID string, picking the foreground sprite by the
 * ID's length and digits, and the two colours by its first letter. Length 1 shows badge 0 in red
 * on white. Lengths 3 and 5 show badge 0 with colours keyed by the first character. Length 4 reads
 * the first digit group: "1" shows badge 1 with the same letter colours, while "2" to "4" show
 * full-colour badges 2 to 4 with the background hidden. Length 6 handles the two UEFA IDs with
 * badges 5 and 6. Other lengths change nothing.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class CompetitionBadge : MonoBehaviour {
	[SerializeField] Image _badgeBackground;
	[SerializeField] Image _badgeForeground;

	/// <summary>
	/// compID must not be null. The same two images are reused on every call, so any branch that
	/// sets no colour or sprite keeps whatever the previous call left, e.g. an unlisted first
	/// letter keeps the old colours.
	/// </summary>
	public void SetCompetition(string compID)
	{
		int length = compID.Length;

		switch(length)
		{
            case 1:
                _badgeBackground.enabled = true;
                _badgeForeground.sprite = AvatarManager.Instance.GetCompetitionBadge(0);
                _badgeBackground.color = new Color(1f, 1f, 1f);
                _badgeForeground.color = new Color(1f, 0f, 0f);
                break;
			case 3:
			case 5:
                this._badgeBackground.enabled = true;
                _badgeForeground.sprite = AvatarManager.Instance.GetCompetitionBadge(0);
                // Several letters share one colour pair ('G', 'E' and 'T' all give white on red).
                // 'S' is split further by the second character.
                switch(compID[0])
				{
                    case 'I':
                        _badgeBackground.color = new Color(0.3294118f, 0.6431373f, 0.3568628f);
                        _badgeForeground.color = new Color(0.854902f, 0.3372549f, 0.3137255f);
                        break;
                    case 'G':
                        _badgeBackground.color = new Color(0.9019608f, 0.0f, 0.1921569f);
                        _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                        break;
                    
                    case 'F':
                        _badgeBackground.color = new Color(0.2666667f, 0.3921569f, 0.509804f);
                        _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                        break;
                    
                    case 'E':
                        _badgeBackground.color = new Color(0.9019608f, 0.0f, 0.1921569f);
                        _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                        break;

                    case 'S':
                        // An 'S' followed by anything other than '_' or 'C' sets no colours.
                        switch(compID[1])
                        {
                            case '_':
                                _badgeBackground.color = new Color(1.0f, 1.0f, 0.282353f);
                                _badgeForeground.color = new Color(0.8f, 0.172549f, 0.1686275f);
                                break;

                            case 'C':
                                _badgeBackground.color = new Color(0.003921569f, 0.0f, 0.6039216f);
                                _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                                break;
                        }
                        break;

                    case 'P':
                        _badgeBackground.color = new Color(0.7411765f, 0.0f, 0.1490196f);
                        _badgeForeground.color = new Color(0.1294118f, 0.6039216f, 0.2627451f);
                        break;

                    case 'N':
                        _badgeBackground.color = new Color(0.9960784f, 0.3960784f, 0.1686275f);
                        _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                        break;

                    case 'T':
                        _badgeBackground.color = new Color(0.9019608f, 0.0f, 0.1921569f);
                        _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                        break;

                    case 'R':
                        _badgeBackground.color = new Color(0.9019608f, 0.0f, 0.1921569f);
                        _badgeForeground.color = new Color(0.1921569f, 0.1803922f, 0.9294118f);
                        break;

                    case 'B':
                        _badgeBackground.color = new Color(0.0f, 0.5607843f, 0.2352941f);
                        _badgeForeground.color = new Color(0.9333333f, 0.7843137f, 0.2980392f);
                        break;

                    case 'A':
                        _badgeBackground.color = new Color(0.4823529f, 0.6588235f, 0.8196079f);
                        _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                        break;

                    case 'M':
                        _badgeBackground.color = new Color(0.1333333f, 0.6156863f, 0.2705882f);
                        _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                        break;

                    case 'U':
                       _badgeBackground.color = new Color(0.0f, 0.0f, 0.3529412f);
                        _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                        break;
                }
                break;
            case 4:
                // Splitting on runs of non-digits yields the digit groups, and only the first
                // character of element 1 is used. Example "AB1C" splits into ["", "1", ""], giving
                // "1"; "A12B" gives "12" and so "1". The ID must start with a non-digit and
                // contain a digit, otherwise element 1 is missing or empty and the indexing or
                // Substring throws.
                string part = Regex.Split(compID, @"\D+")[1].Substring(0,1);;
                switch (part)
				{
                    case "1":
                        _badgeBackground.enabled = true;
                        _badgeForeground.sprite = AvatarManager.Instance.GetCompetitionBadge(1);
                        // Same letter-to-colour table as the length 3/5 branch, drawn over badge
                        // sprite 1.
                        switch(compID[0])
                        {
                            case 'I':
                                _badgeBackground.color = new Color(0.3294118f, 0.6431373f, 0.3568628f);
                                _badgeForeground.color = new Color(0.854902f, 0.3372549f, 0.3137255f);
                                break;
                            case 'G':
                                _badgeBackground.color = new Color(0.9019608f, 0.0f, 0.1921569f);
                                _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                                break;
                            
                            case 'F':
                                _badgeBackground.color = new Color(0.2666667f, 0.3921569f, 0.509804f);
                                _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                                break;
                            
                            case 'E':
                                _badgeBackground.color = new Color(0.9019608f, 0.0f, 0.1921569f);
                                _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                                break;

                            case 'S':
                                switch(compID[1])
                                {
                                    case '_':
                                        _badgeBackground.color = new Color(1.0f, 1.0f, 0.282353f);
                                        _badgeForeground.color = new Color(0.8f, 0.172549f, 0.1686275f);
                                        break;

                                    case 'C':
                                        _badgeBackground.color = new Color(0.003921569f, 0.0f, 0.6039216f);
                                        _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                                        break;
                                }
                                break;

                            case 'P':
                                _badgeBackground.color = new Color(0.7411765f, 0.0f, 0.1490196f);
                                _badgeForeground.color = new Color(0.1294118f, 0.6039216f, 0.2627451f);
                                break;

                            case 'N':
                                _badgeBackground.color = new Color(0.9960784f, 0.3960784f, 0.1686275f);
                                _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                                break;

                            case 'T':
                                _badgeBackground.color = new Color(0.9019608f, 0.0f, 0.1921569f);
                                _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                                break;

                            case 'R':
                                _badgeBackground.color = new Color(0.9019608f, 0.0f, 0.1921569f);
                                _badgeForeground.color = new Color(0.1921569f, 0.1803922f, 0.9294118f);
                                break;

                            case 'B':
                                _badgeBackground.color = new Color(0.0f, 0.5607843f, 0.2352941f);
                                _badgeForeground.color = new Color(0.9333333f, 0.7843137f, 0.2980392f);
                                break;

                            case 'A':
                                _badgeBackground.color = new Color(0.4823529f, 0.6588235f, 0.8196079f);
                                _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                                break;

                            case 'M':
                                _badgeBackground.color = new Color(0.1333333f, 0.6156863f, 0.2705882f);
                                _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                                break;

                            case 'U':
                                _badgeBackground.color = new Color(0.0f, 0.0f, 0.3529412f);
                                _badgeForeground.color = new Color(1.0f, 1.0f, 1.0f);
                                break;
                        }
                        break;
                    case "2":
                        // Badges 2 to 4 carry their own colours, so the background is hidden and
                        // the foreground is reset to white to clear any tint left by an earlier
                        // call.
                        _badgeBackground.enabled = false;
                        _badgeForeground.color = new Color(1f, 1f, 1f);
                        _badgeForeground.sprite = AvatarManager.Instance.GetCompetitionBadge(2);
                        break;
                    case "3":
                        _badgeBackground.enabled = false;
                        _badgeForeground.color = new Color(1f, 1f, 1f);
                        _badgeForeground.sprite = AvatarManager.Instance.GetCompetitionBadge(3);
                        break;

                    case "4":
                        _badgeBackground.enabled = false;
                        _badgeForeground.color = new Color(1f, 1f, 1f);
                        _badgeForeground.sprite = AvatarManager.Instance.GetCompetitionBadge(4);
                        break;
                }
                break;
            case 6:
                // The background is hidden before the ID checks, so any other six-character ID
                // ends with no background and keeps the previous foreground.
                this._badgeBackground.enabled=false;
                if (compID == "UEFA_1") {
                    this._badgeBackground.enabled = false;
                    this._badgeForeground.color = new Color(1f, 1f, 1f);
                    this._badgeForeground.sprite = AvatarManager.Instance.GetCompetitionBadge(5);
                    return;
                } else if (compID == "UEFA_2") {
                    this._badgeBackground.enabled = false;
                    this._badgeForeground.color = new Color(1f, 1f, 1f);
                    this._badgeForeground.sprite = AvatarManager.Instance.GetCompetitionBadge(6);
                    return;
                }
                break;
		}
	}
}
