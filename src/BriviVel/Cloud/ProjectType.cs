using pbr = global::Google.Protobuf.Reflection;

namespace BriviVel.Cloud
{
    /// <summary>
    /// Protobuf enum; numeric values go over the wire, so existing numbers must not change. Zero is
    /// the value of an unset field.
    /// </summary>
    public enum ProjectType {
        /// <summary>
        ///Default, invalid state
        /// </summary>
        [pbr::OriginalName("UNKNOWN")] Unknown = 0,
        /// <summary>
        ///Creates and "Albums" project
        /// </summary>
        [pbr::OriginalName("ALBUMS")] Albums = 1,
        /// <summary>
        ///Creates a "Favorites" project
        /// </summary>
        [pbr::OriginalName("FAVORITES")] Favorites = 2,
    }
}
