/*
 * Loads and writes NDC channel data kept in fixed-layout binary files. OpenFile uses ReadRecords
 * to read the main file's 32-byte header and all of its 64-byte records into memory, then keeps
 * the header's version, time zone and 9s flag. It then indexes the auxiliary, DBC and Free side
 * files by AuxKey, loads the SMBus text table and opens every migrated segment in ListMoveNdcFile.
 * DataCount, Seek, ATime and DetailExistsType work on that in-memory state, and CloseFile resets
 * it. Logs are read from the _log file on demand, and WriteData and WriteLog produce files in the
 * layout that ReadRecords parses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Common.Nda;
using static Common.Nda.Curve;

namespace Common.Ndc
{
    /// <summary>
    /// 一个通道一次测试的 NDC 数据: 主文件 "前缀.ndc" 及同目录下的工步(前缀_step.ndc), 日志(前缀_log.ndc),
    /// 辅助(前缀_n.ndc / 前缀_AUX_通道_类型_序号.ndc, 索引 前缀_Aux.ndc), DBC(前缀_DBCn.ndc), 闲时(前缀_Freen.ndc)文件。
    /// 每个文件: 32 字节文件头(NDC\0, 版本, 时区(小时), 9s 标志, 记录类型), 其后为定长记录(小端)
    /// </summary>
    public class NdcFile : IBTSFile, IDisposable
    {
        /// <summary>
        /// CreateFile writes the header as 4 magic bytes, an int version, a double time zone, an
        /// int 9s flag, an int record kind and 8 reserved bytes, which sum to 32.
        /// </summary>
        public const int HeadSize = 32;
        /// <summary>
        /// Both record kinds fill exactly 64 bytes. A data record is four uints and six doubles (16
        /// + 48), and a log record is 4+4+8+4+4+8+8+4+4+8+8.
        /// </summary>
        public const int RecordSize = 64;
        /// <summary>
        /// ReadRecords compares the first four bytes of each file with this array and throws on any
        /// other start.
        /// </summary>
        static readonly byte[] Magic = Encoding.ASCII.GetBytes("NDC\0");

        public enum RecordKind
        {
            /// <summary>
            /// The kind is stored as the int at header offset 20 and decides how ReadRecords parses
            /// every record, so one file never mixes data and log records.
            /// </summary>
            Data = 0,
            Log = 1
        }

        /// <summary>
        /// 数据记录: 主通道, 工步, 辅助, DBC, 闲时文件共用
        /// </summary>
        public class DataRecord
        {
            public uint SeqID { get; set; }
            public uint StepID { get; set; }
            public uint Cycle { get; set; }
            public uint WorkType { get; set; }
            public double TestTime { get; set; }
            /// <summary>
            /// 记录的绝对时间, 1970-01-01 起的秒数(UTC)
            /// </summary>
            public double AbsTime { get; set; }
            public double Volt { get; set; }
            public double Curr { get; set; }
            public double Cap { get; set; }
            public double Eng { get; set; }
        }

        /// <summary>
        /// 日志记录
        /// </summary>
        public class LogRecord
        {
            public uint LogCode { get; set; }
            public uint SeqID { get; set; }
            /// <summary>
            /// 1970-01-01 起的秒数(UTC)
            /// </summary>
            public double Time { get; set; }
            public uint LogIndex { get; set; }
            public uint WorkType { get; set; }
            public ulong CEng { get; set; }
            public ulong DEng { get; set; }
            public int Volt { get; set; }
            public int Curr { get; set; }
            public ulong CCap { get; set; }
            public ulong DCap { get; set; }
        }

        /// <summary>
        /// 循环划分迁移来的前段数据: 文件, 该段的记录数(序号偏移), 原通道
        /// </summary>
        public List<Tuple<NdcFile, uint, Channel>> ListMoveNdcFile { get; } = new List<Tuple<NdcFile, uint, Channel>>();

        public string FilePathMain { get; set; }

        /// <summary>
        /// Null or blank paths pass through unchanged. Any other path is made absolute against the
        /// current directory, so a relative FilePathMain depends on it.
        /// </summary>
        public string FullFilePathMain { get { return string.IsNullOrWhiteSpace(FilePathMain) ? FilePathMain : Path.GetFullPath(FilePathMain); } }

        /// <summary>
        /// The side paths derive from the main path: T1.ndc gives T1_step.ndc, T1_log.ndc and
        /// T1_Aux.ndc in the same folder. If the main path is unset, they are empty strings.
        /// </summary>
        public string FullFilePathStep { get { return SidePath("_step.ndc"); } }

        public string FullFilePathLog { get { return SidePath("_log.ndc"); } }

        public string FullFilePathAuxIndex { get { return SidePath("_Aux.ndc"); } }

        /// <summary>
        /// Keys are AuxKey values built by FindSideFiles and values are full paths. OpenFile clears
        /// and refills all three dictionaries.
        /// </summary>
        public Dictionary<long, string> DicFullPathAux { get; } = new Dictionary<long, string>();

        public Dictionary<long, string> DicPathAuxDBC { get; } = new Dictionary<long, string>();

        public Dictionary<long, string> DicPathFree { get; } = new Dictionary<long, string>();

        /// <summary>
        /// OpenFile sets these three from the main file header. Before the first successful open
        /// they hold NdcVerInvalid, 0 and false.
        /// </summary>
        public NdcDefine.NdcVer RealNdcVersion { get; private set; }

        /// <summary>
        /// 文件记录的时区(小时)
        /// </summary>
        public double TimeZonee { get; private set; }

        public bool Is9sFile { get; private set; }

        public NdcSmbus Smbus { get; } = new NdcSmbus();

        public List<AuxDataType.DataType> ListAuxDataType { get; } = new List<AuxDataType.DataType>();

        /// <summary>
        /// HasCustomAuxType and DetailExistsType read this list, so both return false while it is
        /// empty.
        /// </summary>
        public List<AuxDataTypeItem> ListAuxItem { get; } = new List<AuxDataTypeItem>();

        List<DataRecord> _listData = new List<DataRecord>();
        /// <summary>
        /// -1 means no record is selected. Seek sets this value and ATime reads it, so ATime needs
        /// a successful Seek first.
        /// </summary>
        int _seekPos = -1;
        /// <summary>
        /// OpenFile checks this flag so that a migrated segment that is already open is not read
        /// again.
        /// </summary>
        bool _isOpen;

        string SidePath(string suffix)
        {
            var main = FullFilePathMain;
            if (string.IsNullOrWhiteSpace(main))
            {
                return string.Empty;
            }
            return Path.Combine(Path.GetDirectoryName(main), Path.GetFileNameWithoutExtension(main) + suffix);
        }

        /// <summary>
        /// 打开主文件: 读文件头和数据记录, 并找出同目录下的辅助/DBC/闲时文件。bReadOnly 保留给只读打开的调用者
        /// </summary>
        public bool OpenFile(bool bReadOnly, bool bLoadAux = true)
        {
            try
            {
                var main = FullFilePathMain;
                if (string.IsNullOrWhiteSpace(main) || !File.Exists(main))
                {
                    return false;
                }
                NdcDefine.NdcVer ver;
                double timeZone;
                bool b9s;
                // All records are parsed before any property changes. If the header or data is
                // bad, the exception skips the assignments below and the previous records stay
                // loaded.
                _listData = ReadRecords(main, out ver, out timeZone, out b9s).Cast<DataRecord>().ToList();
                RealNdcVersion = ver;
                TimeZonee = timeZone;
                Is9sFile = b9s;
                // Side files are looked up only after the main file parses, so a bad main file
                // leaves the dictionaries as they were.
                FindSideFiles();
                if (File.Exists(Smbus.PathOf(main)))
                {
                    Smbus.Load(Smbus.PathOf(main));
                }
                // Segments open after this file's own data. Their return values are ignored, so
                // this call still returns true when a segment fails to open.
                foreach (var move in ListMoveNdcFile)
                {
                    if (!move.Item1._isOpen)
                    {
                        move.Item1.OpenFile(bReadOnly, bLoadAux);
                    }
                }
                // The flag is set only on success, so a failed open leaves it unchanged.
                _isOpen = true;
                return true;
            }
            catch (Exception ex)
            {
                // Every exception ends here, including the InvalidDataException raised for a short
                // file or wrong magic; it is logged and turned into false.
                LogFile.LogErr($"打开NDC文件{FilePathMain}失败 {ex.Message}");
                return false;
            }
        }

        void FindSideFiles()
        {
            DicFullPathAux.Clear();
            DicPathAuxDBC.Clear();
            DicPathFree.Clear();
            var main = FullFilePathMain;
            string prefix = Path.GetFileNameWithoutExtension(main);
            // This matches every prefix_*.ndc file in the main file's folder. Suffixes that fit no
            // branch below, such as step, log or Aux, are skipped.
            foreach (var path in Directory.GetFiles(Path.GetDirectoryName(main), prefix + "_*.ndc"))
            {
                // The suffix is the part after the prefix and underscore, so T1_AUX_3_2_1.ndc
                // gives AUX_3_2_1, which splits into four parts.
                string suffix = Path.GetFileNameWithoutExtension(path).Substring(prefix.Length + 1);
                string[] parts = suffix.Split('_');
                int id;
                if (parts.Length == 4 && parts[0] == "AUX")
                {
                    int type, typeID;
                    if (int.TryParse(parts[1], out id) && int.TryParse(parts[2], out type) && int.TryParse(parts[3], out typeID))
                    {
                        // AUX_3_2_1 stores the key GetKey(3, 2, 1, NDC_DATA_FLOAT). Every key
                        // built here carries NDC_DATA_FLOAT, and a later file with the same key
                        // replaces the earlier path.
                        DicFullPathAux[AuxKey.GetKey(id, type, typeID, NdcDefine.NDC_DATA_TYPE.NDC_DATA_FLOAT)] = path;
                    }
                }
                else if (int.TryParse(suffix, out id))
                {
                    // A plain numeric suffix, as in T1_5.ndc, becomes aux ID 5 with type and type
                    // index 0.
                    DicFullPathAux[AuxKey.GetKey(id, 0, 0, NdcDefine.NDC_DATA_TYPE.NDC_DATA_FLOAT)] = path;
                }
                else if (suffix.StartsWith("DBC") && int.TryParse(suffix.Substring(3), out id))
                {
                    // T1_DBC2.ndc gives ID 2, placed in the aux-ID slot of AuxKey; Free files are
                    // keyed the same way.
                    DicPathAuxDBC[AuxKey.GetKey(id, 0, 0, NdcDefine.NDC_DATA_TYPE.NDC_DATA_FLOAT)] = path;
                }
                else if (suffix.StartsWith("Free") && int.TryParse(suffix.Substring(4), out id))
                {
                    DicPathFree[AuxKey.GetKey(id, 0, 0, NdcDefine.NDC_DATA_TYPE.NDC_DATA_FLOAT)] = path;
                }
            }
        }

        public void CloseFile()
        {
            // A new list replaces the old one instead of clearing it, so a list taken earlier from
            // ListData keeps its records.
            _listData = new List<DataRecord>();
            _seekPos = -1;
            _isOpen = false;
            foreach (var move in ListMoveNdcFile)
            {
                // Closing cascades to every migrated segment, as opening does.
                move.Item1.CloseFile();
            }
        }

        public void Dispose()
        {
            // This only resets in-memory state. ReadRecords and NdcSmbus.Load close their files
            // before returning, so no handle stays open between calls.
            CloseFile();
        }

        public bool Is9s()
        {
            return Is9sFile;
        }

        public bool HasCustomAuxType(Unit.type type)
        {
            // Compares the unit type of each entry in ListAuxItem and is false when the list is
            // empty.
            return ListAuxItem.Any(a => AuxDataType.UnitType(a.AuxDataTypee) == type);
        }

        /// <summary>
        /// 主通道(nAuxID, nType 为 0)或辅助通道 nAuxID 的记录数
        /// </summary>
        public uint DataCount(int nAuxID = 0, int nType = 0)
        {
            if (nAuxID == 0 && nType == 0)
            {
                // The main count comes from the records in memory. Auxiliary counts below come
                // from file length, without reading the file.
                return (uint)_listData.Count;
            }
            // Takes the first registered auxiliary file whose aux ID matches and, when nType is
            // not 0, whose type also matches; nType 0 accepts any type.
            var key = DicFullPathAux.Keys.FirstOrDefault(k => AuxKey.GetAuxID(k) == nAuxID && (nType == 0 || AuxKey.GetAuxType(k) == nType));
            if (!DicFullPathAux.ContainsKey(key))
            {
                return 0;
            }
            // A 672-byte file holds (672 - 32) / 64 = 10 records. A trailing partial record is
            // dropped, and a file shorter than the header gives 0.
            return (uint)Math.Max(0, (new FileInfo(DicFullPathAux[key]).Length - HeadSize) / RecordSize);
        }

        /// <summary>
        /// 定位到主通道第 nSeq 条记录(从 1 起), nType 保留给按文件定位的调用者
        /// </summary>
        public bool Seek(int nType, uint nSeq)
        {
            // nSeq starts at 1. Zero, or a value above the record count, fails without moving the
            // position.
            if (nSeq < 1 || nSeq > _listData.Count)
            {
                return false;
            }
            // For example, Seek(0, 1) selects the first record, and _seekPos becomes 0.
            _seekPos = (int)nSeq - 1;
            return true;
        }

        /// <summary>
        /// 当前定位记录的绝对时间(本地时间)
        /// </summary>
        public DateTime ATime()
        {
            // AbsTime counts UTC seconds from 1970, so 86400 is 1970-01-02 00:00 UTC. ToLocalTime
            // then applies the running machine's time zone; TimeZonee plays no part.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(_listData[_seekPos].AbsTime).ToLocalTime();
        }

        /// <summary>
        /// 记录数据是否有该数据项: 温度、湿度、振动看辅助通道, 其余(电压、电流、容量、能量、时间...)看有没有主通道记录
        /// </summary>
        public bool DetailExistsType(AxisType type)
        {
            switch (type)
            {
                case AxisType.AuxTemp:
                case AxisType.Temperature:
                    // Both temperature items ask the same question as
                    // HasCustomAuxType(Unit.type.Temp).
                    return ListAuxItem.Any(a => AuxDataType.UnitType(a.AuxDataTypee) == Unit.type.Temp);
                case AxisType.Humidity:
                    return HasCustomAuxType(Unit.type.Humidity);
                case AxisType.VibAmpl:
                    return HasCustomAuxType(Unit.type.VibAmpl);
                default:
                    // Every other item counts as present once any main record is loaded, including
                    // items these records have no field for.
                    return _listData.Count > 0;
            }
        }

        /// <summary>
        /// DBC 辅助数据文件(前缀_DBCn.ndc)的个数
        /// </summary>
        public int GetAuxDBCCount()
        {
            return DicPathAuxDBC.Count;
        }

        /// <summary>
        /// 文件中的 DBC 信号、SMBus 寄存器、自定义变量、转接器数据与 9 系列参数的曲线数据项;
        /// 这里的 NDC 文件不带信号定义, 都为空
        /// </summary>
        public List<Tuple<AxisType, string[], DBCSignal>> GetAllDbc()
        {
            // Each getter builds a new list on every call, so a caller may add to it without
            // affecting later calls.
            return new List<Tuple<AxisType, string[], DBCSignal>>();
        }

        public List<Tuple<AxisType, string[], BitRegister>> GetAllSmbus()
        {
            return new List<Tuple<AxisType, string[], BitRegister>>();
        }

        public List<Tuple<AxisType, string[], CustomVar>> GetAllCustomVar()
        {
            return new List<Tuple<AxisType, string[], CustomVar>>();
        }

        public List<Tuple<AxisType, string[], AdapterRtDfItem>> GetAllAdapter()
        {
            return new List<Tuple<AxisType, string[], AdapterRtDfItem>>();
        }

        public List<Tuple<AxisType, string[], DfParam>> GetDfParam9s()
        {
            return new List<Tuple<AxisType, string[], DfParam>>();
        }

        public List<DataRecord> ListData
        {
            // This returns the live list, so a caller's changes are seen by DataCount and Seek
            // until the next OpenFile or CloseFile replaces it.
            get { return _listData; }
        }

        /// <summary>
        /// 迁移段(plus)的辅助通道 key 在本文件辅助通道里对应的通道号: 类型和类型内序号相同者; 找不到时为原通道号
        /// </summary>
        public int GetPlusMoveAuxID(long key, Dictionary<long, string> dicMove, Dictionary<long, string> dicMain)
        {
            // Returns the aux ID of the first key in dicMain, in enumeration order, whose type and
            // type index equal those of key. Example: a key of type 2, index 1 against a main
            // entry GetKey(7, 2, 1, ...) gives 7.
            foreach (var k in dicMain.Keys)
            {
                if (AuxKey.GetAuxType(k) == AuxKey.GetAuxType(key) && AuxKey.GetAuxTypeID(k) == AuxKey.GetAuxTypeID(key))
                {
                    return AuxKey.GetAuxID(k);
                }
            }
            return AuxKey.GetAuxID(key);
        }

        /// <summary>
        /// 日志文件的全部日志
        /// </summary>
        public List<LogRecord> ReadLogs()
        {
            // The log file is read from disk on every call; nothing is cached.
            return ReadLogFile(FullFilePathLog);
        }

        /// <summary>
        /// 读一个日志文件; 文件不存在时为空
        /// </summary>
        public static List<LogRecord> ReadLogFile(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                return new List<LogRecord>();
            }
            NdcDefine.NdcVer ver;
            double timeZone;
            bool b9s;
            // Unlike OpenFile, this does not catch exceptions. A bad header throws
            // InvalidDataException, and a file whose header says Data throws when its records are
            // cast to LogRecord.
            return ReadRecords(path, out ver, out timeZone, out b9s).Cast<LogRecord>().ToList();
        }

        public void GetAllLogDataEx(List<CurveDatas> listCurveData)
        {
            // Values are appended, not replaced, in log order, one per log for every curve. With N
            // logs each curve grows by exactly N values, and the same index refers to the same log
            // in every curve.
            foreach (var log in ReadLogs())
            {
                foreach (var curve in listCurveData)
                {
                    curve.ListData.Add(LogValue(log, curve.Param.AxisType));
                }
            }
        }

        /// <summary>
        /// 日志的一个数据项; 旧格式的电能/容量/工步类型按原始字节放入 double(显示时再按字节解出)
        /// </summary>
        static double LogValue(LogRecord log, AxisType t)
        {
            switch (t)
            {
                // Only base names appear as cases. Aliases such as Y_LOG_CODE, Y_LOG_SEQ,
                // X_RECORD_TIME, Y_CENG and Y_VOLTAGE_LOG share these values and land on the same
                // branches.
                case AxisType.日志编号: return log.LogCode;
                case AxisType.Index: return log.SeqID;
                case AxisType.Time: return log.Time;
                case AxisType.日志索引: return log.LogIndex;
                // The uint cast keeps only the low 32 bits, so a CEng of 0x100000005 gives 5.
                case AxisType.内部充电电能低位: return (uint)log.CEng;
                case AxisType.内部放电电能低位: return (uint)log.DEng;
                case AxisType.Voltage: return log.Volt;
                case AxisType.LineCurrent: return log.Curr;
                case AxisType.Status: return log.WorkType;
                case AxisType.日志_电压: return log.Volt;
                case AxisType.日志_电流: return log.Curr;
                // These return the 64-bit pattern reinterpreted as a double, not the number
                // itself. BitConverter.DoubleToInt64Bits turns it back into the stored integer.
                case AxisType.日志_充电电能_低位: return BitConverter.Int64BitsToDouble((long)log.CEng);
                case AxisType.日志_放电电能_低位: return BitConverter.Int64BitsToDouble((long)log.DEng);
                case AxisType.日志_工步类型: return BitConverter.Int64BitsToDouble(log.WorkType);
                case AxisType.日志_充电容量: return BitConverter.Int64BitsToDouble((long)log.CCap);
                case AxisType.日志_放电容量: return BitConverter.Int64BitsToDouble((long)log.DCap);
            }
            // Items not listed, such as Power, give 0.
            return 0;
        }

        #region 读写

        static List<object> ReadRecords(string path, out NdcDefine.NdcVer ver, out double timeZone, out bool b9s)
        {
            var list = new List<object>();
            // FileShare.ReadWrite lets the file be read while another process holds it open for
            // writing. The using block closes it before the method returns.
            using (var br = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                // A file shorter than the 32-byte header, or one not starting with the magic
                // bytes, is rejected before anything is parsed.
                if (br.BaseStream.Length < HeadSize || !br.ReadBytes(4).SequenceEqual(Magic))
                {
                    throw new InvalidDataException($"{path} 不是NDC文件");
                }
                ver = (NdcDefine.NdcVer)br.ReadInt32();
                timeZone = br.ReadDouble();
                b9s = br.ReadInt32() != 0;
                var kind = (RecordKind)br.ReadInt32();
                // Skipping the 8 reserved bytes makes the first record start at offset 32.
                br.ReadBytes(8);
                // A trailing partial record is ignored: 32 + 130 bytes gives 2 records.
                long count = (br.BaseStream.Length - HeadSize) / RecordSize;
                for (long i = 0; i < count; i++)
                {
                    if (kind == RecordKind.Log)
                    {
                        var r = new LogRecord();
                        // Field order and widths must match WriteLog exactly.
                        r.LogCode = br.ReadUInt32();
                        r.SeqID = br.ReadUInt32();
                        r.Time = br.ReadDouble();
                        r.LogIndex = br.ReadUInt32();
                        r.WorkType = br.ReadUInt32();
                        r.CEng = br.ReadUInt64();
                        r.DEng = br.ReadUInt64();
                        r.Volt = br.ReadInt32();
                        r.Curr = br.ReadInt32();
                        r.CCap = br.ReadUInt64();
                        r.DCap = br.ReadUInt64();
                        list.Add(r);
                    }
                    else
                    {
                        var r = new DataRecord();
                        // Field order must match WriteData, with AbsTime as the sixth field, after
                        // TestTime.
                        r.SeqID = br.ReadUInt32();
                        r.StepID = br.ReadUInt32();
                        r.Cycle = br.ReadUInt32();
                        r.WorkType = br.ReadUInt32();
                        r.TestTime = br.ReadDouble();
                        r.AbsTime = br.ReadDouble();
                        r.Volt = br.ReadDouble();
                        r.Curr = br.ReadDouble();
                        r.Cap = br.ReadDouble();
                        r.Eng = br.ReadDouble();
                        list.Add(r);
                    }
                }
            }
            return list;
        }

        static BinaryWriter CreateFile(string path, NdcDefine.NdcVer ver, double timeZone, bool b9s, RecordKind kind)
        {
            // File.Create replaces any existing file. The caller owns the returned writer and must
            // dispose it so that the records are flushed.
            var bw = new BinaryWriter(File.Create(path));
            bw.Write(Magic);
            bw.Write((int)ver);
            bw.Write(timeZone);
            bw.Write(b9s ? 1 : 0);
            bw.Write((int)kind);
            // The 8 reserved bytes are written as zero, which brings the header to 32 bytes.
            bw.Write(0L);
            return bw;
        }

        /// <summary>
        /// 写数据记录文件(主通道, 工步, 辅助, DBC, 闲时)
        /// </summary>
        public static void WriteData(string path, NdcDefine.NdcVer ver, double timeZone, bool b9s, IEnumerable<DataRecord> records)
        {
            using (var bw = CreateFile(path, ver, timeZone, b9s, RecordKind.Data))
            {
                foreach (var r in records)
                {
                    // BinaryWriter writes little-endian, as BinaryReader in ReadRecords expects.
                    // Each record is 64 bytes, so the file length is 32 + 64 × count.
                    bw.Write(r.SeqID);
                    bw.Write(r.StepID);
                    bw.Write(r.Cycle);
                    bw.Write(r.WorkType);
                    bw.Write(r.TestTime);
                    bw.Write(r.AbsTime);
                    bw.Write(r.Volt);
                    bw.Write(r.Curr);
                    bw.Write(r.Cap);
                    bw.Write(r.Eng);
                }
            }
        }

        /// <summary>
        /// 写日志文件
        /// </summary>
        public static void WriteLog(string path, NdcDefine.NdcVer ver, double timeZone, bool b9s, IEnumerable<LogRecord> records)
        {
            using (var bw = CreateFile(path, ver, timeZone, b9s, RecordKind.Log))
            {
                foreach (var r in records)
                {
                    // The field order is the same as in the log branch of ReadRecords.
                    bw.Write(r.LogCode);
                    bw.Write(r.SeqID);
                    bw.Write(r.Time);
                    bw.Write(r.LogIndex);
                    bw.Write(r.WorkType);
                    bw.Write(r.CEng);
                    bw.Write(r.DEng);
                    bw.Write(r.Volt);
                    bw.Write(r.Curr);
                    bw.Write(r.CCap);
                    bw.Write(r.DCap);
                }
            }
        }

        #endregion

        /// <summary>
        /// SMBus 日志文字: 前缀_smbus.txt, 每行 "日志编号\t日志序号(RealID)\t文字"
        /// </summary>
        public class NdcSmbus
        {
            /// <summary>
            /// Maps a log code to a table of RealID to text; only Load fills it.
            /// </summary>
            readonly Dictionary<uint, Dictionary<uint, string>> _dic = new Dictionary<uint, Dictionary<uint, string>>();

            public string PathOf(string mainPath)
            {
                // T1.ndc gives T1_smbus.txt in the same folder.
                return Path.Combine(Path.GetDirectoryName(mainPath), Path.GetFileNameWithoutExtension(mainPath) + "_smbus.txt");
            }

            public void Load(string path)
            {
                // Clearing first makes a reload replace the previous table rather than merge with
                // it.
                _dic.Clear();
                foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    // Splitting into at most three parts lets the text itself contain tabs:
                    // "12\t7\ta\tb" gives code 12, RealID 7 and text "a\tb".
                    var parts = line.Split(new[] { '\t' }, 3);
                    uint code, realID;
                    // Lines with fewer than three parts or with non-numeric IDs are skipped. When
                    // a code and RealID pair repeats, the last text is kept.
                    if (parts.Length == 3 && uint.TryParse(parts[0], out code) && uint.TryParse(parts[1], out realID))
                    {
                        if (!_dic.ContainsKey(code))
                        {
                            _dic[code] = new Dictionary<uint, string>();
                        }
                        _dic[code][realID] = parts[2];
                    }
                }
            }

            public bool Exists(uint code)
            {
                // This is true once any line with that code has loaded, whatever its RealIDs.
                return _dic.ContainsKey(code);
            }

            public string Value(uint code, uint realID)
            {
                Dictionary<uint, string> texts;
                string text;
                // A missing code or RealID gives an empty string, never null.
                return _dic.TryGetValue(code, out texts) && texts.TryGetValue(realID, out text) ? text : string.Empty;
            }
        }

        public string SmbusStingValue(uint code, uint realID)
        {
            // The result stays empty until OpenFile has found and loaded the _smbus.txt file
            // beside the main file.
            return Smbus.Value(code, realID);
        }
    }
}
