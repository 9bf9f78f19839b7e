/*
 * Holds one editable row of the auto-increment table and converts it to and from DBCDataAdd,
 * renaming only Max to MaxValue. The grid reads cells through the text getters and writes them
 * through SetValue, which routes each ColType to a field or a text setter.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 数据自增表的一行
    /// </summary>
    public class DataAddView
    {
        /// <summary>
        /// New rows start enabled, unlike DBCDataAdd, whose Add defaults to false.
        /// </summary>
        public bool Add = true;
        /// <summary>
        /// 1 为 Intel，0 为 Motorola
        /// </summary>
        public byte Order = 1;
        /// <summary>
        /// BitRegister.FormatType
        /// </summary>
        public int DataFormat;
        public string StartByte = "0";
        public string Len = "1";
        public string StepLen = "1";
        public string Max = "";

        public DataAddView()
        {
        }

        public DataAddView(DBCDataAdd item)
        {
            Add = item.Add;
            Order = item.Order;
            DataFormat = item.DataFormat;
            StartByte = item.StartByte;
            Len = item.Len;
            StepLen = item.StepLen;
            Max = item.MaxValue;
        }

        public DBCDataAdd ToDataAdd()
        {
            // Copies field by field into a new object, so later edits to the row don't change it.
            return new DBCDataAdd { Add = Add, Order = Order, DataFormat = DataFormat, StartByte = StartByte, Len = Len, StepLen = StepLen, MaxValue = Max };
        }

        public DataAddView Clone()
        {
            // A shallow copy suffices because every field is a value or a string.
            return (DataAddView)MemberwiseClone();
        }

        /// <summary>
        /// 自增的字节位置：StartByte 起 Len 个
        /// </summary>
        public List<uint> GetAddIndex()
        {
            List<uint> list = new List<uint>();
            uint start, len;
            // Both texts must parse as unsigned integers, otherwise the list is empty; StartByte
            // "2" with Len "3" gives 2, 3, 4.
            if (uint.TryParse(StartByte, out start) && uint.TryParse(Len, out len))
            {
                for (uint i = 0; i < len; i++)
                {
                    list.Add(start + i);
                }
            }
            return list;
        }

        public string GetEnable()
        {
            return Add ? Resource.Resource.yes : Resource.Resource.no;
        }

        public void SetEnable(string str)
        {
            // Only the exact localized yes text enables the row; anything else disables it.
            Add = str == Resource.Resource.yes;
        }

        public string GetOrder()
        {
            return Order == 1 ? "Intel" : "Motorola";
        }

        public void SetOrder(string str)
        {
            // Any text other than "Intel" means Motorola (0).
            Order = (byte)(str == "Intel" ? 1 : 0);
        }

        public string GetDataFormat()
        {
            return BitRegister.FormatToStr((BitRegister.FormatType)DataFormat);
        }

        public void SetDataFormat(string str)
        {
            DataFormat = (int)BitRegister.FormatToStr(str);
        }

        public void SetValue(DbcView.ColType col, object value)
        {
            // A null cell becomes empty text; columns this table lacks are ignored, and the
            // BitWidth column carries Len.
            string str = value == null ? "" : value.ToString();
            switch (col)
            {
                case DbcView.ColType.Add: SetEnable(str); break;
                case DbcView.ColType.Order: SetOrder(str); break;
                case DbcView.ColType.DataFormat: SetDataFormat(str); break;
                case DbcView.ColType.StartByte: StartByte = str; break;
                case DbcView.ColType.BitWidth: Len = str; break;
                case DbcView.ColType.StepLen: StepLen = str; break;
                case DbcView.ColType.MaxValue: Max = str; break;
            }
        }
    }
}
