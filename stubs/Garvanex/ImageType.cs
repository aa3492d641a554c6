// Stand-in for the client's image kinds (Garvanex.ImageType); the images themselves are blank placeholders.
namespace Garvanex
{
    /// <summary>
    /// Kind of icon shown beside an object in lists and navigation.
    /// </summary>
    public enum ImageType
    {
        None,
        Contacts,
        Device,
        DeviceGroup,
        Channel,
        ChannelGroup,
        User,
        UserGroup
    }
}
