/*
 * Declares the native entry points that the managed code uses for Steam setup, achievements and
 * leaderboards, along with the fixed-size structs that carry leaderboard results back. Leaderboard
 * calls come in two kinds: start functions, which return nothing, and polling functions, which
 * return an int that LeaderboardsManager compares with 1 for finished or succeeded.
 */
using System;
using System.Runtime.InteropServices;

namespace MelvoTor
{
    //call to target unmanaged code in Steam API
    public class SteamAPI
    {
        /// <summary>
        /// Every DllImport below refers to this constant, so all the entry points must be exported
        /// by this one library.
        /// </summary>
        public const String SteamDLL = "AlviTraSteamAPI.dll";

        #region External Method Definitions
        //general methods
        [DllImport( SteamDLL )]
        public static extern void DebugLog(String msg);

        [DllImport( SteamDLL )]
        public static extern int InitSteamAPI();

        [DllImport( SteamDLL )]
        public static extern void ShutDownSteamAPI();

        /// <summary>
        /// Returns an int rather than a bool; the leaderboard code treats only 1 as running.
        /// </summary>
        [DllImport( SteamDLL )]
        public static extern int IsSteamRunning();

        [DllImport( SteamDLL )]
        public static extern void RunCallbacks();

        //Achievement related methods
        [DllImport( SteamDLL )]
        public static extern int AchievementsAvailable();

        [DllImport( SteamDLL )]
        public static extern int AchievementUnlocked(int achievementId);

        [DllImport( SteamDLL )]
        public static extern int UnlockAchievement(int achievementId);

        [DllImport( SteamDLL )]
        public static extern String GetLastAchievementError();


        //asynchronous leaderboards methods
        [DllImport( SteamDLL )]
        public static extern void FindLeaderboard(String name);

        /// <summary>
        /// These start an operation and return nothing; the outcome is known only through the
        /// polling functions below.
        /// </summary>
        [DllImport( SteamDLL )]
        public static extern void UploadScore(int score);

        [DllImport( SteamDLL )]
        public static extern void DownloadScoresAroundUser();

        /// <summary>
        /// Passed by ref, so the native side writes into a struct of the fixed layout declared
        /// below.
        /// </summary>
        [DllImport(SteamDLL)]
        public static extern void GetLastDownloadedScores(ref LeaderboardEntries entries);


        //polling methods
        [DllImport( SteamDLL )]
        public static extern int GetFinishedFindingLeaderboard();

        /// <summary>
        /// Each finished flag has a matching succeeded flag, and the succeeded flag is read only
        /// after the finished flag returns 1.
        /// </summary>
        [DllImport( SteamDLL )]
        public static extern int GetFinishedUploadingScore();

        [DllImport( SteamDLL )]
        public static extern int GetFinishedDownloadingScores();

        [DllImport( SteamDLL )]
        public static extern int GetFindLeaderboardSucceded();

        [DllImport( SteamDLL )]
        public static extern int GetUploadScoreSucceded();

        [DllImport( SteamDLL )]
        public static extern int GetDownloadScoreSucceded();

        /// <summary>
        /// The text returned here is put into the failure message built by
        /// LeaderboardsManager.NotifyError.
        /// </summary>
        [DllImport( SteamDLL )]
        public static extern String GetLastLeaderboardsError();
        #endregion
    }


    //============================================================
    //structures used to transfer info to/from unmanaged environment
    //============================================================
    [Serializable]
    [StructLayout( LayoutKind.Sequential, Size=1372)]
    public struct LeaderboardEntries
    {
        /// <summary>
        /// The size adds up as 19 entries of 72 bytes, which is 1368 bytes, plus 4 for
        /// numValidEntries, giving 1372. Changing the count or the entry layout means changing Size
        /// as well.
        /// </summary>
        [MarshalAs( UnmanagedType.ByValArray, SizeConst = 19 )]
        public LeaderboardEntry[] entries;

        public int numValidEntries;
    }

    [Serializable]
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    public struct LeaderboardEntry
    {
        /// <summary>
        /// Marshalled inline as a fixed 64-byte string, since the struct uses the default ANSI
        /// character set. The two ints add 8 bytes, giving the declared 72.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=64)]
        public string name;

        public int position;
        public int score;
    }
}
