// Stand-in for Firebase App (Firebase.FirebaseApp, Firebase.DependencyStatus, Firebase.FirebaseException): every dependency is available.
using System;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available,
        UnavailableDisabled,
        UnavailableInvalid,
        UnavilableMissing,
        UnavailablePermission,
        UnavailableUpdaterequired,
        UnavailableUpdating,
        UnavailableOther,
    }

    public sealed class FirebaseApp
    {
        static FirebaseApp s_defaultInstance;

        public static FirebaseApp DefaultInstance
        {
            get
            {
                if (s_defaultInstance == null)
                {
                    s_defaultInstance = new FirebaseApp();
                }
                return s_defaultInstance;
            }
        }

        /// <summary>
        /// The result is always Available at once in this stub, unlike Firebase, which checks the
        /// required services and may try to fix them on Android.
        /// </summary>
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return Task.FromResult(DependencyStatus.Available);
        }
    }

    public class FirebaseException : Exception
    {
        public int ErrorCode { get; private set; }

        public FirebaseException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }
    }
}
