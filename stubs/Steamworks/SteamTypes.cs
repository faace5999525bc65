// Stand-in for Steamworks.NET (the id types CSteamID, AppId_t and PublishedFileId_t), written for this project: plain value types holding the numbers the game passes around.
using System;

namespace Steamworks
{
    /// <summary>A Steam user id.</summary>
    public struct CSteamID : IEquatable<CSteamID>
    {
        /// <summary>
        /// This stub only holds the number. Steamworks.NET's CSteamID also gives Nil, IsValid and
        /// the account parts of the id.
        /// </summary>
        public ulong m_SteamID;

        public CSteamID(ulong ulSteamID)
        {
            m_SteamID = ulSteamID;
        }

        public static explicit operator CSteamID(ulong value) => new CSteamID(value);
        public static explicit operator ulong(CSteamID that) => that.m_SteamID;

        public static bool operator ==(CSteamID x, CSteamID y) => x.m_SteamID == y.m_SteamID;
        public static bool operator !=(CSteamID x, CSteamID y) => !(x == y);

        public bool Equals(CSteamID other) => m_SteamID == other.m_SteamID;
        public override bool Equals(object other) => other is CSteamID id && Equals(id);
        public override int GetHashCode() => m_SteamID.GetHashCode();
        public override string ToString() => m_SteamID.ToString();
    }

    /// <summary>A Steam application (or DLC) id.</summary>
    public struct AppId_t : IEquatable<AppId_t>
    {
        /// <summary>
        /// Steamworks.NET's AppId_t also has an Invalid (0) field, which this stub leaves out.
        /// </summary>
        public uint m_AppId;

        public AppId_t(uint value)
        {
            m_AppId = value;
        }

        public static explicit operator AppId_t(uint value) => new AppId_t(value);
        public static explicit operator uint(AppId_t that) => that.m_AppId;

        public static bool operator ==(AppId_t x, AppId_t y) => x.m_AppId == y.m_AppId;
        public static bool operator !=(AppId_t x, AppId_t y) => !(x == y);

        public bool Equals(AppId_t other) => m_AppId == other.m_AppId;
        public override bool Equals(object other) => other is AppId_t id && Equals(id);
        public override int GetHashCode() => m_AppId.GetHashCode();
        public override string ToString() => m_AppId.ToString();
    }

    /// <summary>The id of a workshop item. 0 means "no item yet".</summary>
    public struct PublishedFileId_t : IEquatable<PublishedFileId_t>
    {
        public static readonly PublishedFileId_t Invalid = new PublishedFileId_t(0);

        public ulong m_PublishedFileId;

        public PublishedFileId_t(ulong value)
        {
            m_PublishedFileId = value;
        }

        public static explicit operator PublishedFileId_t(ulong value) => new PublishedFileId_t(value);
        public static explicit operator ulong(PublishedFileId_t that) => that.m_PublishedFileId;

        public static bool operator ==(PublishedFileId_t x, PublishedFileId_t y) => x.m_PublishedFileId == y.m_PublishedFileId;
        public static bool operator !=(PublishedFileId_t x, PublishedFileId_t y) => !(x == y);

        public bool Equals(PublishedFileId_t other) => m_PublishedFileId == other.m_PublishedFileId;
        public override bool Equals(object other) => other is PublishedFileId_t id && Equals(id);
        public override int GetHashCode() => m_PublishedFileId.GetHashCode();
        public override string ToString() => m_PublishedFileId.ToString();
    }
}
