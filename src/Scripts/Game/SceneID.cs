// Order of LoadingScene's scene switch; Startup is build index 0.
public enum SceneID
{
    Startup,
    UserCreation,
    Loading,
    Hub,
    MatchDay,
    Unemployment,
    PostMatch
}
