/*
 * Keeps the sponsor catalogue, a name and logo for each index, in a singleton that lives across
 * scenes. It also picks sponsor indices that a club does not already hold. A club's used slots are
 * six sponsorship types, eight stadium advertisers and two premium advertisers, all read from its
 * finance controller. Every static method reads Instance, so Awake must have run before any of
 * them is called.
 */
using UnityEngine;
using I2.Loc;

[System.Serializable]
public struct Sponsor
{
    public string name;
    public Sprite logo;
}

public class SponsorshipManager : MonoBehaviour
{
    /// <summary>
    /// Number of stadium advertiser slots per club; it also sizes the exclude array in
    /// GenerateRandomSponsor(Club).
    /// </summary>
    public const int stadiumAdvertisers = 8;

    public static SponsorshipManager Instance;

    public Sponsor[] sponsors;

    public void Awake()
    {
        // The first instance survives scene loads; any later duplicate destroys its own
        // GameObject.
        if (Instance == null)//Singleton
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            Instance.Initialise();
        }
        else
        {
            Destroy(gameObject);
        }
    }
    private void Initialise()
    {

    }


    /// <summary>
    /// Returns a uniformly random catalogue index that is not in excludeList, or -1 when nothing is
    /// free. Entries of -1 mean empty slots and are skipped. A duplicate entry is counted once,
    /// because possibleCount only drops while the flag is still true. Every other entry must be a
    /// valid index into sponsors.
    /// </summary>
    public static int GenerateRandomSponsor(int[] excludeList)
    {
        int possibleCount = 0;

        bool[] logoBool = new bool[Instance.sponsors.Length];

        for (int i = 0; i < logoBool.Length; i++)
        {
            logoBool[i] = true;
            possibleCount++;
        }

        for (int i = 0; i < excludeList.Length; i++)
        {
            if (excludeList[i] != -1)
            {
                if (logoBool[excludeList[i]])
                {
                    logoBool[excludeList[i]] = false;
                    possibleCount--;
                }
                
            }
        }

        // The integer Range excludes its maximum. Example: with 5 sponsors and excludeList
        // {1,3,-1}, possibleCount is 3 and the free indices are 0, 2 and 4, so a draw of 2 returns
        // 4. When nothing is free, the loop below matches nothing and returns -1.
        int random = UnityEngine.Random.Range(0, possibleCount);

        int index = 0;

        for (int i = 0; i < Instance.sponsors.Length; i++)
        {
            if (logoBool[i])
            {
                if (random == index)
                {
                    return i;
                }
                index++;
            }
        }
        return -1;
    }


    public static int GenerateRandomSponsor(Club club)
    {
        // Layout of the array: slots 0-5 hold sponsorship types, 6-13 hold stadium advertisers,
        // and 14-15 hold premium advertisers.
        int[] sponsors = new int[6 + stadiumAdvertisers + 2];

        for (int i = 0; i < 6; i++)
        {
            sponsors[i] = club._financeController.GetSponsor((SponsorshipType)i);
        }

        for (int i = 0; i < stadiumAdvertisers; i++)
        {
            sponsors[i + 6] = club._financeController.GetStadiumAdvertiser(i);
        }

        for (int i = 0; i < 2; i++)
        {
            sponsors[i + 6 + stadiumAdvertisers] = club._financeController.GetPremiumStadiumAdvertiser((PremiumAdvertisingType)i);
        }

        return GenerateRandomSponsor(sponsors);
    }

    /// <summary>
    /// Walks forward from lastSponsor, wrapping to 0 at the end of the catalogue and skipping
    /// indices the club uses in any slot. It returns the first, second or third free index it
    /// meets. Example: with 10 sponsors, lastSponsor 8, the club using 9 and amount 2, index 9 is
    /// skipped, 0 is free (amount becomes 1), and 1 is returned. It returns only once a free index
    /// is found.
    /// </summary>
    public static int GetNextRandomSponsor(Club club, int lastSponsor)
    {
        // Range(1, 4) on integers yields 1, 2 or 3.
        int amount = UnityEngine.Random.Range(1, 4);

        bool found = false;

        while (!found)
        {
            lastSponsor++;
            if (lastSponsor == Instance.sponsors.Length) lastSponsor = 0;
            bool canAdd = true;
            for (int i = 0; i < 6; i++)
            {
                if (lastSponsor == club._financeController.GetSponsor((SponsorshipType)i))
                {
                    canAdd = false;
                    break;
                }
            }
            for (int i = 0; i < stadiumAdvertisers; i++)
            {
                if (lastSponsor == club._financeController.GetStadiumAdvertiser(i))
                {
                    canAdd = false;
                    break;
                }
            }
            for (int i = 0; i < 2; i++)
            {
                if (lastSponsor == club._financeController.GetPremiumStadiumAdvertiser((PremiumAdvertisingType)i))
                {
                    canAdd = false;
                    break;
                }
            }

            // Each free index either ends the search or counts amount down by one.
            if (canAdd)
            {
                if(amount == 1)
                {
                    return lastSponsor;
                }
                else
                {
                    amount--;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Returns null for an index at or past the end of the catalogue.
    /// </summary>
    public static Sprite GetSponsorImage(int sponsor)
    {
        if (sponsor < Instance.sponsors.Length)
        {
            return Instance.sponsors[sponsor].logo;
        }
        return null;
    }

    public static string GetSponsorName(int sponsor)
    {
        if (sponsor < Instance.sponsors.Length)
        {
            return Instance.sponsors[sponsor].name;
        }
        return null;
    }

    /// <summary>
    /// Integer overload for callers that store the sponsorship type as an int; it casts and then
    /// delegates.
    /// </summary>
    public static string GetSponsorShipTypeString(int sponsorshipType)
    {
        return GetSponsorShipTypeString((SponsorshipType)sponsorshipType);
    }

    /// <summary>
    /// Maps each sponsorship type to its I2 localized label; any value not listed gives an empty
    /// string.
    /// </summary>
    public static string GetSponsorShipTypeString(SponsorshipType sponsorshipType)
    {
        switch (sponsorshipType)
        {
            case SponsorshipType.Kit:
                return string.Format(ScriptLocalization.KitSponsor);
            case SponsorshipType.ShirtS:
                return string.Format(ScriptLocalization.ShirtSponsor);
            case SponsorshipType.Partner1:
                return string.Format(ScriptLocalization.PrimaryPartner);
            case SponsorshipType.Partner2:
                return string.Format(ScriptLocalization.SecondaryPartner);
            case SponsorshipType.Partner3:
                return string.Format(ScriptLocalization.RegionalPartner);
            case SponsorshipType.NamingRights:
                return string.Format(ScriptLocalization.StadiumNamingRights);
            default:
                return "";
        }
    }

    /// <summary>
    /// Same mapping for the two premium advertising types, with an empty string for anything else.
    /// </summary>
    public static string GetPremiumAdTypeString(PremiumAdvertisingType premiumAdvertisingType)
    {
        switch (premiumAdvertisingType)
        {
            case PremiumAdvertisingType.ScoreboardPartner:
                return string.Format(ScriptLocalization.scoreboardPartner);
            case PremiumAdvertisingType.DigitalPartner:
                return string.Format(ScriptLocalization.digitalSponsor);
            default:
                return "";
        }
    }
}
