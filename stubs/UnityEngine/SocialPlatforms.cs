// Stand-in for Unity's social platforms API (UnityEngine.SocialPlatforms): an achievement's id and completion.
namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// Has only id and completed; Unity's IAchievement also has percentCompleted and
    /// ReportProgress.
    /// </summary>
    public interface IAchievement
    {
        string id { get; set; }
        bool completed { get; }
    }
}
