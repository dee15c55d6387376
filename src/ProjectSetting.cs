/// <summary>
/// Build and package settings, read and set from Lua.
/// </summary>
public class ProjectSetting : MonoSingleton<ProjectSetting>
{
    public bool localMode;
    public bool showLog;
    public UnpackMode unpackMode;
    public string androidVersion;
    public int androidBuild;
    public string iosVersion;
    public string iosBuild;
    public int packageVersion;
    public int commonResVer;
    public string debugResHotURL;
    public string debugConfigURL;
}
