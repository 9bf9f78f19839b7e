/*
 * Exposes one compile-time string constant used as the build stamp.
 */
namespace ZwjList
{
    class AutoVersion
    {
        public const string BUILD_DATA = "2023.12.19";
    }
}
