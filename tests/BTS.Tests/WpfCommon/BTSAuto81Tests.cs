using System;
using System.Collections.Generic;
using System.Drawing;
using WpfCommon;
using Xunit;

namespace BTS.Tests.WpfCommon
{
    public class BTSAuto81Tests
    {
        [Fact]
        public void SizeAndJsonValuesReadBackFromTheIni()
        {
            string key = "Test" + Guid.NewGuid().ToString("N");
            BTSAuto81.WriteSize(key + "Size", new Size(800, 600));
            BTSAuto81.WriteJsonObjectStr(key + "List", new List<int> { 3, 1, 2 });

            Assert.Equal(new Size(800, 600), BTSAuto81.ReadSize(key + "Size", ""));
            Assert.Equal(new List<int> { 3, 1, 2 }, BTSAuto81.ReadJsonObjectStr<List<int>>(key + "List", null));
        }

        [Fact]
        public void MissingKeysGiveTheDefaults()
        {
            string key = "Test" + Guid.NewGuid().ToString("N");
            Assert.Equal(Size.Empty, BTSAuto81.ReadSize(key, ""));
            Assert.Equal(new List<int> { 9 }, BTSAuto81.ReadJsonObjectStr(key, new List<int> { 9 }));
            Assert.Equal(7, BTSAuto81.ReadInt(key, "7"));
        }

        [Fact]
        public void UnreadableJsonGivesTheDefault()
        {
            string key = "Test" + Guid.NewGuid().ToString("N");
            BTSAuto81.Write(key, "[1,");
            Assert.Equal(new List<int> { 9 }, BTSAuto81.ReadJsonObjectStr(key, new List<int> { 9 }));
        }
    }
}
