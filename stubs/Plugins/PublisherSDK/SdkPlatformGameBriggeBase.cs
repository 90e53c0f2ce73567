// Stand-in for the publisher SDK's callback sink: the component the SDK reports login, pay and exit results to.
using UnityEngine;

/// <summary>
/// On Awake an instance sets itself as SdkPlatformManager.instance.bridge, so the last one to awake
/// replaces any earlier one.
/// </summary>
public abstract class SdkPlatformGameBriggeBase : MonoBehaviour
{
    void Awake()
    {
        SdkPlatformManager.instance.bridge = this;
    }

    public abstract void HeLogin();
    public abstract void HeSwitchAccount();
    public abstract string GetData(int index);
    public abstract void OnLoginSuccess(string userID, string userName, string platformToken, string extendString);
    public abstract void OnLoginFailure();
    public abstract void OnLoginAbort();
    public abstract void OnLogoutSuccess();
    public abstract void OnRefreshToken(string newUserID, string newUserName, string newToken, string extendString);
    public abstract void OnPaySuccess(string orderId);
    public abstract void OnPayFailure(string errorCode, string orderId, string message);
    public abstract void OnPayAbort(string orderId);
    public abstract void OnPayPending(string orderId);
    public abstract void OnPayGspNotInit(string orderId);
    public abstract void OnPayWithForbiddenCurrency(string orderId);
    public abstract void OnSDKExit();
    public abstract void OnNoSDKExit();
}
