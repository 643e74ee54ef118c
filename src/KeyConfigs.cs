/// <summary>
/// Holds the Bmob application ID and REST key as compile-time string constants.
/// </summary>
public class KeyConfigs
{
    public const string BmobAppId = "YOUR_BMOB_APP_ID";
    public const string BmobRestKey = "YOUR_BMOB_REST_KEY";
}
