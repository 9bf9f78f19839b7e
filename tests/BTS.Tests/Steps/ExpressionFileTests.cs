/*
 * Compiles expression text into a byte buffer. A variable the compiler does not know gives null
 * and is named in the info text.
 */
using Common;
using Xunit;

namespace BTS.Tests.Steps
{
    public class ExpressionFileTests
    {
        [Fact]
        public void ExpressionOfKnownVariablesCompilesAndAnUnknownOneIsRefused()
        {
            string info = string.Empty;
            byte[] buf = ExpressionFile.Complit("(TMP1 + 2.5) * -W3 >= UserN", ref info);
            Assert.NotNull(buf);
            // TMP1 2.5 + W3 neg * UserN >=, then the end mark: variables take 3 bytes, numbers 9
            Assert.Equal(23, buf.Length);
            // The indices picked are the first byte of each token. The offsets are TMP1 0, 2.5 3,
            // + 12, W3 13, neg 16, * 17, UserN 18, >= 21 and the end mark 22.
            Assert.Equal(new byte[] { 0x02, 0x01, 0x18, 0x02, 0x20, 0x1A, 0x02, 0x17, 0xFF },
                new[] { buf[0], buf[3], buf[12], buf[13], buf[16], buf[17], buf[18], buf[21], buf[22] });

            Assert.Null(ExpressionFile.Complit("TMP1 + Volt", ref info));
            Assert.Contains("Volt", info);
        }
    }
}
