// UnityEngine stand-in: Screen, the size of the device's display in pixels (set by the start program or a test).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }
}
