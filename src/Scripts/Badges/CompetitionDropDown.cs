/*
 * Sets up a competition dropdown entry on Start from its id text: a known competition shows its
 * name and badge, while an id with no name is shown as-is with the badge hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompetitionDropDown : MonoBehaviour
{
    public Text id;
    public Text label;
    public CompetitionBadge badge;

    private bool allCompetitions;
    private void Start()
    {
        if (id != null)
        {
            allCompetitions = false;
            // allCompetitions becomes true only inside this check, so with no label assigned the
            // badge is always shown.
            if (label != null)
            {
                if (CompetitionManager.GetCompetitionName(id.text).Length > 0)
                {
                    label.text = CompetitionManager.GetCompetitionName(id.text);
                }
                else
                {
                    allCompetitions = true;
                    label.text = id.text;
                }
            }

            if (badge != null)
            {
                if (allCompetitions)
                {
                    badge.gameObject.SetActive(false);
                }
                else
                {
                    badge.gameObject.SetActive(true);
                    badge.SetCompetition(id.text);
                }
            }
        }
    }
}
