/*
 * A panel for one staff member's details, with serialized Text fields for identity, contract and
 * coaching information. Its BringIn only runs the BasePanel behaviour and writes none of these
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaffDataPanel : BasePanel
{


    [SerializeField] private Text _staffName;
    [SerializeField] private Text _clubName;
    [SerializeField] private Text _role;
    [SerializeField] private Text _age;
    [SerializeField] private Text _nationality;
    [SerializeField] private Text _sage;
    [SerializeField] private Text _contractExpiry;

    [SerializeField] private Text _tier;
    [SerializeField] private Text _coachingLevel;
    [SerializeField] private Text _managementStyle;
    [SerializeField] private Text _playingStyle;
    [SerializeField] private Text _preferredFormation;
    [SerializeField] private Text _tactics;
    [SerializeField] private Text _mentality;

    [SerializeField] private Text _stat1;
    [SerializeField] private Text _stat2;
    [SerializeField] private Text _stat3;
    [SerializeField] private Text _stat4;


    /// <summary>
    /// calledByManager is passed straight to BasePanel. No text on this panel is set here, so the
    /// labels keep whatever they already hold.
    /// </summary>
    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);
    }

}
