namespace GameDataLogic
{
    // The app's camera controller; AppMain holds one (no member is used yet).
    public class CameraController
    {
    }
}
