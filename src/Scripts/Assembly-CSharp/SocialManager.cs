using System;
using System.Collections;
using System.Globalization;
using System.IO;
using UnityEngine;
using Facebook.Unity;
using TwitterKit.Unity;
using I2.Loc;

// Scene object of the Startup scene (kept across scenes): sharing the game and following it, for coins, and sharing screenshots.
// The share, invite or follow itself is handed to Facebook and Twitter; the coins are given once they confirm it.
// The share and invite rewards can be earned once a day, the follow reward once. The bookkeeping is kept in PlayerPrefs (it belongs to the device, not to a save).
public class SocialManager : MonoBehaviour
{
    public static SocialManager Instance;
    public static Action RewardsUpdated;

    public static bool s_receivedFBShareReward;
    public static bool s_receivedFBInviteReward;
    public static bool s_receivedTwitterFollowReward;
    public static bool s_receivedTwitterShareReward;

    // coins given for each
    public int FBShareReward = 250;
    public int FBInviteReward = 250;
    public int TwitterFollowReward = 500;
    public int TwitterShareReward = 250;

    public string gameLink = "http://www.example-game.example";
    public string twitterFollowLink = "https://twitter.com/examplegame";

    const string rewardDatePref = "SocialRewardDate";
    const string fbSharePref = "ReceivedFBShareReward";
    const string fbInvitePref = "ReceivedFBInviteReward";
    const string twitterFollowPref = "ReceivedTwitterFollowReward";
    const string twitterSharePref = "ReceivedTwitterShareReward";
    const string screenshotFile = "Screenshot.png";

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);
        CheckDate();
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// Reads which rewards were already earned; on a new day the share and invite rewards can be earned again
    /// </summary>
    public static void CheckDate()
    {
        DateTime today = DateTime.Now.Date;
        DateTime lastDate;
        if (!DateTime.TryParse(PlayerPrefs.GetString(rewardDatePref, ""), DataManager.DateCulture, DateTimeStyles.None, out lastDate) || lastDate.Date < today)
        {
            PlayerPrefs.SetInt(fbSharePref, 0);
            PlayerPrefs.SetInt(fbInvitePref, 0);
            PlayerPrefs.SetInt(twitterSharePref, 0);
            PlayerPrefs.SetString(rewardDatePref, today.ToString("d", DataManager.DateCulture));
            PlayerPrefs.Save();
        }

        s_receivedFBShareReward = PlayerPrefs.GetInt(fbSharePref, 0) == 1;
        s_receivedFBInviteReward = PlayerPrefs.GetInt(fbInvitePref, 0) == 1;
        s_receivedTwitterFollowReward = PlayerPrefs.GetInt(twitterFollowPref, 0) == 1;
        s_receivedTwitterShareReward = PlayerPrefs.GetInt(twitterSharePref, 0) == 1;

        if (RewardsUpdated != null)
        {
            RewardsUpdated();
        }
    }

    #region facebook

    public void FacebookShareLink(string link)
    {
        FB.ShareLink(new Uri(link), ScriptLocalization.Share_Game, ScriptLocalization.Post_about_the_game_on_facebook_and_earn_coins, null, result =>
        {
            if (Succeeded(result) && !s_receivedFBShareReward)
            {
                s_receivedFBShareReward = true;
                GiveReward(fbSharePref, FBShareReward);
            }
        });
    }

    public void FBInviteFriends()
    {
        FB.AppRequest(ScriptLocalization.Post_about_the_game_on_facebook_and_earn_coins, title: ScriptLocalization.Share_Game, callback: result =>
        {
            if (Succeeded(result) && !s_receivedFBInviteReward)
            {
                s_receivedFBInviteReward = true;
                GiveReward(fbInvitePref, FBInviteReward);
            }
        });
    }

    public void FacebookShareScreenshot(Action<bool> callback)
    {
        StartCoroutine(CaptureScreenshot(path =>
        {
            // a feed post takes its picture by web address, and the screenshot is a file on the device: it is uploaded to the user's photos
            FB.LogInWithPublishPermissions(new[] { "publish_actions" }, login =>
            {
                if (!Succeeded(login))
                {
                    callback(false);
                    return;
                }
                WWWForm form = new WWWForm();
                form.AddBinaryData("image", File.ReadAllBytes(path), screenshotFile);
                form.AddField("caption", ScriptLocalization.Share_Game + " " + gameLink);
                FB.API("me/photos", HttpMethod.POST, result =>
                {
                    callback(Succeeded(result));
                }, form);
            });
        }));
    }

    private static bool Succeeded(IResult result)
    {
        return result != null && string.IsNullOrEmpty(result.Error) && !result.Cancelled;
    }

    #endregion

    #region twitter

    public void Tweet()
    {
        WithTwitter(session =>
        {
            Twitter.Compose(session, null, ScriptLocalization.Share_Game + " " + gameLink, null, tweetId =>
            {
                if (!s_receivedTwitterShareReward)
                {
                    s_receivedTwitterShareReward = true;
                    GiveReward(twitterSharePref, TwitterShareReward);
                }
            }, error => { }, () => { });
        }, null);
    }

    /// <summary>
    /// Follow the game's account: the account's page is opened for the signed-in Twitter user, who earns the reward once
    /// </summary>
    public void TwitterCheckFollowers()
    {
        WithTwitter(session =>
        {
            Application.OpenURL(twitterFollowLink);
            if (!s_receivedTwitterFollowReward)
            {
                s_receivedTwitterFollowReward = true;
                GiveReward(twitterFollowPref, TwitterFollowReward);
            }
        }, null);
    }

    public void ShareTwitterScreenshot(Action<bool> callback)
    {
        StartCoroutine(CaptureScreenshot(path =>
        {
            WithTwitter(session =>
            {
                Twitter.Compose(session, path, ScriptLocalization.Share_Game + " " + gameLink, null,
                    tweetId => callback(true),
                    error => callback(false),
                    () => callback(false));
            }, () => callback(false));
        }));
    }

    // the user's Twitter session, signing in first when needed
    private void WithTwitter(Action<TwitterSession> action, Action failed)
    {
        TwitterSession session = Twitter.Session;
        if (session != null)
        {
            action(session);
        }
        else
        {
            Twitter.LogIn(newSession => action(newSession), error =>
            {
                if (failed != null)
                {
                    failed();
                }
            });
        }
    }

    #endregion

    // the screen is written at the end of the frame: the file is there on the next one
    private IEnumerator CaptureScreenshot(Action<string> onCaptured)
    {
        string path = Path.Combine(Application.persistentDataPath, screenshotFile);
        ScreenCapture.CaptureScreenshot(Application.isMobilePlatform ? screenshotFile : path);
        yield return null;
        onCaptured(path);
    }

    private void GiveReward(string pref, int coins)
    {
        PlayerPrefs.SetInt(pref, 1);
        PlayerPrefs.Save();

        if (DataManager.Instance != null && DataManager.Instance.CurrentUser != null)
        {
            DataManager.Instance.CurrentUser.AddCoins(coins);
        }

        if (RewardsUpdated != null)
        {
            RewardsUpdated();
        }
    }
}
