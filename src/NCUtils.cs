/*
 * Static helpers that convert screen points to world points through the main camera, plus a
 * far-off sentinel vector that stands for "no position".
 */
using UnityEngine;

public class NCUtils {

    public static float FLOAT_INFINITY = 1000000f;
    public static Vector2 V2_INFINITY = new Vector2(FLOAT_INFINITY, FLOAT_INFINITY);

    public static bool IsV2Infinity(Vector2 v)
    {
        // Any vector within 0.1 units of the sentinel counts as a match, so slightly shifted
        // copies still match.
        return (v - V2_INFINITY).magnitude <= 0.1f;
    }

    public static Vector2 PixelToUnit(Vector2 v)
    {
        Camera cam = Camera.main;
        return cam.ScreenToWorldPoint(v);
    }

    public static Vector2 GetSizeScreen()
    {
        Camera cam = Camera.main;
        return cam.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, cam.nearClipPlane));
    }

    public static Vector2 GetCenterScreen()
    {
        // Halves the world point of the top-right screen corner, which gives the centre only when
        // the bottom-left corner maps to the world origin.
        return GetSizeScreen() / 2.0f;
    }

    public static Vector2 GetSizeScreenInPixel()
    {
        return new Vector2(Screen.width, Screen.height);
    }

    public static Vector2 GetCenterScreenInPixel()
    {
        return GetSizeScreenInPixel()/2f;
    }
}
