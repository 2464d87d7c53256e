/*
 * Pop-up that holds tier upgrade button references and an avatar; bringing it in only runs the
 * base panel behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeTierPopUp : BasePanel
{
    public Avatar avatar;

    public Text UpgradeToNextTierBtnText = default;
    public GameObject upgradeToTier1Btn = default;
    public GameObject upgradeToNextTierBtn = default;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
    }
}
