// Stand-in for Facebook's SDK, a sign-in service that is not rebuilt: logging in always succeeds.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsLoggedIn { get; private set; }

        /// <summary>
        /// Logs in with the given permissions, then calls back.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action callback)
        {
            Console.WriteLine("[Facebook] login with " + string.Join(", ", permissions));
            IsLoggedIn = true;
            callback();
        }

        public static void LogOut()
        {
            Console.WriteLine("[Facebook] logout");
            IsLoggedIn = false;
        }
    }
}
