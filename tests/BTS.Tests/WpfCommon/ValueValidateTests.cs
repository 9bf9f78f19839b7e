using Common;
using Xunit;

namespace BTS.Tests.WpfCommon
{
    public class ValueValidateTests
    {
        [Fact]
        public void DeviceUidKeepsTypeAndIdApartAndTheNextTypeStartsAfterEveryId()
        {
            uint uid = ValueValidate.MakeDevUid((byte)DevType.type.BTS5, 9999);
            Assert.Equal((byte)DevType.type.BTS5, ValueValidate.GetDevTypeFromDevUid(uid));
            Assert.Equal(9999, ValueValidate.GetDevIDFromDevUid(uid));
            // the server's SQL reads dev_uid % 10000 as the device id and dev_uid / 10000 as the type
            Assert.Equal(270005u, ValueValidate.MakeDevUid(27, 5));
            Assert.True(uid < ValueValidate.MakeDevUid((byte)(DevType.type.BTS5 + 1), 0));
        }
    }
}
