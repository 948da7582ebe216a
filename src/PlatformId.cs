/// <summary>
/// Build platforms numbered 0 to 3; Main uses the value to index platformDatas.
/// </summary>
public enum PlatformId
{
    Editor = 0,
    Appstore,
    GooglePlay,
    AndroidNormal,
}
