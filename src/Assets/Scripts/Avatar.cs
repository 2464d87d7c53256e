/*
 * Draws a portrait from layered UI images and keeps nine choices that pack into one int seed as
 * mixed-radix digits. Encode multiplies through the ranges in a fixed order and SetFromSeed peels
 * the digits off in reverse, so both must keep the same order and counts. Seeds come from a seeded
 * System.Random, so the same generator seed gives the same portrait. The setters clamp or wrap a
 * choice and then redraw through UpdateAppearance, which takes sprites and colours from
 * AvatarManager. Speak flashes the mouth image in a coroutine tied to a version number.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// A portrait built from parts. The seed packs every choice into one int:
// gender, age, face, facial hair, hair, accessory, clothes, skin colour, hair colour.
public class Avatar : MonoBehaviour
{
    public const int GenderCount = 2;
    public const int AgeCount = 2;          // 0 adult, 1 young
    public const int FaceCount = 16;        // per age; women use the first 8
    public const int FemaleFaceCount = 8;
    public const int FacialHairCount = 8;   // 0 = none
    public const int HairCount = 16;
    public const int AccessoryCount = 8;    // 0 = none
    public const int ClothesCount = 8;
    public const int SkinColorCount = 6;
    public const int HairColorCount = 8;

    /// <summary>
    /// Seconds between mouth toggles while speaking.
    /// </summary>
    private const float c_speakFrameTime = 0.12f;

    public Image _headImage;
    public Image _faceImage;
    public Image _facialHairImage;
    public Image _hairImage;
    public Image _accessoryImage;
    public Image _clothesImage;
    public Image _clothesTrimImage;
    public Image _mouthImage;
    public GameObject _nullAvatar;

    public int _genderID;
    public int _ageID;
    public int _faceID;
    public int _facialHairID;
    public int _hairID;
    public int _accessoryID;
    public int _clothesID;
    public int _skinColorID;
    public int _hairColorID;

    // -1 while wearing own clothes, else the kit set by SetPlayerClothes
    public int _kitID = -1;
    public Color _kitPrimary = Color.white;
    public Color _kitSecondary = Color.white;

    private bool _speaking;
    /// <summary>
    /// Bumped on every start and stop, so an older SpeakRoutine sees a mismatch and ends.
    /// </summary>
    private int _speakVersion;

    #region seeds

    public static int GetMaxSeed()
    {
        // 2*2*16*8*16*8*8*6*8 = 25,165,824, well within an int. Valid seeds run from 0 to this
        // value minus one.
        return GenderCount * AgeCount * FaceCount * FacialHairCount * HairCount * AccessoryCount * ClothesCount * SkinColorCount * HairColorCount;
    }

    private static int Encode(int gender, int age, int face, int facialHair, int hair, int accessory, int clothes, int skin, int hairColor)
    {
        // Gender is the most significant digit and hair colour the least. With every other value
        // 0, skin 1 and hair colour 3 give 1*8+3 = 11. Each value must stay below its count or it
        // spills into the next digit.
        int seed = gender;
        seed = seed * AgeCount + age;
        seed = seed * FaceCount + face;
        seed = seed * FacialHairCount + facialHair;
        seed = seed * HairCount + hair;
        seed = seed * AccessoryCount + accessory;
        seed = seed * ClothesCount + clothes;
        seed = seed * SkinColorCount + skin;
        seed = seed * HairColorCount + hairColor;
        return seed;
    }

    // A gender or age outside its range is picked at random
    public static int GetSeed(System.Random rng, int gender, int age)
    {
        if (gender < 0 || gender >= GenderCount)
        {
            // An out-of-range gender or age is drawn from the same generator, so a fixed generator
            // seed reproduces the whole result.
            gender = rng.Next(GenderCount);
        }
        if (age < 0 || age >= AgeCount)
        {
            age = rng.Next(AgeCount);
        }
        // Women draw only from the first eight faces and get no facial hair, the same limits
        // SetFromSeed and SetGender enforce.
        int face = rng.Next(gender == 0 ? FaceCount : FemaleFaceCount);
        int facialHair = gender == 0 ? rng.Next(FacialHairCount) : 0;
        int hair = rng.Next(HairCount);
        int accessory = rng.Next(AccessoryCount);
        int clothes = rng.Next(ClothesCount);
        int skin = rng.Next(SkinColorCount);
        int hairColor = rng.Next(HairColorCount);
        return Encode(gender, age, face, facialHair, hair, accessory, clothes, skin, hairColor);
    }

    public static int GetRandomSeed(int gender = -1, int age = -1)
    {
        // A Unity random integer seeds a fresh generator, so repeated calls give different seeds.
        return GetSeed(new System.Random(UnityEngine.Random.Range(0, int.MaxValue)), gender, age);
    }

    // The club's chairman: the same face for the same club every time
    public static int GetSeedForBoard(Club club)
    {
        int clubID = club != null ? club.ClubID : 0;
        // A null club counts as ID 0. The fixed offset plus the ID seeds the generator, and gender
        // and age are forced to 0.
        return GetSeed(new System.Random(104729 + clubID), 0, 0);
    }

    public int GetSeed()
    {
        return Encode(_genderID, _ageID, _faceID, _facialHairID, _hairID, _accessoryID, _clothesID, _skinColorID, _hairColorID);
    }

    public void SetFromSeed(int seed)
    {
        int max = GetMaxSeed();
        // Brings any int into range, negatives included: -1 becomes max-1, which decodes to the
        // top value of every choice before the female adjustments.
        seed %= max;
        if (seed < 0)
        {
            seed += max;
        }

        // Decodes least significant first, the reverse of Encode: seed 11 gives hair colour 3,
        // skin 1 and 0 for everything else.
        _hairColorID = seed % HairColorCount; seed /= HairColorCount;
        _skinColorID = seed % SkinColorCount; seed /= SkinColorCount;
        _clothesID = seed % ClothesCount; seed /= ClothesCount;
        _accessoryID = seed % AccessoryCount; seed /= AccessoryCount;
        _hairID = seed % HairCount; seed /= HairCount;
        _facialHairID = seed % FacialHairCount; seed /= FacialHairCount;
        _faceID = seed % FaceCount; seed /= FaceCount;
        _ageID = seed % AgeCount; seed /= AgeCount;
        _genderID = seed % GenderCount;

        // A seed not made by GetSeed can give a woman face 8 to 15 or facial hair, so these are
        // folded back.
        if (_genderID != 0)
        {
            _faceID %= FemaleFaceCount;
            _facialHairID = 0;
        }

        // A seed describes only own clothes, so any kit is dropped.
        _kitID = -1;
        UpdateAppearance();
    }

    public void Randomize(int gender, int age)
    {
        SetFromSeed(GetRandomSeed(gender, age));
    }

    #endregion

    #region designer choices

    public void SetGender(int gender)
    {
        // Clamped, not wrapped: 5 becomes 1. Becoming female folds the face and clears facial
        // hair; switching back does not restore them.
        _genderID = Mathf.Clamp(gender, 0, GenderCount - 1);
        if (_genderID != 0)
        {
            _faceID %= FemaleFaceCount;
            _facialHairID = 0;
        }
        UpdateAppearance();
    }

    public void SetAge(int age)
    {
        _ageID = Mathf.Clamp(age, 0, AgeCount - 1);
        UpdateAppearance();
    }

    public void SetFace(int face)
    {
        // Unlike the other setters this wraps: face 17 gives 1 for either gender (17 % 16 and 17 %
        // 8), and Abs turns -3 into 3.
        _faceID = Mathf.Abs(face) % (_genderID == 0 ? FaceCount : FemaleFaceCount);
        UpdateAppearance();
    }

    public void SetFacialHair(int facialHair)
    {
        // Always 0 for women, whatever is passed.
        _facialHairID = _genderID == 0 ? Mathf.Clamp(facialHair, 0, FacialHairCount - 1) : 0;
        UpdateAppearance();
    }

    public void SetHair(int hair)
    {
        _hairID = Mathf.Clamp(hair, 0, HairCount - 1);
        UpdateAppearance();
    }

    public void SetAccessory(int accessory)
    {
        _accessoryID = Mathf.Clamp(accessory, 0, AccessoryCount - 1);
        UpdateAppearance();
    }

    public void SetClothes(int clothes)
    {
        _clothesID = Mathf.Clamp(clothes, 0, ClothesCount - 1);
        // Choosing own clothes drops any kit.
        _kitID = -1;
        UpdateAppearance();
    }

    public void SetSkinColor(int skinColor)
    {
        _skinColorID = Mathf.Clamp(skinColor, 0, SkinColorCount - 1);
        UpdateAppearance();
    }

    public void SetHairColor(int hairColor)
    {
        _hairColorID = Mathf.Clamp(hairColor, 0, HairColorCount - 1);
        UpdateAppearance();
    }

    // Dress the avatar in a club kit (1 home, 2 away...) in the club's colours
    public void SetPlayerClothes(int kit, Color primary, Color secondary)
    {
        // The kit and its colours stay until SetClothes or SetFromSeed resets _kitID to -1.
        _kitID = kit;
        _kitPrimary = primary;
        _kitSecondary = secondary;
        UpdateAppearance();
    }

    // An unknown person: the parts are hidden behind a blank silhouette
    public void SetNullAvatar()
    {
        // Any later setter shows the parts again, because UpdateAppearance hides the silhouette
        // and re-enables the parts.
        Speak(false);
        SetPartsShown(false);
        if (_nullAvatar != null)
        {
            _nullAvatar.SetActive(true);
        }
    }

    #endregion

    #region display

    private void SetPartsShown(bool shown)
    {
        // The mouth is not in this list; Speak manages it.
        Image[] parts = { _headImage, _faceImage, _facialHairImage, _hairImage, _accessoryImage, _clothesImage, _clothesTrimImage };
        for (int i = 0; i < parts.Length; i++)
        {
            if (parts[i] != null)
            {
                parts[i].enabled = shown;
            }
        }
    }

    private void UpdateAppearance()
    {
        // Each redraw hides the silhouette and shows every part. Facial hair and accessory are
        // then hidden again when their ID is 0, and the trim when no kit is worn.
        if (_nullAvatar != null)
        {
            _nullAvatar.SetActive(false);
        }
        SetPartsShown(true);

        // Colours are applied even without an AvatarManager instance; only the sprite assignments
        // need it.
        Color skin = AvatarManager.GetSkinColor(_skinColorID);
        Color hair = AvatarManager.GetHairColor(_hairColorID);
        AvatarManager manager = AvatarManager.Instance;

        if (_headImage != null)
        {
            if (manager != null) manager.SetHead(_headImage, _genderID);
            _headImage.color = skin;
        }
        if (_faceImage != null && manager != null)
        {
            manager.SetFace(_faceImage, _faceID, _genderID, _ageID);
        }
        if (_facialHairImage != null)
        {
            if (manager != null) manager.SetFacialHair(_facialHairImage, _facialHairID, _genderID);
            _facialHairImage.color = hair;
            _facialHairImage.enabled = _facialHairID != 0;
        }
        if (_hairImage != null)
        {
            if (manager != null) manager.SetHair(_hairImage, _hairID, _genderID);
            _hairImage.color = hair;
        }
        if (_accessoryImage != null)
        {
            if (manager != null) manager.SetAccessory(_accessoryImage, _accessoryID);
            _accessoryImage.enabled = _accessoryID != 0;
        }
        if (_clothesImage != null)
        {
            // A kit gets its sprite from SetKit, tinted with the primary colour. Own clothes are
            // tinted white, so the sprite shows its own colours.
            if (_kitID >= 0)
            {
                if (manager != null) manager.SetKit(_clothesImage, _kitID, _genderID);
                _clothesImage.color = _kitPrimary;
            }
            else
            {
                if (manager != null) manager.SetClothes(_clothesImage, _clothesID, _genderID);
                _clothesImage.color = Color.white;
            }
        }
        if (_clothesTrimImage != null)
        {
            // The trim shows only with a kit, tinted with the secondary colour.
            _clothesTrimImage.enabled = _kitID >= 0;
            _clothesTrimImage.color = _kitSecondary;
        }
    }

    // Moves the mouth while the avatar's text is being written out
    public void Speak(bool speak)
    {
        // Coroutines cannot start on an inactive object, so starting needs an active one. A
        // repeated true while already speaking does nothing.
        if (speak && !_speaking && gameObject.activeInHierarchy)
        {
            _speaking = true;
            StartCoroutine(SpeakRoutine(++_speakVersion));
        }
        else if (!speak)
        {
            _speaking = false;
            // Bumping the version ends the running routine at its next check, even if speech
            // restarts before then.
            _speakVersion++;
            if (_mouthImage != null)
            {
                _mouthImage.enabled = false;
            }
        }
    }

    private IEnumerator SpeakRoutine(int version)
    {
        // Toggles the mouth every 0.12 seconds until speech is stopped or a newer routine replaces
        // this one.
        while (_speaking && version == _speakVersion)
        {
            if (_mouthImage != null)
            {
                _mouthImage.enabled = !_mouthImage.enabled;
            }
            yield return new WaitForSeconds(c_speakFrameTime);
        }
    }

    private void OnDisable()
    {
        // Unity stops coroutines when the object is disabled, so the flag is cleared here to let
        // the next Speak(true) start a new routine.
        _speaking = false;
        _speakVersion++;
        if (_mouthImage != null)
        {
            _mouthImage.enabled = false;
        }
    }

    #endregion
}
