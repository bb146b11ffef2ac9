using UnityEngine;

public class ScreenUtil : MonoBehaviour {

    public static float DEVICE_DPI = 96;
    public static int DEVICE_RENDERING_HEIGHT = 640;

	public static float MaxDeviceHeight = 3.52f;
    public static float MinDeviceHeight = 1.97f;

    // false == use the desktop scenes
    public static bool UsePhoneScene()
    {
        Debug.Log ("ScreenUtil >> DPI = " + DPI() + ", physicalScreenHeight = " + PhysicalScreenHeightInches());
        // A screen 3.52 inches tall or less counts as a phone. An unknown DPI yields -1, which
        // also selects the phone scene.
        return PhysicalScreenHeightInches() <= MaxDeviceHeight;
    }

    // dpi = "renderingHeight" / "physicalScreenSize" (such as 4" or 7.5")
    // ie. "960 / 5.0 (4")" = 192 dpi
    //
    // so physicalScreenHeight = "renderingHeight" / "dpi"
	public static float PhysicalScreenHeightInches()
    {
        float dpi = DPI();
        // Screen.dpi reports 0 when unknown. This guard returns -1 instead of dividing by zero.
        if (dpi > 0)
        {
            return RenderingHeight() / DPI();
        }

        return -1;
    }

    // dots per inch (pixels per inch).
	public static float DPI()
    {
        // The editor uses the fixed values: 640 / 96 is about 6.67 inches, which selects the
        // desktop scene.
        return (Application.isEditor) ? DEVICE_DPI : Screen.dpi;
    }

    // the height of the device’s rendering area. It’s (usually) equal to the screen height minus the height of the top status bar on smartphone devices.
    public static int RenderingHeight()
    {
        return (Application.isEditor) ? DEVICE_RENDERING_HEIGHT : Display.main.renderingHeight;
    }

}
