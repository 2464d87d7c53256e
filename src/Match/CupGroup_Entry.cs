/*
 * Fills four league-style rows from a four-club cup group, numbering them 1 to 4 and giving the
 * first two rows a distinct tint.
 */
using UnityEngine;
using UnityEngine.UI;

public class CupGroup_Entry : MonoBehaviour
{
    public LeagueEntry[] _entries = new LeagueEntry[4];

	public void SetGroup(CupEntry[] clGroup)
    {
        // Null groups, groups not exactly four long, or groups with an empty first slot are
        // ignored, leaving the rows unchanged.
        if(clGroup == null || clGroup.Length != 4)
        {
            return;
        }

        if(clGroup[0] == null)
        {
            return;
        }

        for(int iIndex = 0; iIndex < 4; ++iIndex)
        {
            if(iIndex < 2)
            {
                _entries[iIndex].SetTint(new Color(0.686f, 0.867f, 0.992f));
            }
            else
            {
                _entries[iIndex].SetTint(Color.white);
            }
            _entries[iIndex].SetEntryInfo(clGroup[iIndex]._club, clGroup[iIndex]._info, iIndex + 1);
        }
    }
}
