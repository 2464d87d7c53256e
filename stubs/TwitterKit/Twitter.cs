// Stand-in for TwitterKit for Unity (TwitterKit.Unity): log-in completes with a local identity; compose (share) completes.
using System;
using System.Security.Cryptography;
using System.Text;

namespace TwitterKit.Unity
{
    public class TwitterAuthToken
    {
        public string token;
        public string secret;
    }

    public class TwitterSession
    {
        public long id;
        public string userName;
        public TwitterAuthToken authToken;
    }

    public class ApiError
    {
        public int code;
        public string message;
    }

    public static class Twitter
    {
        static bool s_initialised;
        static long s_nextTweetId = 1;

        public static TwitterSession Session { get; private set; }

        public static void Init()
        {
            s_initialised = true;
        }

        public static void LogIn(Action<TwitterSession> successCallback, Action<ApiError> failureCallback)
        {
            if (!s_initialised)
            {
                if (failureCallback != null)
                {
                    failureCallback(new ApiError { code = -1, message = "Twitter.Init() has not been called." });
                }
                return;
            }

            // Unlike TwitterKit, which signs in to a real account, this builds the session from
            // the local OS user name, so the same name always gives the same id and tokens.
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(Environment.UserName));
            Session = new TwitterSession
            {
                id = (long)(BitConverter.ToUInt64(hash, 0) % 1000000000000000000UL),
                userName = Environment.UserName,
                authToken = new TwitterAuthToken
                {
                    token = "local-twitter-token-" + Convert.ToHexString(hash, 0, 8).ToLowerInvariant(),
                    secret = "local-twitter-secret-" + Convert.ToHexString(hash, 8, 8).ToLowerInvariant(),
                },
            };
            if (successCallback != null)
            {
                successCallback(Session);
            }
        }

        // Shares a tweet for the session's user; the success callback gets the new tweet's id.
        public static void Compose(TwitterSession session, string imageUri, string text, string[] hashtags, Action<string> successCallback, Action<ApiError> failureCallback, Action cancelCallback)
        {
            if (session == null)
            {
                if (failureCallback != null)
                {
                    failureCallback(new ApiError { code = 89, message = "Invalid or expired token." });
                }
                return;
            }
            if (successCallback != null)
            {
                // The text, image and hashtags are ignored and cancelCallback is never called,
                // where the real composer lets the user post or cancel.
                successCallback((s_nextTweetId++).ToString());
            }
        }
    }
}
