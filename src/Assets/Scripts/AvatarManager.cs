/*
 * Maps integer choices (club id, country, competition, gender, age, portrait part number) to
 * sprites from arrays assigned in the scene, and puts them on UI Images. Only one manager lives:
 * the first to wake becomes Instance and survives scene loads, and later copies destroy
 * themselves. Colour lookups and club badge lookups wrap any index round their arrays. Every other
 * sprite lookup goes through GetSprite, which returns null when the index is out of range. The
 * count methods tell callers how many parts of each kind exist to choose from.
 */
using UnityEngine;
using UnityEngine.UI;

// Holds the art for badges and portrait parts. The sprite arrays are filled in the scene;
// an index past the end of an array (or an empty array) gives a blank sprite.
public class AvatarManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake by the first manager to wake. OnDestroy clears it only when that same manager
    /// goes, so callers may find it null after teardown.
    /// </summary>
    public static AvatarManager Instance;

    [Header("Badges")]
    public Sprite[] _clubBadgeBackgrounds;
    public Sprite[] _clubBadgeForegrounds;
    public Sprite[] _competitionBadges;
    public Sprite[] _countryBadges;

    [Header("Portrait parts, [0] men [1] women")]
    public Sprite[] _heads;
    public Sprite[] _maleAdultFaces;
    public Sprite[] _maleYoungFaces;
    public Sprite[] _femaleAdultFaces;
    public Sprite[] _femaleYoungFaces;
    public Sprite[] _facialHair;
    public Sprite[] _maleHair;
    public Sprite[] _femaleHair;
    public Sprite[] _accessories;
    public Sprite[] _maleClothes;
    public Sprite[] _femaleClothes;
    public Sprite[] _maleKits;
    public Sprite[] _femaleKits;

    /// <summary>
    /// Read only through GetSkinColor, which folds any int into range. For example, index 7 gives
    /// entry 1 (7 % 6) and index -2 gives entry 2.
    /// </summary>
    private static readonly Color[] s_skinColors =
    {
        new Color(1.0f, 0.87f, 0.77f),
        new Color(0.96f, 0.78f, 0.64f),
        new Color(0.87f, 0.67f, 0.5f),
        new Color(0.72f, 0.52f, 0.36f),
        new Color(0.55f, 0.37f, 0.24f),
        new Color(0.36f, 0.24f, 0.16f)
    };

    /// <summary>
    /// Read only through GetHairColor, which wraps modulo 8, so index -10 gives entry 2 (10 % 8).
    /// </summary>
    private static readonly Color[] s_hairColors =
    {
        new Color(0.1f, 0.08f, 0.07f),
        new Color(0.3f, 0.2f, 0.12f),
        new Color(0.5f, 0.33f, 0.19f),
        new Color(0.72f, 0.52f, 0.3f),
        new Color(0.93f, 0.8f, 0.5f),
        new Color(0.65f, 0.25f, 0.12f),
        new Color(0.6f, 0.6f, 0.6f),
        new Color(0.92f, 0.92f, 0.9f)
    };

    void Awake()
    {
        // A manager carried in by a later scene removes itself, so the first manager's arrays stay
        // the ones in use.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        // Without this check, a duplicate destroyed in Awake would null out the live Instance.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    private static Sprite GetSprite(Sprite[] sprites, int index)
    {
        // A null array, a negative index or one past the end all give null rather than an
        // exception, so callers need no bounds checks of their own.
        if (sprites == null || index < 0 || index >= sprites.Length)
        {
            return null;
        }
        return sprites[index];
    }

    private static int GetLength(Sprite[] sprites)
    {
        return sprites == null ? 0 : sprites.Length;
    }

    #region colours

    public static Color GetSkinColor(int index)
    {
        return s_skinColors[Mathf.Abs(index) % s_skinColors.Length];
    }

    public static Color GetHairColor(int index)
    {
        return s_hairColors[Mathf.Abs(index) % s_hairColors.Length];
    }

    #endregion

    #region badges

    // Club badges are chosen by club id (or the custom club's chosen design); designs repeat round the arrays
    public void GetClubBadge(int index, out Sprite background, out Sprite foreground)
    {
        // Both arrays wrap on the same index, so their lengths combine. With 10 backgrounds and 8
        // foregrounds, index 25 gives background 5 and foreground 1.
        int backCount = GetLength(_clubBadgeBackgrounds);
        int foreCount = GetLength(_clubBadgeForegrounds);
        background = backCount > 0 ? _clubBadgeBackgrounds[Mathf.Abs(index) % backCount] : null;
        foreground = foreCount > 0 ? _clubBadgeForegrounds[Mathf.Abs(index) % foreCount] : null;
    }

    public Sprite GetCompetitionBadge(int index)
    {
        return GetSprite(_competitionBadges, index);
    }

    public void SetCountryBadge(int country, Image image)
    {
        if (image != null)
        {
            image.sprite = GetSprite(_countryBadges, country);
        }
    }

    #endregion

    #region portrait parts

    public int GetFaceCount(int gender)
    {
        // Gender 0 counts the men's arrays and any other value the women's. The count is adult
        // plus young, e.g. 10 + 6 = 16, but SetFace indexes only one of those arrays, chosen by
        // age.
        if (gender == 0)
        {
            return GetLength(_maleAdultFaces) + GetLength(_maleYoungFaces);
        }
        return GetLength(_femaleAdultFaces) + GetLength(_femaleYoungFaces);
    }

    public int GetFacialHairCount()
    {
        return GetLength(_facialHair);
    }

    public int GetAccessoryCount()
    {
        return GetLength(_accessories);
    }

    public int GetClothesCount(int gender)
    {
        return GetLength(gender == 0 ? _maleClothes : _femaleClothes);
    }

    /// <summary>
    /// The gender value is itself the index into _heads.
    /// </summary>
    public void SetHead(Image image, int gender)
    {
        image.sprite = GetSprite(_heads, gender);
    }

    public void SetFace(Image image, int face, int gender, int age)
    {
        Sprite[] faces;
        if (gender == 0)
        {
            // Age 0 selects adult faces and any other age selects young faces.
            faces = age == 0 ? _maleAdultFaces : _maleYoungFaces;
        }
        else
        {
            faces = age == 0 ? _femaleAdultFaces : _femaleYoungFaces;
        }
        image.sprite = GetSprite(faces, face);
    }

    public void SetFacialHair(Image image, int facialHair, int gender)
    {
        // Only gender 0 gets facial hair. Other genders get null, which clears any sprite the
        // Image held before.
        image.sprite = gender == 0 ? GetSprite(_facialHair, facialHair) : null;
    }

    public void SetHair(Image image, int hair, int gender)
    {
        image.sprite = GetSprite(gender == 0 ? _maleHair : _femaleHair, hair);
    }

    public void SetAccessory(Image image, int accessory)
    {
        image.sprite = GetSprite(_accessories, accessory);
    }

    public void SetClothes(Image image, int clothes, int gender)
    {
        image.sprite = GetSprite(gender == 0 ? _maleClothes : _femaleClothes, clothes);
    }

    public void SetKit(Image image, int kit, int gender)
    {
        image.sprite = GetSprite(gender == 0 ? _maleKits : _femaleKits, kit);
    }

    #endregion
}
