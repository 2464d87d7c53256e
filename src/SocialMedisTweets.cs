/*
 * Shows one post-match social media card whose text, author, avatar and engagement counts depend
 * on its tweet type and on how the player's club did in a fixture. The public SetTweet(Fixture,
 * Club) hands off to a press, fan or player builder. The builder collects localized lines for a
 * win, loss or draw, adds extra lines for poor form, low manager morale or weak squad morale and
 * fitness, picks one line at random, and hides the card if the list is empty. The private SetTweet
 * overload fills the text fields, seeds the counts from the club's fanbase and collapses the card
 * to zero scale. StartLerp then lets Update grow the card over about 0.2 seconds, after which the
 * counts drift upward at random; CanAdvance reports when growth has finished.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class SocialMedisTweets : MonoBehaviour
{
    /// <summary>
    /// Chooses which builder SetTweet(Fixture, Club) calls and which count multipliers the private
    /// SetTweet applies.
    /// </summary>
    public enum TweetType
    {
        press,
        fans,
        player
    }
    public TweetType tweetType;
    public Avatar fromAvatar;
    public Text fromAddress;
    public Text fromName;
    public Text tweet;
    public Text numComments;
    public Text numRetweets;
    public Text numLikes;

    /// <summary>
    /// Kept as fields so Update can keep adding to them after the card has finished growing.
    /// </summary>
    int comments;
    int retweets;
    int likes;

    /// <summary>
    /// Grow progress from 0 to 1, used as the Lerp factor for the local scale and checked by
    /// CanAdvance.
    /// </summary>
    float scale;
    /// <summary>
    /// Gates Update; it is cleared on enable and on each new tweet, so the card stays still until
    /// StartLerp is called.
    /// </summary>
    bool lerpStarted;

    const float lerpTime = 0.2f;
    private void OnEnable()
    {
        lerpStarted = false;
    }
    /// <summary>
    /// An avatar of -1 leaves the current avatar untouched, and a non-null player also puts kit
    /// colours 1 and 2 on the avatar. The counts use the local club's fanbase, not the author's
    /// club.
    /// </summary>
    void SetTweet(string fromAddrStr, string fromNameStr, string tweetStr, int avatar, Player player = null)
    {
        Club myClub = GameController.Instance.GetMyClub();
        if (avatar != -1)
        {
            if (player != null)
            {
                fromAvatar.SetFromSeed(avatar);
                fromAvatar.SetPlayerClothes(1, player.GetKitColor(1), player.GetKitColor(2));
            }
            else
            {
                fromAvatar.SetFromSeed(avatar);
            }
        }

        // The padding is half the address length in spaces; for example, a 12-character address
        // gives 6 spaces.
        int charsInATag = fromAddrStr.Length / 2;
        string sp = string.Empty;
        for (int n = 0; n < charsInATag; n++)
        {
            sp += " ";
        }
        fromAddress.text = fromAddrStr;
        // The address and padding are drawn in a fully transparent colour, so the visible name
        // starts after the space they take up while keeping the name field's own colour.
        fromName.text = "<color=#00000000>" + fromAddrStr + sp + "</color>" + "<color=#" + Utils.ColorToHex(fromName.color) + ">" + fromNameStr + "</color>";
        tweet.text = SetTweeTColours(tweetStr) ;
        switch (tweetType)
        {
            case TweetType.press:
                // Each count is max(fanbase / 20000, 1) times a random multiplier, and integer
                // Random.Range excludes its upper bound, so press rolls 3 or 4. With a 100000
                // fanbase and a roll of 4, the base is 20, so comments become 20 / 10 * 4 = 8,
                // retweets 20 / 10 * 3 = 6 and likes 20.
                comments = (Mathf.Max(myClub.Fanbase / 20000, 1)) * Random.Range(3, 5);
                // Integer division runs before the multiply, so any value under 10 becomes zero
                // here, as with the minimum base of 1 times 3 or 4.
                comments = comments / 10 * 4;
                retweets = (Mathf.Max(myClub.Fanbase / 20000, 1)) * Random.Range(3, 5);
                retweets = retweets / 10 * 3;
                likes = (Mathf.Max(myClub.Fanbase / 20000, 1)) * Random.Range(3, 5);
                break;
            case TweetType.fans:
                // Random.Range(2, 3) always yields 2 and Random.Range(1, 2) always yields 1, so
                // fan counts vary only with fanbase. A 100000 fanbase gives base 5, so comments
                // are 10 / 10 * 2 = 2, retweets 10 / 10 = 1 and likes 5.
                comments = (Mathf.Max(myClub.Fanbase / 20000, 1)) * Random.Range(2, 3);
                comments = comments / 10 * 2;
                retweets = (Mathf.Max(myClub.Fanbase / 20000, 1)) * Random.Range(2, 3);
                retweets = retweets / 10;
                likes = (Mathf.Max(myClub.Fanbase / 20000, 1)) * Random.Range(1, 2);
                break;
            case TweetType.player:
                // Player posts roll 6 or 7; with base 1 and a roll of 7, comments are 7 / 10 * 6 =
                // 0 while likes are 7.
                comments = (Mathf.Max(myClub.Fanbase / 20000, 1)) * Random.Range(6, 8);
                comments = comments / 10 * 6;
                retweets = (Mathf.Max(myClub.Fanbase / 20000, 1)) * Random.Range(6, 8);
                retweets = retweets / 10 * 5;
                likes = (Mathf.Max(myClub.Fanbase / 20000, 1)) * Random.Range(6, 8);
                break;
        }
        numComments.text = comments.ToString();
        numRetweets.text = retweets.ToString();
        numLikes.text = likes.ToString();

        // Zero width and height keep the card invisible until StartLerp lets Update grow it.
        this.transform.localScale = new Vector3(0, 0, 1);
        scale = 0;
        lerpStarted = false;
    }

    string SetTweeTColours(string tweetStr)
    {
        if (tweetStr == null || tweetStr.Length == 0)
        {
            return tweetStr;
        }

        string normalColour = "<color=#" + Utils.ColorToHex(this.tweet.color) + ">";
        string hastagColour = "<color=#" + Utils.ColorToHex(this.fromAddress.color) + ">";

        string endColour = "</color>";

        string tweetWithColours = string.Empty;
        bool startedOb = false;
        tweetWithColours += normalColour;

        for (int n = 0; n < tweetStr.Length; n++)
        {
            // An '@' inside a tag that is already open is copied as-is, because only a space ends
            // the tag.
            if (!startedOb && tweetStr[n] == '@')
            {
                tweetWithColours += endColour;
                tweetWithColours += hastagColour;
                tweetWithColours += tweetStr[n].ToString();
                startedOb = true;
            }
            else if (startedOb && tweetStr[n] == ' ')
            {
                tweetWithColours += endColour;
                tweetWithColours += normalColour;
                tweetWithColours += tweetStr[n].ToString();
                startedOb = false;
            }
            else
            {
                tweetWithColours += tweetStr[n].ToString();
            }
        }
        // Closes whichever colour is open, so a tag that runs to the end of the text is also
        // closed.
        tweetWithColours += endColour;
        return tweetWithColours;
    }

  
    /// <summary>
    /// The tweet sound plays only when this object is itself active, so a card hidden by its
    /// builder starts silently.
    /// </summary>
    public void StartLerp()
    {
        lerpStarted = true;
        if(this.gameObject.activeSelf)
        {
            SoundManager.Get().PlaySoundEffect(MelriLio_Enums.SFX.tweet);
        }
    }

    /// <summary>
    /// Call this before StartLerp, because the private SetTweet resets the scale and clears the
    /// lerp flag.
    /// </summary>
    public void SetTweet(Fixture fixture, Club myClub)
    {
        switch(tweetType)
        {
            case TweetType.press:
                SetPressTweet(fixture, myClub);
              break;

            case TweetType.fans:
                SetFanTweet(fixture, myClub);
                break;

            case TweetType.player:
                SetPlayerTweet(fixture, myClub);
                break;
        }
    }

    /// <summary>
    /// Lines are only added when the competition ID is not exactly one character long; otherwise
    /// the list stays empty and the card is hidden.
    /// </summary>
    void SetPressTweet(Fixture fixture, Club myClub)
    {
        List<string> tweets = new List<string>();
        if (fixture.CompetitionID.Length != 1)
        {
            Staff manager = myClub.GetStaffMember(StaffType.Manager);
            // A value of -1 skips the form checks; otherwise fewer than 6 points from the last 6
            // games adds the bad-form lines.
            int pts = myClub.GetPointsEarnedInLastXGames(6);
            // If the club is neither the winner nor the loser, the draw branch is used.
            if (fixture.GetWinner() == myClub)
            {
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Win1, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Win2, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Win3, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Win4, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Win5, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Win6, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Win7, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Win8, myClub.ClubName));

                // Bad form or not
                if (pts != -1 && pts < 6)
                {
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Win_badform, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Win_badform1, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Win_badform2, myClub.ClubName));
                }
                if (manager != null && manager.Morale < 45)
                {
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Win_ManagerConflow, manager.Name));
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Win_ManagerConflow1, manager.Name, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Win_ManagerConflow2, manager.Name, myClub.ClubName));
                }
            }
            else if (fixture.GetLoser() == myClub)
            {
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Lose1, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Lose2, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Lose3, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Lose4, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Lose5, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Lose6, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Lose7, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Lose8, myClub.ClubName));

                // Bad form or not
                if (pts != -1 && pts < 6)
                {
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Loss_badform, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Loss_badform1, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Loss_badform2, myClub.ClubName));
                }
                if (manager != null && manager.Morale < 45f)
                {
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Loss_ManagerConflow, manager.Name));
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Loss_ManagerConflow1, manager.Name, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Loss_ManagerConflow2, manager.Name, myClub.ClubName));
                }
                // Squad morale or fitness under 50 adds three lines each, and only after a loss.
                if (myClub._squadController.GetSquadMorale() < 50f)
                {
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Lose_SquadConflow, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Lose_SquadConflow1, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Lose_SquadConflow2, myClub.ClubName));
                }
                if (myClub._squadController.GetSquadFitness() < 50f)
                {
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Lose_Squadfitnesslow, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Lose_Squadfitnesslow1, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Press_Lose_Squadfitnesslow2, myClub.ClubName));
                }
            }
            else
            {
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Draw1, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Draw2, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Draw3, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Draw4, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Draw5, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Press_Draw6, myClub.ClubName));
            }
        }

        // Every line has the same chance of being picked, so condition lines raise the odds of a
        // condition-specific message; 8 win lines plus 3 bad-form lines give each bad-form line a
        // 1 in 11 chance.
        if (tweets != null && tweets.Count > 0)
        {
            this.gameObject.SetActive(true);
            // Passing -1 leaves the avatar unchanged for the press account.
            SetTweet("@sportsdesk", ScriptLocalization.SportsPress, tweets[Random.Range(0, tweets.Count)], -1);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Uses the same result and condition checks as the press builder with fan lines. The author is
    /// a random entry from the global staff list, shown under its own name and avatar.
    /// </summary>
    void SetFanTweet(Fixture fixture, Club myClub)
    {
        List<string> tweets = new List<string>();
        if (fixture.CompetitionID.Length != 1)
        {
            Staff manager = myClub.GetStaffMember(StaffType.Manager);
            int pts = myClub.GetPointsEarnedInLastXGames(6);
            if (fixture.GetWinner() == myClub)
            {
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Win1, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Win2, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Win3, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Win4, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Win5, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Win6, myClub.ClubName));

                if (pts != -1 && pts < 6)
                {
                    // This format gets no arguments, so the line is used as stored.
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Win_badform));
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Win_badform1, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Win_badform2, myClub.ClubName));
                }
                if (manager != null && manager.Morale < 45f)
                {
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Win_ManagerConflow, manager.Name));
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Win_ManagerConflow1, manager.Name));
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Win_ManagerConflow2, myClub.ClubName, manager.Name));
                }
            }
            else if (fixture.GetLoser() == myClub)
            {
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Loss1, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Loss2, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Loss3, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Loss4, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Loss5, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Loss6, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Loss7, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Loss8, myClub.ClubName));

                // Bad form or not
                if (pts != -1 && pts < 6)
                {
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Loss_badform, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Loss_badform1, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Loss_badform2, myClub.ClubName));
                }
                if (manager != null && manager.Morale < 45f)
                {
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Loss_ManagerConflow, manager.Name));
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Loss_ManagerConflow1, manager.Name, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Loss_ManagerConflow2, myClub.ClubName));
                }
                if (myClub._squadController.GetSquadMorale() < 50f)
                {
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Lose_SquadConflow));
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Lose_SquadConflow1, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Lose_SquadConflow2, myClub.ClubName));
                }
                if (myClub._squadController.GetSquadFitness() < 50f)
                {
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Lose_Squadfitnesslow));
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Lose_Squadfitnesslow1, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Fans_Lose_Squadfitnesslow2, myClub.ClubName));
                }
            }
            else
            {
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Draw1, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Draw2, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Draw3, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Draw4, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Draw5, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Fan_Draw6, myClub.ClubName));
            }
        }

        if (tweets != null && tweets.Count > 0)
        {
            this.gameObject.SetActive(true);

            Staff fan = DataManager.Instance.Staff[Random.Range(0, DataManager.Instance.Staff.Count)];
            // The handle is '@' plus the name with dots removed; for example, "A. B" gives "@A B".
            string tag = "@" + fan.Name.Replace(".", "");
            SetTweet(tag, fan.Name, tweets[Random.Range(0, tweets.Count)], fan._avatarID);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The card is shown only when there is both a line and an author player, so with no match-day
    /// squad or no eligible player it is hidden.
    /// </summary>
    void SetPlayerTweet(Fixture fixture, Club myClub)
    {
        List<string> tweets = new List<string>();
        Player player = null;
        if (fixture.CompetitionID.Length != 1)
        {
            if (fixture.GetWinner() == myClub)
            {
                tweets.Add(string.Format(ScriptLocalization.SM_Player_Win1, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Player_Win2, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Player_Win3, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Player_Win4, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Player_Win5, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Player_Win6, myClub.ClubName));

                MatchSquad squad = myClub._squadController.GetMatchDaySquad();
                if (squad != null)
                {
                    // On a win, the author is a random player from the match-day squad's active
                    // players.
                    player = squad._activePlayers[Random.Range(0, squad._activePlayers.Length)];
                }
            }
            else if (fixture.GetLoser() == myClub)
            {
                // Values 51 to 99 pass, 49 out of 100; otherwise no loss lines are added and the
                // card is hidden.
                if (Random.Range(0, 100) > 50)
                {
                    tweets.Add(string.Format(ScriptLocalization.SM_Player_Loss_Notpicked, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Player_Loss_Notpicked1, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Player_Loss_Notpicked2, myClub.ClubName));
                    tweets.Add(string.Format(ScriptLocalization.SM_Player_Loss_Notpicked3, myClub.ClubName));

                    MatchSquad squad = myClub._squadController.GetMatchDaySquad();
                    if (squad != null)
                    {
                        // The candidates are first-string and reserve players, minus anyone among
                        // the match-day active players.
                        List<Player> benchPlayers = myClub._squadController.GetPlayers().FindAll(p => p._squadStatus == SquadStatus.FirstString 
                                                                                                || p._squadStatus == SquadStatus.Reserves );
                        for (int i = 0; i < squad._activePlayers.Length; i++)
                        {
                            if(benchPlayers.Contains(squad._activePlayers[i]))
                            {
                                benchPlayers.Remove(squad._activePlayers[i]);
                            }
                        }
                            
                        if (benchPlayers != null && benchPlayers.Count > 0)
                        {
                            player = benchPlayers[Random.Range(0, benchPlayers.Count)];
                        }
                    }
                }
            }
            else
            {
                tweets.Add(string.Format(ScriptLocalization.SM_Player_Draw1, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Player_Draw2, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Player_Draw3, myClub.ClubName));
                tweets.Add(string.Format(ScriptLocalization.SM_Player_Draw4, myClub.ClubName));

                MatchSquad squad = myClub._squadController.GetMatchDaySquad();
                if (squad != null)
                {
                    // On a draw, the author is also a random active player from the match-day
                    // squad.
                    player = squad._activePlayers[Random.Range(0, squad._activePlayers.Length)];
                }
            }
        }

        if (tweets != null && tweets.Count > 0 && player != null)
        {
            this.gameObject.SetActive(true);

            string tag = "@" + player.PlayerName.Replace(".", "");
            // The name slot shows the player's club name, and the player is passed so the avatar
            // gets kit colours.
            SetTweet(tag, player.GetClub().ClubName, tweets[Random.Range(0, tweets.Count)], player._avatarID, player);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Once started, the scale grows by 5 per second up to 1. After that, each frame gives every
    /// count a 10 in 1000 chance to gain 0 to 4, and all three labels are rewritten.
    /// </summary>
    void Update()
    {
        if(!lerpStarted)
        {
            return;
        }

        if (scale < 1)
        {
            // Clamped so that Lerp never overshoots full size and CanAdvance sees exactly 1.
            scale += Time.deltaTime * 5;
            if(scale > 1)
            {
                scale = 1;
            }
            this.transform.localScale = Vector3.Lerp(new Vector3(0, 0, 1), new Vector3(1, 1, 1), scale);
        }
        else
        {
            if (Random.Range(0, 1000) < 10)
            {
                comments += Random.Range(0, 5);
            }
            if (Random.Range(0, 1000) < 10)
            {
                retweets += Random.Range(0, 5);
            }
            if (Random.Range(0, 1000) < 10)
            {
                likes += Random.Range(0, 5);
            }

            numComments.text = comments.ToString();
            numRetweets.text = retweets.ToString();
            numLikes.text = likes.ToString();
        }
    }

    /// <summary>
    /// Stays false if StartLerp was never called, since scale only grows in Update.
    /// </summary>
    public bool CanAdvance()
    {
        if(scale >= 1)
        {
            return true;
        }
        return false;
    }
}
