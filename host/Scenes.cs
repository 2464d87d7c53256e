using UnityEngine;

namespace Host
{
    /// <summary>
    /// The scene hook: builds the objects whose code runs at a scene's start (PLAN section 5).
    /// Scenes are not written; a name ending in " Port" is the portrait form of the same scene.
    /// </summary>
    static class Scenes
    {
        public const string Startup = "Startup";
        public const string Loading = "Loading";
        public const string UserCreation = "User Creation";
        public const string Hub = "Game Hub";
        public const string Unemployment = "Unemployment";
        public const string MatchDay = "Match Day";
        public const string PostMatch = "Post Match";
        public const string Restart = "Restart";

        public static string Landscape(string sceneName)
        {
            const string portrait = " Port";
            return sceneName.EndsWith(portrait) ? sceneName.Substring(0, sceneName.Length - portrait.Length) : sceneName;
        }

        public static void Build(string sceneName)
        {
            switch (Landscape(sceneName))
            {
                case Startup:
                    // the data root and the services kept across scenes (each keeps only its first instance)
                    new GameObject("DataManager").AddComponent<DataManager>();
                    new GameObject("AchievementManager").AddComponent<AchievementManager>();
                    new GameObject("StoreManager").AddComponent<StoreManager>();
                    new GameObject("AvatarManager").AddComponent<AvatarManager>();
                    new GameObject("SponsorshipManager").AddComponent<SponsorshipManager>();
                    new GameObject("SocialManager").AddComponent<SocialManager>();
                    // the scene's panels the data root refers to (the corrupt data panel)
                    Screens.Fill(DataManager.Instance);
                    break;

                case Hub:
                case Unemployment:
                    new GameObject("PanelManager").AddComponent<PanelManager>();
                    // on its own object: MoraleManager keeps its object across scenes
                    new GameObject("MoraleManager").AddComponent<MoraleManager>();
                    break;

                case Loading:
                    new GameObject("LoadingScene").AddComponent<LoadingScene>();
                    break;

                case MatchDay:
                    new GameObject("MatchDay_Controller").AddComponent<MatchDay_Controller>();
                    break;

                case PostMatch:
                    new GameObject("PMResults_Panel").AddComponent<PMResults_Panel>();
                    break;

                case Restart:
                    new GameObject("Restart").AddComponent<global::Restart>();
                    break;

                case UserCreation:
                    // taking a job here (GameController.SetClub) shows the new club's ticker messages
                    new GameObject("PanelManager").AddComponent<PanelManager>();
                    break;
            }
        }
    }
}
