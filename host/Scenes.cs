using System.IO;
using System.Linq;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The scene hook: builds the objects whose code runs at a scene's start.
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

        static Sponsor[] Sponsors()
        {
            string[] names = File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, "Sponsors.txt"));
            return names.Where(name => name.Trim().Length > 0).Select(name => new Sponsor { name = name.Trim() }).ToArray();
        }

        public static void Build(string sceneName)
        {
            switch (Landscape(sceneName))
            {
                case Startup:
                    // the scene's panels get their groups from a PanelManager (its login and load screens, the rewards list's pop-up)
                    new GameObject("PanelManager").AddComponent<PanelManager>();
                    // the data root and the services kept across scenes (each keeps only its first instance)
                    new GameObject("DataManager").AddComponent<DataManager>();
                    new GameObject("AchievementManager").AddComponent<AchievementManager>();
                    new GameObject("StoreManager").AddComponent<StoreManager>();
                    new GameObject("AvatarManager").AddComponent<AvatarManager>();
                    // the sponsors are scene data: their names ship as a plain file (logos blank)
                    new GameObject("SponsorshipManager").AddComponent<SponsorshipManager>().sponsors = Sponsors();
                    new GameObject("SocialManager").AddComponent<SocialManager>();
                    new GameObject("NotificationManager").AddComponent<NotificationManager>();
                    // the scene's panels the data root refers to (the corrupt data panel)
                    Screens.Fill(DataManager.Instance);
                    break;

                case Hub:
                case Unemployment:
                    // the screens the scene wires into the PanelManager's fields (its pop-ups and the home screen)
                    Screens.Fill(new GameObject("PanelManager").AddComponent<PanelManager>());
                    // on its own object: MoraleManager keeps its object across scenes
                    new GameObject("MoraleManager").AddComponent<MoraleManager>();
                    Screens.AddCodeGroups(PanelManager.Instance);
                    break;

                case Loading:
                    new GameObject("LoadingScene").AddComponent<LoadingScene>();
                    break;

                case MatchDay:
                    // the scene's pre-match panel is the team selection; the match screen's half-time panel shows the ratings,
                    // and its changes panel takes its place while open (one group: bringing the match back in resumes it)
                    ActiveMatch_Panel match = (ActiveMatch_Panel)Screens.GetScreen(typeof(ActiveMatch_Panel));
                    match._halfTimePanel = Screens.GetScreen(typeof(HalfTime_Panel));
                    PanelGroup matchGroup = new PanelGroup { m_groupID = "Match", m_panels = new BasePanel[] { match, match._changesPanel } };
                    match.SetParentGroup(matchGroup, 0);
                    match._changesPanel.SetParentGroup(matchGroup, 1);
                    new GameObject("MatchDay_Controller").AddComponent<MatchDay_Controller>().PrematchPanel = Screens.GetScreen(typeof(TeamSelection_Panel));
                    break;

                case PostMatch:
                    // the scene's root screen: awake once its references are set
                    GameObject results = new GameObject("PMResults_Panel", typeof(RectTransform));
                    results.SetActive(false);
                    Screens.Fill(results.AddComponent<PMResults_Panel>());
                    results.SetActive(true);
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
