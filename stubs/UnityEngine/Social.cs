// Part of the Unity engine stand-in: Social / Game Center (never signed in; callbacks answer false or empty on the next frame;
// the sign-in is printed on standard output, as OpenURL is).
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IAchievement
    {
        string id { get; set; }
        bool completed { get; }
    }

    public interface IScore
    {
        int rank { get; }
    }

    internal sealed class LocalUser : ILocalUser
    {
        public bool authenticated => false;
        public void Authenticate(Action<bool> callback)
        {
            Console.Out.WriteLine("Game Center sign-in: not signed in");
            // The callback always gets false, one frame later through Engine.Post, and no sign-in
            // is attempted. Unity's real platforms call back with the outcome of an actual
            // sign-in.
            if (callback != null) Engine.Post(() => callback(false));
        }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public sealed class GameCenterPlatform
    {
        public static void ResetAllAchievements(Action<bool> callback) { if (callback != null) Engine.Post(() => callback(false)); }
        public static void ShowDefaultAchievementCompletionBanner(bool value) { }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        static readonly ILocalUser user = new LocalUser();
        public static ILocalUser localUser => user;

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        { if (callback != null) Engine.Post(() => callback(false)); }
        public static void LoadAchievements(Action<IAchievement[]> callback)
        { if (callback != null) Engine.Post(() => callback(new IAchievement[0])); }
        public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
        { if (callback != null) Engine.Post(() => callback(new IScore[0])); }
        public static void ShowAchievementsUI() { }
        public static void ShowLeaderboardUI() { }
    }
}
