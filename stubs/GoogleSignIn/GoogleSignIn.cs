// Stand-in for the Google Sign-In plug-in for Unity (Google.GoogleSignIn): sign-in completes with a local identity.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Google
{
    public enum GoogleSignInStatusCode
    {
        Success = 0,
        DeveloperError = 10,
        Canceled = 16,
    }

    public class GoogleSignInConfiguration
    {
        public string WebClientId;
        public bool RequestIdToken;
        public bool UseGameSignIn;
    }

    public class GoogleSignInUser
    {
        public string DisplayName { get; internal set; }
        public string IdToken { get; internal set; }
    }

    public class GoogleSignIn
    {
        static GoogleSignIn s_defaultInstance;

        public static GoogleSignInConfiguration Configuration { get; set; }

        public static GoogleSignIn DefaultInstance
        {
            get
            {
                if (s_defaultInstance == null)
                {
                    s_defaultInstance = new GoogleSignIn();
                }
                return s_defaultInstance;
            }
        }

        /// <summary>
        /// No account picker appears here, unlike the plug-in. The user comes from the local
        /// account name, WebClientId and UseGameSignIn are ignored, and only RequestIdToken changes
        /// the result.
        /// </summary>
        public Task<GoogleSignInUser> SignIn()
        {
            if (Configuration == null)
            {
                return Task.FromException<GoogleSignInUser>(new SignInException(GoogleSignInStatusCode.DeveloperError, "GoogleSignIn.Configuration is not set."));
            }

            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(Environment.UserName));
            string userId = (BitConverter.ToUInt64(hash, 0) % 10000000000000000000UL).ToString();
            GoogleSignInUser user = new GoogleSignInUser
            {
                DisplayName = Environment.UserName,
                IdToken = Configuration.RequestIdToken ? "local-google-id-token-" + userId : null,
            };
            return Task.FromResult(user);
        }

        public class SignInException : Exception
        {
            public GoogleSignInStatusCode Status { get; private set; }

            public SignInException(GoogleSignInStatusCode status, string message) : base(message)
            {
                Status = status;
            }
        }
    }
}
