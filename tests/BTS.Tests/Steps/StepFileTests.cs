/*
 * Loading an XML file whose root is not a step file returns null and leaves a reason in the static
 * XmlStep.ErrCode.
 */
using System.IO;
using Common;
using Xunit;

namespace BTS.Tests.Steps
{
    public class StepFileTests
    {
        [Fact]
        public void LoadingAFileThatIsNoStepFileFailsWithReason()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            File.WriteAllText(path, "<Other/>");
            try
            {
                Assert.Null(new XmlStep().LoadFile(path, ""));
                // The reason is kept in a static field, not returned.
                Assert.False(string.IsNullOrEmpty(XmlStep.ErrCode));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
