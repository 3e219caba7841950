// Plain stand-in for the Steamworks.NET binding of the Steam client, written from the project's calls.
using System.Collections.Generic;

public class SteamManager
{
    public static bool Initialized { get { return Steamworks.SteamHost.started; } }
}

namespace Steamworks
{
    public record struct CSteamID(ulong m_SteamID)
    {
        public static readonly CSteamID Nil = new CSteamID();
    }

    public struct AppId_t
    {
        public uint m_AppId;
    }

    public struct GameOverlayActivated_t
    {
    }

    public sealed class Callback<T>
    {
        public delegate void DispatchDelegate(T param);

        internal static readonly List<DispatchDelegate> handlers = new List<DispatchDelegate>();

        public static Callback<T> Create(DispatchDelegate func)
        {
            handlers.Add(func);
            return new Callback<T>();
        }

        internal static void Raise(T param)
        {
            foreach (DispatchDelegate handler in handlers.ToArray())
            {
                handler(param);
            }
        }
    }

    public static class SteamApps
    {
        public static int GetDLCCount()
        {
            return SteamHost.dlcs.Count;
        }

        public static bool BGetDLCDataByIndex(int iDLC, out AppId_t pAppID, out bool pbAvailable, out string pchName, int cchNameBufferSize)
        {
            bool found = iDLC >= 0 && iDLC < SteamHost.dlcs.Count;
            pAppID = new AppId_t { m_AppId = found ? SteamHost.dlcs[iDLC].Key : 0 };
            // Every listed DLC reports as available, and the name is never cut to
            // cchNameBufferSize in this stub. Steam reports whether the DLC is on the store and
            // limits the name to that buffer.
            pbAvailable = found;
            pchName = found ? SteamHost.dlcs[iDLC].Value : "";
            return found;
        }

        public static bool BIsSubscribedApp(AppId_t appID)
        {
            return SteamHost.subscribed.Contains(appID.m_AppId);
        }
    }

    public static class SteamUtils
    {
        public static bool IsOverlayEnabled()
        {
            return SteamHost.overlayEnabled;
        }

        // Every avatar is a blank 64x64 placeholder; 0 is no image.
        public static bool GetImageSize(int iImage, out uint pnWidth, out uint pnHeight)
        {
            pnWidth = pnHeight = iImage > 0 ? 64u : 0u;
            return iImage > 0;
        }
    }

    public static class SteamFriends
    {
        public static void ActivateGameOverlayToWebPage(string pchURL)
        {
            SteamHost.lastWebPage = pchURL;
            // The callback fires at once inside this call, even when overlayEnabled is false.
            // Steam delivers it later, when callbacks are run.
            Callback<GameOverlayActivated_t>.Raise(new GameOverlayActivated_t());
        }

        public static int GetLargeFriendAvatar(CSteamID steamIDFriend)
        {
            return steamIDFriend == CSteamID.Nil ? 0 : 1;
        }
    }

    // The host's side of the stand-in client: the app's add-ons are listed, none is owned unless Subscribe says so.
    public static class SteamHost
    {
        internal static readonly List<KeyValuePair<uint, string>> dlcs = new List<KeyValuePair<uint, string>>();
        internal static readonly HashSet<uint> subscribed = new HashSet<uint>();
        internal static bool started;

        public static bool overlayEnabled { get; set; } = true;
        public static string lastWebPage { get; internal set; }

        public static void Start()
        {
            started = true;
        }

        public static void AddDLC(uint appId, string name)
        {
            dlcs.Add(new KeyValuePair<uint, string>(appId, name));
        }

        public static void Subscribe(uint appId)
        {
            subscribed.Add(appId);
        }

        public static void CloseOverlay()
        {
            Callback<GameOverlayActivated_t>.Raise(new GameOverlayActivated_t());
        }

        public static void Reset()
        {
            dlcs.Clear();
            subscribed.Clear();
            started = false;
            overlayEnabled = true;
            lastWebPage = null;
            Callback<GameOverlayActivated_t>.handlers.Clear();
        }
    }
}
