// Stand-in for the Facebook SDK for Unity (Facebook.Unity): initialisation and log-in complete with a local identity; share calls complete, and Graph API calls for a logged-in user.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public interface IShareResult : IResult
    {
        string PostId { get; }
    }

    public interface IAppRequestResult : IResult
    {
    }

    public interface IGraphResult : IResult
    {
    }

    public enum HttpMethod { GET, POST, DELETE }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString { get; private set; }
        public string UserId { get; private set; }

        internal AccessToken(string tokenString, string userId)
        {
            TokenString = tokenString;
            UserId = userId;
        }
    }

    public static class FB
    {
        static int s_nextPostId = 1;

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            // In this stub, Init marks the SDK ready at once and calls back synchronously, whereas
            // the Facebook SDK loads asynchronously for the configured app.
            IsInitialized = true;
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void ActivateApp()
        {
            CheckInitialized();
        }

        public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            CheckInitialized();
            // No share dialog is shown in this stub: every share succeeds at once with a new post
            // id, whereas the SDK lets the user cancel.
            Complete(callback);
        }

        public static void FeedShare(string toId = "", Uri link = null, string linkName = "", string linkCaption = "", string linkDescription = "", Uri picture = null, string mediaSource = "", FacebookDelegate<IShareResult> callback = null)
        {
            CheckInitialized();
            Complete(callback);
        }

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
        {
            CheckInitialized();
            if (callback != null)
            {
                callback(new Result(null, null));
            }
        }

        // a Graph call is made for the logged-in user: without a log-in it is refused, as the service refuses a call with no access token
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, UnityEngine.WWWForm formData = null)
        {
            CheckInitialized();
            if (callback != null)
            {
                callback(IsLoggedIn ? new Result(null, (s_nextPostId++).ToString()) : new Result(null, null, "An active access token must be used"));
            }
        }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            // This stub handles publish permissions exactly like read permissions, and the
            // permissions list is never checked.
            LogInWithReadPermissions(permissions, callback);
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            CheckInitialized();
            // Log-in in this stub needs no user action and always succeeds, with a token built
            // from the local user name.
            string userId = LocalUserId();
            AccessToken.CurrentAccessToken = new AccessToken("local-facebook-token-" + userId, userId);
            if (callback != null)
            {
                callback(new Result(AccessToken.CurrentAccessToken, null));
            }
        }

        static void Complete(FacebookDelegate<IShareResult> callback)
        {
            if (callback != null)
            {
                callback(new Result(null, (s_nextPostId++).ToString()));
            }
        }

        static void CheckInitialized()
        {
            if (!IsInitialized)
            {
                throw new InvalidOperationException("Facebook object is not yet loaded.  Did you call FB.Init() ?");
            }
        }

        // the same id for the same local user
        static string LocalUserId()
        {
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(Environment.UserName));
            return (BitConverter.ToUInt64(hash, 0) % 1000000000000000UL).ToString();
        }

        sealed class Result : ILoginResult, IShareResult, IAppRequestResult, IGraphResult
        {
            public Result(AccessToken accessToken, string postId, string error = null)
            {
                AccessToken = accessToken;
                PostId = postId;
                Error = error;
            }

            public string Error { get; private set; }
            /// <summary>
            /// Cancelled is always false in this stub, unlike the SDK's results.
            /// </summary>
            public bool Cancelled { get { return false; } }
            public string RawResult { get { return string.Empty; } }
            public AccessToken AccessToken { get; private set; }
            public string PostId { get; private set; }
        }
    }
}
