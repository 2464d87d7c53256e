// Stand-in for Firebase Auth (Firebase.Auth): a sign-in service; CurrentUser is null until a sign-in, which completes with a user made from the credential or e-mail given.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Firebase.Auth
{
    public class Credential
    {
        public string Provider { get; private set; }
        internal string Token { get; private set; }
        internal string Secret { get; private set; }

        internal Credential(string provider, string token, string secret)
        {
            Provider = provider;
            Token = token;
            Secret = secret;
        }

        public bool IsValid()
        {
            return !string.IsNullOrEmpty(Token);
        }
    }

    public static class FacebookAuthProvider
    {
        public static Credential GetCredential(string accessToken)
        {
            return new Credential("facebook.com", accessToken, null);
        }
    }

    public static class GoogleAuthProvider
    {
        public static Credential GetCredential(string idToken, string accessToken)
        {
            return new Credential("google.com", idToken ?? accessToken, accessToken);
        }
    }

    public static class TwitterAuthProvider
    {
        public static Credential GetCredential(string token, string secret)
        {
            return new Credential("twitter.com", token, secret);
        }
    }

    public class FirebaseUser
    {
        public string UserId { get; private set; }
        public string DisplayName { get; private set; }

        internal FirebaseUser(string userId, string displayName)
        {
            UserId = userId;
            DisplayName = displayName;
        }
    }

    public sealed class FirebaseAuth
    {
        static FirebaseAuth s_defaultInstance;

        // e-mail accounts created in this process: e-mail -> user
        readonly Dictionary<string, FirebaseUser> _emailUsers = new Dictionary<string, FirebaseUser>(StringComparer.OrdinalIgnoreCase);

        public FirebaseUser CurrentUser { get; private set; }

        public static FirebaseAuth DefaultInstance
        {
            get
            {
                if (s_defaultInstance == null)
                {
                    s_defaultInstance = new FirebaseAuth();
                }
                return s_defaultInstance;
            }
        }

        /// <summary>
        /// Any credential with a non-empty token succeeds here without contacting a server, unlike
        /// Firebase. The user id is a hash of the provider and token, and the display name is the
        /// local account name.
        /// </summary>
        public Task<FirebaseUser> SignInWithCredentialAsync(Credential credential)
        {
            if (credential == null || !credential.IsValid())
            {
                return Task.FromException<FirebaseUser>(new FirebaseException(1, "The supplied auth credential is malformed or has expired."));
            }
            string userId = MakeUserId(credential.Provider + ":" + credential.Token);
            CurrentUser = new FirebaseUser(userId, Environment.UserName);
            return Task.FromResult(CurrentUser);
        }

        /// <summary>
        /// This stub checks only the position of the '@' and a six-character minimum, and it keeps
        /// accounts only for the running process, unlike Firebase, which holds them on its server.
        /// </summary>
        public Task<FirebaseUser> CreateUserWithEmailAndPasswordAsync(string email, string password)
        {
            if (string.IsNullOrEmpty(email) || email.IndexOf('@') <= 0)
            {
                return Task.FromException<FirebaseUser>(new FirebaseException(11, "The email address is badly formatted."));
            }
            if (string.IsNullOrEmpty(password) || password.Length < 6)
            {
                return Task.FromException<FirebaseUser>(new FirebaseException(23, "The given password is invalid."));
            }
            if (_emailUsers.ContainsKey(email))
            {
                return Task.FromException<FirebaseUser>(new FirebaseException(8, "The email address is already in use by another account."));
            }
            FirebaseUser user = new FirebaseUser(MakeUserId("password:" + email.ToLowerInvariant()), email.Substring(0, email.IndexOf('@')));
            _emailUsers[email] = user;
            CurrentUser = user;
            return Task.FromResult(user);
        }

        // a 28-character id, the same for the same identity
        static string MakeUserId(string identity)
        {
            byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(identity));
            string id = Convert.ToBase64String(hash).Replace("+", "").Replace("/", "").Replace("=", "");
            return id.Substring(0, 28);
        }
    }
}
