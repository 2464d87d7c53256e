/*
 * Pop-up offering coaching badge upgrades. On a manager-driven BringIn it shows only the buttons
 * at or above the user's current coaching level, then swaps some of them for discount buttons.
 * OnDoUpgrade applies the chosen level and refreshes the profile panel. When a club exists it also
 * shows a ticker message and raises morale, then it dismisses the pop-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeCoachingBadgePopUp : BasePanel
{
    public Button[] coahcingButtons;
    public Button[] discountButtons;

    public MyProfilePanel profilePanel;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if (calledByManager == true)
        {
            int badge = DataManager.Instance.CurrentUser.GetCoachingLevel();

            for (int i = 0; i < coahcingButtons.Length; i++)
            {
                // Button i stands for level i + 1; with badge 3, buttons 0 and 1 are hidden and
                // button 2 onward is shown.
                if (i + 1 >= badge)
                {
                    coahcingButtons[i].gameObject.SetActive(true);
                }
                else
                {
                    coahcingButtons[i].gameObject.SetActive(false);
                }
            }

            HandleDiscountBadges(badge);
        }
    }

    public void HandleDiscountBadges(int coachingLevel)
    {
        // All discount buttons are hidden first, so only the ones the switch turns on stay
        // visible.
        for (int i = 0; i < discountButtons.Length; i++)
        {
            if (discountButtons[i] != null)
            {
                discountButtons[i].gameObject.SetActive(false);
            }
        }

        // Level 2 swaps button 2, level 3 swaps button 3, level 4 swaps buttons 3 and 4, and level
        // 5 swaps button 4; any other level shows no discount button.
        switch (coachingLevel)
        {
            case 2:
                {
                    if (coahcingButtons[2] != null && discountButtons[2] != null)
                    {
                        coahcingButtons[2].gameObject.SetActive(false);
                        discountButtons[2].gameObject.SetActive(true);
                    }
                    break;
                }
            case 3:
                {
                    if (coahcingButtons[3] != null && discountButtons[3] != null)
                    {
                        coahcingButtons[3].gameObject.SetActive(false);
                        discountButtons[3].gameObject.SetActive(true);
                    }
                    break;
                }
            case 4:
                {
                    if (coahcingButtons[3] != null && discountButtons[3] != null)
                    {
                        coahcingButtons[3].gameObject.SetActive(false);
                        discountButtons[3].gameObject.SetActive(true);
                    }

                    if (coahcingButtons[4] != null && discountButtons[4] != null)
                    {
                        coahcingButtons[4].gameObject.SetActive(false);
                        discountButtons[4].gameObject.SetActive(true);
                    }
                    break;
                }
            case 5:
                {
                    if (coahcingButtons[4] != null && discountButtons[4] != null)
                    {
                        coahcingButtons[4].gameObject.SetActive(false);
                        discountButtons[4].gameObject.SetActive(true);
                    }
                    break;
                }
        }
    }

    public void OnDoUpgrade(int level)
    {
        // The profile text is refreshed after the upgrade so it reflects the new level.
        DataManager.Instance.CurrentUser.UpgradeToLevel(level);

        if (profilePanel != null)
        {
            profilePanel.UpdateText();
        }

        Club playersClub = GameController.Instance.GetMyClub();
        if (playersClub != null)
        {
            // The ticker message and the morale boost happen only when the player has a club;
            // Dismiss runs either way.
            PanelManager.Instance.ShowTickerTapeMessage(playersClub, TickerTapeEntry.TickerTapePanelType.UpgradeCoachingBadge1, I2.Loc.ScriptLocalization.Decline, I2.Loc.ScriptLocalization.Accept, 1, -1, -1, -1, false);
            MoraleManager.IncreaseMoraleAfterBadgeUpgrade();
        }

        Dismiss();
    }

    public void RestorePurchases()
    {
        StoreManager.Instance.RestorePurchases();
    }
}
