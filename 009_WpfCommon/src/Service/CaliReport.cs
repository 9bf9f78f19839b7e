/*
 * Plain data shapes for calibration report results, with no logic of their own. CaliReportModel
 * holds first and last calibration times, two version strings and two lists of CaliReport entries.
 * CaliReportPaid pairs a GUID string with a payment flag.
 */
using System.Collections.Generic;

namespace WpfCommon.Service
{
    public class CaliReport
    {
        public long conclusionTime { get; set; }

        public long expire { get; set; }

        public string no { get; set; }

        public string conclusionUserId { get; set; }

    }

    public class CaliReportModel
    {

        /// <summary>
        /// Nullable, so an absent time stays null instead of becoming 0 as the long fields in
        /// CaliReport would.
        /// </summary>
        public long? firstCalibrationTime { get; set; }

        public long? lastCalibrationTime { get; set; }

        public string lastCalibrationProgramVersion { get; set; }

        public string lastWorkKitVersion { get; set; }

        public string conclusionUserId { get; set; }

        public List<CaliReport> certs { get; set; }

        public List<CaliReport> cansCerts { get; set; }


    }

    public class CaliReportPaid
    {
        public string GUID { get; set; }
        public bool isPay { get; set; }
    }
}
