// Stand-in for the ad library: AdExtension.Singleton<T> and AdManager, which keeps whether the banner and rectangle are shown. No ad is served.
using UnityEngine;

namespace AdExtension
{
    public static class Singleton<T> where T : new()
    {
        public static T Instance { get; } = new T();
    }
}

public class AdManager
{
    public bool banner = true;
    public bool rectangle = true;

    public void BannerHide()
    {
        banner = false;
        Engine.Print("  ad: banner hidden");
    }

    public void RectangleHide()
    {
        rectangle = false;
        Engine.Print("  ad: rectangle hidden");
    }
}
