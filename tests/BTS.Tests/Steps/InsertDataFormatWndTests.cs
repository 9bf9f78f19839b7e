/*
 * Pushes a value format into InsertDataFormatWnd with SetValue, then reads it back and validates
 * it with GetValue. A FLOAT value written in DateAppend mode passes with integer and decimal
 * lengths. Without them, GetValue fails and fills its error text.
 */
using Common;
using Steps;
using Xunit;

namespace BTS.Tests.Steps
{
    public class InsertDataFormatWndTests
    {
        [DisplayFact]
        public void AppendedFloatValueNeedsItsLengths()
        {
            using (InsertDataFormatWnd wnd = new InsertDataFormatWnd())
            {
                InsertDataFormat format = new InsertDataFormat(AdapterEnum.DataContentTypes.Value)
                {
                    DataType = AdapterEnum.DataTypes.FLOAT,
                    WriteType = AdapterEnum.WriteTypes.DateAppend,
                    IntegerLen = "5",
                    DecimalLen = "2"
                };
                wnd.DataContentType = AdapterEnum.DataContentTypes.Value;
                wnd.InsertFormat = format;
                // SetValue copies InsertFormat into the controls; GetValue reads the controls back
                // into InsertFormat.
                wnd.SetValue();
                string err;
                Assert.True(wnd.GetValue(out err));
                Assert.Equal("2", wnd.InsertFormat.DecimalLen);

                wnd.InsertFormat = new InsertDataFormat(AdapterEnum.DataContentTypes.Value)
                {
                    DataType = AdapterEnum.DataTypes.FLOAT,
                    WriteType = AdapterEnum.WriteTypes.DateAppend
                };
                wnd.SetValue();
                // This format has no IntegerLen or DecimalLen, so GetValue returns false.
                Assert.False(wnd.GetValue(out err));
                Assert.False(string.IsNullOrEmpty(err));
            }
        }
    }
}
