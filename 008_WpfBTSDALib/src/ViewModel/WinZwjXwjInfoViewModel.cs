/*
 * Holds the main-board and auxiliary-board details shown in one window. Board fingerprints arrive
 * through OnGetZwjSn and OnGetXwjSn; each rebuilds its model and then calls Init, which fills
 * versions the fingerprint lacks from ZwjVer and DicAuxXwjVer. Each auxiliary-board row raises
 * LoginGetEvent to make itself SelectedXwj. Handlers are attached when rows are created and
 * detached by Dispose before the list is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Infrastructure.Utils;
using PropertyChanged;
using WpfBTSDALib.Models;
using WpfCommon;

namespace WpfBTSDALib.ViewModel
{
    /// <summary>
    /// 主板/辅板信息窗口: 主板指纹和版本, 辅板列表, 选中辅板的详细信息
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class WinZwjXwjInfoViewModel : IDisposable
    {
        public WinStartType StartType { get; set; }
        public Device Dev { get; set; }
        public Channel Channel { get; set; }
        public ZwjInfoModel ZwjSn { get; set; } = new ZwjInfoModel();
        public ThreadSafeObservableCollection<XwjInfoModel> XwjSnList { get; set; } = new ThreadSafeObservableCollection<XwjInfoModel>();
        public string ZwjVer { get; set; }
        public string MainXwjVer { get; set; }
        public string AuxXwjVer { get; set; }

        /// <summary>
        /// 辅板版本, 键为辅板号加一
        /// </summary>
        public Dictionary<int, string> DicAuxXwjVer { get; set; } = new Dictionary<int, string>();

        /// <summary>
        /// 显示详细信息的辅板
        /// </summary>
        public XwjInfoModel SelectedXwj { get; set; }

        /// <summary>
        /// 开始显示辅板信息: 先显示第一块
        /// </summary>
        public void StartGetReport()
        {
            SelectedXwj = XwjSnList.FirstOrDefault();
        }

        public void Info_LoginGetEvent(object sender, EventArgs e)
        {
            // The raising row arrives as sender; a sender of any other type clears the selection.
            SelectedXwj = sender as XwjInfoModel;
        }

        /// <summary>
        /// 主板版本没有时用设备上报的版本; 辅板没有版本时按辅板号取 DicAuxXwjVer
        /// </summary>
        public void Init()
        {
            // ZwjSn has a public setter and may be null here, so it is recreated before its
            // version is read.
            if (ZwjSn == null)
            {
                ZwjSn = new ZwjInfoModel();
            }
            if (string.IsNullOrWhiteSpace(ZwjSn.ZwjVer))
            {
                ZwjSn.ZwjVer = ZwjVer;
            }
            foreach (var xwj in XwjSnList)
            {
                int id;
                string ver;
                // A version already present is never overwritten. A row whose XwjID is not a
                // number, or has no matching entry, keeps its empty version.
                if (string.IsNullOrWhiteSpace(xwj.XwjVer) && int.TryParse(xwj.XwjID, out id) && DicAuxXwjVer != null && DicAuxXwjVer.TryGetValue(id + 1, out ver))
                {
                    xwj.XwjVer = ver;
                }
            }
        }

        /// <summary>
        /// 服务器回来的主板指纹
        /// </summary>
        public void OnGetZwjSn(Common.Nda.NdaDefine.NdaZwjSn state)
        {
            // A new model replaces the old one, but the previous ZwjVer is carried over through
            // ZwjSn?.ZwjVer, so a version filled in earlier survives the refresh.
            ZwjSn = new ZwjInfoModel
            {
                ZwjGuid = StrChg.BufToStr16(state.btGuid, false),
                GuidTime = StrChg.TimeToStrEx(state.stGuidTime),
                ProductSN = StrChg.ByteToStr(state.btSN),
                ProductionTime = StrChg.TimeToStrEx(state.stProductionTime),
                CnpTime = StrChg.TimeToStrEx(state.stCpnTime),
                CnpLanguage = state.btCpnLanguate.ToString(),
                CnpCompatibility = state.btCompatibility.ToString(),
                ZwjVer = ZwjSn?.ZwjVer,
            };
            Init();
        }

        /// <summary>
        /// 服务器回来的辅板指纹: 辅板列表换成回来的各块, 显示第一块
        /// </summary>
        public void OnGetXwjSn(List<Common.Nda.NdaDefine.NdaXwjSn> xwjList)
        {
            // Detaches handlers from the old rows before Clear, so discarded rows can no longer
            // change the selection.
            Dispose();
            XwjSnList.Clear();
            foreach (var xwj in xwjList)
            {
                // xwjID keeps the raw board number and XwjID its text form, which Init parses back
                // for the version lookup.
                XwjInfoModel info = new XwjInfoModel
                {
                    StartType = StartType,
                    xwjID = xwj.btXwjID,
                    XwjID = xwj.btXwjID.ToString(),
                    XwjGuid = StrChg.BufToStr16(xwj.btGuid, false),
                    GuidTime = StrChg.TimeToStrEx(xwj.stGuidTime),
                    ProductSN = StrChg.ByteToStr(xwj.btSN),
                };
                info.LoginGetEvent += Info_LoginGetEvent;
                XwjSnList.Add(info);
            }
            Init();
            // Init runs before StartGetReport, so the first row is selected with its version
            // already filled in.
            StartGetReport();
        }

        public void Dispose()
        {
            // Only unsubscribes and keeps the list, which is why OnGetXwjSn can call it before
            // clearing and rebuilding.
            foreach (var xwj in XwjSnList)
            {
                xwj.LoginGetEvent -= Info_LoginGetEvent;
            }
        }
    }
}
