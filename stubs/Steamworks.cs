// Plain stand-in for the Steamworks.NET binding of the Steam client, written from the project's calls.
using System;
using System.Collections.Generic;

public class SteamManager
{
    public static bool Initialized { get { return Steamworks.SteamHost.started; } }
}

namespace Steamworks
{
    public struct CSteamID : IEquatable<CSteamID>
    {
        public static readonly CSteamID Nil = new CSteamID();
        public ulong m_SteamID;

        public CSteamID(ulong id)
        {
            this.m_SteamID = id;
        }

        public static bool operator ==(CSteamID a, CSteamID b) { return a.m_SteamID == b.m_SteamID; }
        public static bool operator !=(CSteamID a, CSteamID b) { return a.m_SteamID != b.m_SteamID; }
        public bool Equals(CSteamID other) { return this.m_SteamID == other.m_SteamID; }
        public override bool Equals(object obj) { return obj is CSteamID && this.Equals((CSteamID)obj); }
        public override int GetHashCode() { return this.m_SteamID.GetHashCode(); }
    }

    public struct AppId_t
    {
        public uint m_AppId;

        internal AppId_t(uint value)
        {
            this.m_AppId = value;
        }
    }

    public struct GameOverlayActivated_t
    {
        public byte m_bActive;
    }

    public sealed class Callback<T>
    {
        public delegate void DispatchDelegate(T param);

        internal static readonly List<DispatchDelegate> handlers = new List<DispatchDelegate>();

        private Callback()
        {
        }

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
            pAppID = found ? new AppId_t(SteamHost.dlcs[iDLC].Key) : new AppId_t();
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

        public static bool GetImageRGBA(int iImage, byte[] pubDest, int nDestBufferSize)
        {
            if (iImage <= 0 || pubDest == null || nDestBufferSize < 64 * 64 * 4)
            {
                return false;
            }
            Array.Clear(pubDest, 0, 64 * 64 * 4);
            return true;
        }
    }

    public static class SteamFriends
    {
        public static void ActivateGameOverlayToWebPage(string pchURL)
        {
            SteamHost.lastWebPage = pchURL;
            GameOverlayActivated_t param = new GameOverlayActivated_t();
            param.m_bActive = 1;
            Callback<GameOverlayActivated_t>.Raise(param);
        }

        public static int GetLargeFriendAvatar(CSteamID steamIDFriend)
        {
            return steamIDFriend == CSteamID.Nil ? 0 : 1;
        }

        public static string GetFriendPersonaName(CSteamID steamIDFriend)
        {
            string name;
            return SteamHost.names.TryGetValue(steamIDFriend.m_SteamID, out name) ? name : "";
        }
    }

    // The host's side of the stand-in client: the app's add-ons are listed, none is owned unless Subscribe says so.
    public static class SteamHost
    {
        internal static readonly List<KeyValuePair<uint, string>> dlcs = new List<KeyValuePair<uint, string>>();
        internal static readonly HashSet<uint> subscribed = new HashSet<uint>();
        internal static readonly Dictionary<ulong, string> names = new Dictionary<ulong, string>();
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

        public static void SetPersonaName(ulong steamId, string name)
        {
            names[steamId] = name;
        }

        public static void CloseOverlay()
        {
            Callback<GameOverlayActivated_t>.Raise(new GameOverlayActivated_t());
        }

        public static void Reset()
        {
            dlcs.Clear();
            subscribed.Clear();
            names.Clear();
            started = false;
            overlayEnabled = true;
            lastWebPage = null;
            Callback<GameOverlayActivated_t>.handlers.Clear();
        }
    }
}
