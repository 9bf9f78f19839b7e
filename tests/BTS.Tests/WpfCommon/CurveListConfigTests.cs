/*
 * Saves the compare curve list to its JSON file in the current user's config folder and reads it
 * back. It also checks that a DA list file holding null or broken JSON yields the default five
 * curves. Both tests write real files in that folder and run in the ConfigDir collection, one at a
 * time.
 */
using System.Collections.Generic;
using System.IO;
using Common;
using Common.Nda;
using WpfCommon;
using Xunit;

namespace BTS.Tests.WpfCommon
{
    [Collection("ConfigDir")]
    public class CurveListConfigTests
    {
        /// <summary>
        /// The file name is spelled ComapreCurveList.json and must match the file CurveListConfig
        /// writes.
        /// </summary>
        private static string ComparePath
        {
            get { return Path.Combine(Common.BTS.CurrUserConfigDir(), "ComapreCurveList.json"); }
        }

        [Fact]
        public void SavedCompareListIsReadBack()
        {
            // Without the file, GetCurveCompareParamFromIni gives the default list of five.
            File.Delete(ComparePath);
            List<CurveParam> list = CurveListConfig.GetCurveCompareParamFromIni();
            Assert.Equal(5, list.Count);

            list.RemoveAt(4);
            list[0].XType = Curve.AxisType.AccuCapcity;
            // SaveCurveCompareParamToIni writes RuntimeData.CompareCurveList, so the edited list
            // is put there first.
            RuntimeData.CompareCurveList = list;
            CurveListConfig.SaveCurveCompareParamToIni();

            List<CurveParam> loaded = CurveListConfig.GetCurveCompareParamFromIni();
            Assert.Equal(4, loaded.Count);
            Assert.Equal(Curve.AxisType.AccuCapcity, loaded[0].XType);
            // Colors are compared as ARGB values, so the saved color must come back with the same
            // alpha and channels.
            Assert.Equal(list[0].ListYLine[0].Color.ToArgb(), loaded[0].ListYLine[0].Color.ToArgb());
            File.Delete(ComparePath);
        }

        [Fact]
        public void BrokenOrNullDAListFileGivesTheDefaultList()
        {
            string path = Path.Combine(Common.BTS.CurrUserConfigDir(), "DACurveList.json");
            // The JSON text null and the cut-off text [{ both fall back to the default five
            // curves, the first with four Y lines.
            File.WriteAllText(path, "null");
            List<CurveParam> list = CurveListConfig.GetCurveDAParamFromIni();
            Assert.Equal(5, list.Count);
            Assert.Equal(4, list[0].ListYLine.Count);

            File.WriteAllText(path, "[{");
            Assert.Equal(5, CurveListConfig.GetCurveDAParamFromIni().Count);
            File.Delete(path);
        }
    }
}
