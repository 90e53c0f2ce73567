// Stand-in for the publisher SDK's front: a device with no SDK, so login fails, pay is never granted and exit is left to the game.
public class SdkPlatformManager
{
    public static readonly SdkPlatformManager instance = new SdkPlatformManager();

    public string platform = "none";
    public bool isUseSdkLogin;
    internal SdkPlatformGameBriggeBase bridge;

    public void CallLogin()
    {
        bridge.OnLoginFailure();
    }

    public void CallSwitchAccount()
    {
        bridge.OnLoginFailure();
    }

    public void CallPay(string productId, int price, string extendString)
    {
        bridge.OnPayFailure("-1", extendString, "no SDK");
    }

    public void CallExit()
    {
        bridge.OnNoSDKExit();
    }

    public void CallChangeGameUserId(string gameUserId, string roleName)
    {
    }
}
