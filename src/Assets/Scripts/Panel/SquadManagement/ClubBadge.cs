/*
 * Draws a two-layer club badge. It fetches a background and foreground sprite pair from
 * AvatarManager by badge index and tints each of the two Images. SetBadge(Club) works out the
 * index and colours from the club, while the other overload takes all three values directly from
 * the caller.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClubBadge : MonoBehaviour
{
    [SerializeField]
    Image _badgeBackground;
    [SerializeField]
    Image _badgeForeground;

    public void SetBadge(Club club)
    {
        Sprite badgeFore, badgeBack;
        if (club != null)
        {
            // Custom clubs use the badge stored on the current user instead of their ClubID.
            if (club.IsCustomClub())
            {
                AvatarManager.Instance.GetClubBadge(DataManager.Instance.CurrentUser.clubBadge, out badgeBack, out badgeFore);
            }
            else
            {
                AvatarManager.Instance.GetClubBadge(club.ClubID, out badgeBack, out badgeFore);
            }
            // Club colours are hex strings: Color1 tints the background layer and Color2 tints the
            // foreground layer.
            _badgeBackground.color = Utils.HexToColor(club.Color1);
            _badgeForeground.color = Utils.HexToColor(club.Color2);
        }
        else
        {
            // With no club, for example a player without a club on PlayerDataCard, it falls back
            // to fixed badge index 159 with white and gray.
            AvatarManager.Instance.GetClubBadge(159, out badgeBack, out badgeFore);
            _badgeBackground.color = Color.white;
            _badgeForeground.color = Color.gray;
        }

        _badgeBackground.sprite = badgeBack;
        _badgeForeground.sprite = badgeFore;

    }

    public void SetBadge(int index, Color color1, Color color2)
    {
        Sprite badgeFore, badgeBack;
        AvatarManager.Instance.GetClubBadge(index, out badgeBack, out badgeFore); 
        _badgeBackground.color = color1;
        _badgeForeground.color = color2;

        _badgeBackground.sprite = badgeBack;
        _badgeForeground.sprite = badgeFore;
    }
}
