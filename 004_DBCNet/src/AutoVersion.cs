/*
 * Exposes a single build string as a compile-time constant.
 */
namespace DBC.Net
{
    public class AutoVersion
    {
        /// <summary>
        /// Being const, this value is copied into assemblies that reference it when they compile.
        /// </summary>
        public const string BUILD_DATA = "2023.12.19";

    }
}
