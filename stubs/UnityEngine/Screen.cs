// Stand-in for Unity's screen and player settings (Screen, Display, QualitySettings, Cursor, ScreenCapture):
// there is no window; they hold the values the game sets. The resolution and full screen last set are kept for the
// next start, as Unity's player keeps them, in PlayerPrefs.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class Screen
    {
        /// <summary>
        /// This list is fixed, whereas Unity's Screen.resolutions lists the modes the monitor
        /// supports.
        /// </summary>
        static readonly Resolution[] all =
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1600, height = 900 },
            new Resolution { width = 1920, height = 1080 },
        };
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static bool fullScreen { get; set; }
        public static Resolution[] resolutions => (Resolution[])all.Clone();
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width; Screen.height = height; fullScreen = fullscreen;
            PlayerPrefs.SetInt("Screen width", width); PlayerPrefs.SetInt("Screen height", height); PlayerPrefs.SetInt("Screen full", fullscreen ? 1 : 0);
        }

        static Screen() { Defaults(); Engine.Resetting += Defaults; }
        static void Defaults()
        {
            width = PlayerPrefs.GetInt("Screen width", 1920); height = PlayerPrefs.GetInt("Screen height", 1080);
            fullScreen = PlayerPrefs.GetInt("Screen full", 1) == 1;
        }
    }

    public class Display
    {
        public static Display[] displays = { new Display() };
    }

    public static class QualitySettings
    {
        public static int antiAliasing, vSyncCount, masterTextureLimit;

        static QualitySettings() { Defaults(); Engine.Resetting += Defaults; }
        static void Defaults() { antiAliasing = 0; vSyncCount = 1; masterTextureLimit = 0; }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible;
        public static CursorLockMode lockState;

        static Cursor() { Defaults(); Engine.Resetting += Defaults; }
        static void Defaults() { visible = true; lockState = CursorLockMode.None; }
    }

    public static class ScreenCapture
    {
        /// <summary>
        /// The body is empty, so no file is written, whereas Unity saves a PNG image under the
        /// given name.
        /// </summary>
        public static void CaptureScreenshot(string filename) { }
    }
}
