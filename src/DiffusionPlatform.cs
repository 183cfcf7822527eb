using System;
using Soomla;

/// <summary>
/// This enum holds all the platforms that we support as destinations for sharing.
/// </summary>
[System.Flags]
public enum DiffusionPlatform
{
    /// <summary>
    /// Each value is a distinct bit so platforms combine, e.g. Facebook | Mail = 34.
    /// </summary>
    Custom = 1,

    Facebook = 1 << 1,
    Twitter = 1 << 2,
    Weibo = 1 << 3,

    Message = 1 << 4,
    Mail = 1 << 5,
    Print = 1 << 6,
    Copy = 1 << 7,
    AssignToContact = 1 << 8,
    SaveToCameraRoll = 1 << 9,
    ReadingList = 1 << 10,

    Flickr = 1 << 11,
    Vimeo = 1 << 12,
    TencentWeibo = 1 << 13,
    AirDrop = 1 << 14
}
