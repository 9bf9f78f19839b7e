using Common;
using Xunit;

namespace BTS.Tests.WpfCommon
{
    public class ValueValidateTests
    {
        [Fact]
        public void DeviceUidKeepsTypeAndIdApartAndTheNextTypeStartsAfterEveryId()
        {
            uint uid = ValueValidate.MakeDevUid((byte)DevType.type.BTS5, 65535);
            Assert.Equal((byte)DevType.type.BTS5, ValueValidate.GetDevTypeFromDevUid(uid));
            Assert.Equal(65535, ValueValidate.GetDevIDFromDevUid(uid));
            Assert.True(uid < ValueValidate.MakeDevUid((byte)(DevType.type.BTS5 + 1), 0));
        }
    }
}
