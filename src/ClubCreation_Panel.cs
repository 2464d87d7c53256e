/*
 * Runs a two-page wizard for a custom club. The first page takes the club and ground names, and
 * the second collects the badge and the kit; country and kit style come from toggle callbacks, and
 * the colours come from two sets of RGB sliders. The choices build up in a ClubCreationData
 * instance that BringIn resets, and _currentPage tracks which page Apply and Back act on. Create
 * then takes over an existing club chosen by GetCustomClubID, overwrites its identity, facilities,
 * finances and staff, and hands it to the orientation panel.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class ClubCreation_Panel : BasePanel
{
    /// <summary>
    /// A page counter that starts at 1; Apply moves it up, and Back moves it down but never below
    /// 1.
    /// </summary>
    private int _currentPage = 1;

    //Data
    private ClubCreationData club;
    /// <summary>
    /// Holds the player's choices until Create copies them onto a club; the field defaults match
    /// the values BringIn sets.
    /// </summary>
    public class ClubCreationData
    {
        public Country country = Country.England;
        public string clubName = string.Empty;
        public string groundName = string.Empty;
        public Color kitColor1 = Color.red;
        public Color kitColor2 = Color.white;
        public int kitStyle = 1;
    }

    //Naming components
    public InputField _clubName;
    public InputField _stadiumName;

    //Country components
    public ToggleGroup _countrySelect;

    //Kit components
    public ToggleGroup _kitSelect;
    public Slider _primaryRed,_primaryGreen, _primaryBlue;
    public Image _primaryPreview;
    public Slider _secondaryRed, _secondaryGreen, _secondaryBlue;
    public Image _secondaryPreview;
    /// <summary>
    /// _kitPreviews and _kitToggles are walked with the same index, so _kitToggles needs at least
    /// as many entries as _kitPreviews.
    /// </summary>
    public KitColorer[] _kitPreviews;
    public KitColorer[] _kitToggles;
    private int selectedBadge = 0;
    public ClubBadge[] _badgePreviews;
    public ClubBadge _selectedBadgePreview;


    /// <summary>
    /// Pages are used by position: Apply brings in element 1 after page one, and Back brings in
    /// element 0 from page two.
    /// </summary>
    public BasePanel[] _pages;

    public OrientationSelectPanel _orientationSelection;

    public override void BringIn(bool calledByManager)
    {
        base.BringIn(calledByManager);

        if(calledByManager)
        {
            // Each entry driven by the manager starts a fresh club on page one.
            _currentPage = 1;
            club = new ClubCreationData();
            club.clubName = string.Empty;
            club.country = Country.England;
            club.groundName = string.Empty;
            club.kitStyle = 1;
            club.kitColor1 = Color.red;
            club.kitColor2 = Color.white;

            // Slider values of 1, 0, 0 and 1, 1, 1 give the same red and white as the data
            // defaults; the two update calls then push those colours to every preview.
            _primaryRed.value = 1;
            _primaryGreen.value = 0;
            _primaryBlue.value = 0;
            _secondaryRed.value = 1;
            _secondaryGreen.value = 1;
            _secondaryBlue.value = 1;
            UpdatePrimary();
            UpdateSecondary();
        }         
    }

    public override void Update()
    {
        // Escape acts like the Back button, but it is ignored while the panel is mid-transition.
        if (IsTransitioning() == false)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                Back();
            }
        }
    }

    /// <summary>
    /// The kit style index starts at 1, so index 1 shows _kitPreviews[0]; an index of 0, or one
    /// above the array length, would fall outside the array.
    /// </summary>
    public void SetKitStyle(int index)
    {
        Debug.Log("Kit style set to: " + index);
        club.kitStyle = index;

        //disable all previews but selected one
        for (int i = 0; i < _kitPreviews.Length; i++)
        {
            if (_kitPreviews[i].gameObject.activeSelf)
            {
                _kitPreviews[i].gameObject.SetActive(false);
            }
        }
        _kitPreviews[index - 1].gameObject.SetActive(true);
    }

    public void SetBadge(int index)
    {
        selectedBadge = index;
        _selectedBadgePreview.SetBadge(index, club.kitColor1, club.kitColor2);
    }


    public void SetCountry(int index)
    {
        // Toggle indexes 1 to 14 each pick a country; any other value leaves the current country
        // unchanged.
        switch(index)
        {
            case 1:
                club.country = Country.England;
                break;
            case 2:
                club.country = Country.France;
                break;
            case 3:
                club.country = Country.Germany;
                break;
            case 4:
                club.country = Country.Italy;
                break;
            case 5:
                club.country = Country.Spain;
                break;
            case 6:
                club.country = Country.Portugal;
                break;
            case 7:
                club.country = Country.Netherlands;
                break;
            case 8:
                club.country = Country.Turkey;
                break;
            case 9:
                club.country = Country.Russia;
                break;
            case 10:
                club.country = Country.Scotland;
                break;
            case 11:
                club.country = Country.Brazil;
                break;
            case 12:
                club.country = Country.Argentina;
                break;
            case 13:
                club.country = Country.Mexico;
                break;
            case 14:
                club.country = Country.US;
                break;
        }
    }


    public void UpdatePrimary()
    {
        // The slider values go straight into Color's channels, which run from 0 to 1, and alpha
        // defaults to 1.
        club.kitColor1 = new Color(_primaryRed.value, _primaryGreen.value, _primaryBlue.value);
        _primaryPreview.color = club.kitColor1;
        for (int i = 0; i < _kitPreviews.Length; i++)
        {
            _kitPreviews[i].SetColors(club.kitColor1, club.kitColor2);
            _kitToggles[i].SetColors(club.kitColor1, club.kitColor2);
        }
        // The chosen badge and each badge preview are redrawn with the new colour pair, and
        // preview i always shows badge i.
        _selectedBadgePreview.SetBadge(selectedBadge, club.kitColor1, club.kitColor2);
        for (int i = 0; i < _badgePreviews.Length; i++)
        {
            _badgePreviews[i].SetBadge(i, club.kitColor1, club.kitColor2);
        }
    }

    public void UpdateSecondary()
    {
        club.kitColor2 = new Color(_secondaryRed.value, _secondaryGreen.value, _secondaryBlue.value);
        _secondaryPreview.color = club.kitColor2;
        for (int i = 0; i < _kitPreviews.Length; i++)
        {
            _kitPreviews[i].SetColors(club.kitColor1, club.kitColor2);
            _kitToggles[i].SetColors(club.kitColor1, club.kitColor2);
        }
        _selectedBadgePreview.SetBadge(selectedBadge, club.kitColor1, club.kitColor2);
        for (int i = 0; i < _badgePreviews.Length; i++)
        {
            _badgePreviews[i].SetBadge(i, club.kitColor1, club.kitColor2);
        }
    }

    public void Apply()
    {
        // Page 1 saves the names and shows the second page; page 2 stores the badge on the current
        // user and creates the club. The counter advances on every call, so any Apply after page 2
        // matches no case.
        switch(_currentPage)
        {
            case 1:
                club.clubName = _clubName.text;
                club.groundName = _stadiumName.text;
                _pages[1].BringIn();
                break;
            case 2:
                DataManager.Instance.CurrentUser.clubBadge = selectedBadge;
                Create();
                break;
        }
        _currentPage++;
    }

    public void Back()
    {
        switch (_currentPage)
        {
            case 1:
                m_parentGroup.PreviousPanel();
                break;
            case 2:
                _pages[0].BringIn();
                break;
        }
        // Because the counter stops at 1, Back on page one only returns to the previous panel.
        if(_currentPage > 1)
        {
            _currentPage--;
        }
    }
    public void Create()
    {
        //The custom club takes over the lowest rated club in the country's bottom league
        Club c = DataManager.Instance.Clubs.Find(x => x.ClubID == GetCustomClubID(club.country));
        c.ClubName = club.clubName;
        c.Ground = club.groundName;
        c.KitStyle = (sbyte)club.kitStyle;
        c.Color1 = Utils.ColorToHex(club.kitColor1);
        c.Color2 = Utils.ColorToHex(club.kitColor2);
        // General starting values are applied first. The country switch below overrides them for
        // some countries, and a country with no case keeps these values and gets no roster change.
        c.SetStadiumTier(1, 1);
        c.FacilitiesLevel = 1;
        c.TrainingLevel = 1;
        c.YouthLevel = 1;
        c._financeController.ClearBalance();
        c._financeController.CalculateBudgets();


        switch (club.country)
        {
            case Country.England:
                c.SetStadiumTier(1, 2);
                c.FacilitiesLevel = 1;
                c.TrainingLevel = 1;
                c.YouthLevel = 1;
                c._squadController.RandomizeRoster(45, 53);
                break;
            case Country.France:
                c.SetStadiumTier(2, 1);
                c.FacilitiesLevel = 2;
                c.TrainingLevel = 1;
                c.YouthLevel = 1;
                c._squadController.RandomizeRoster(55, 65);
                break;
            case Country.Germany:
                c.SetStadiumTier(1, 3);
                c.FacilitiesLevel = 1;
                c.TrainingLevel = 1;
                c.YouthLevel = 1;
                c._squadController.RandomizeRoster(50, 60);
                break;
            case Country.Italy:
                c.SetStadiumTier(1, 3);
                c.FacilitiesLevel = 1;
                c.TrainingLevel = 1;
                c.YouthLevel = 1;
                c._squadController.RandomizeRoster(50, 60);
                break;
            case Country.Spain:
                c.SetStadiumTier(1, 3);
                c.FacilitiesLevel = 1;
                c.TrainingLevel = 1;
                c.YouthLevel = 1;
                c._squadController.RandomizeRoster(50, 60);
                break;
            case Country.Greece:
                
                break;
        }
        // The club's manager, assistant manager and coach are fired, with all three flags false,
        // before the club is handed on.
        c._staffController.Fire(c._staffController.GetStaffMember(StaffType.Manager), false, false, false);
        c._staffController.Fire(c._staffController.GetStaffMember(StaffType.AssistantManager), false, false, false);
        c._staffController.Fire(c._staffController.GetStaffMember(StaffType.Coach), false, false, false);
        // The orientation panel receives the club and the customClub flag before it is brought in.
        _orientationSelection.myClub = c;
        _orientationSelection.customClub = true;
        _orientationSelection.BringIn();
    }

    /// <summary>
    /// Forwards to the overload that takes a country, using the club's own country.
    /// </summary>
    public static int GetCustomClubID(Club club)
    {
        return GetCustomClubID(club.Country);
    }

    public static int GetCustomClubID(Country country)
    {
        // The candidates are the country's clubs that currently have a league; the next filter
        // keeps only those in a bottom league.
        List<Club> clubs = DataManager.Instance.Clubs.FindAll(c => c.Country == country && c.GetCurrentLeague() != null);
        clubs = clubs.FindAll(c => c.GetCurrentLeague().IsBottomLeague());
        // The first club in list order that has the lowest GetClubRating wins a tie: ratings of
        // 40, 35 and 35 pick the first club rated 35.
        int worstRating = clubs.Min(p => p.GetClubRating());
        Club worstClub = clubs.FirstOrDefault(c => c.GetClubRating() == worstRating);
        if (worstClub != null)
        {
            return worstClub.ClubID;
        }
        return -1;
    }

}
