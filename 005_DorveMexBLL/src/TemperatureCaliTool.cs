/*
 * Drives the power source used for temperature calibration over a TCP link held in _TcpNega.
 * Connect opens the link once and waits for it to come up. SetTempValue builds a fixed-layout byte
 * frame from the requested value and the probe and compensation settings in the shared
 * CaliSystemConfig, and sends it only if a link object exists. Close stops the receive thread.
 * Connect must run before SetTempValue, or frames are dropped without notice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Cail;
using Common;
using System.Threading;

namespace DorveMex.BLL
{
    /// <summary>
    /// 温度校准的电源
    /// </summary>
    public class TemperatureCaliTool
    {
        private CaliSystemConfig _configCali;
        private ITipLog _logInfo;
        /// <summary>
        /// 温度校准电源的连接句柄
        /// </summary>
        private TcpNega _TcpNega;

        public TemperatureCaliTool(CaliSystemConfig configCali, ITipLog logInfo)
        {
            _configCali = configCali;
            _logInfo = logInfo;
        }

        /// <summary>
        /// 连接温度校准设备
        /// </summary>
        /// <param name="ip">温度校准设备IP</param>
        /// <returns></returns>
        public bool Connect(string ip)
        {
            // An existing connected link is reused; otherwise a new link is created on the given
            // IP at port 8080 and its receive loop started.
            if (_TcpNega == null || _TcpNega.IsTcpConnect == false)
            {
                _TcpNega = new TcpNega(ip, 8080);
                _TcpNega.StartRecv();
            }
            // Polls 60 times at 50 ms, about 3 seconds, for the link to report connected; after
            // that it throws instead of returning false.
            for (int i = 0; i < 60; i++)
            {
                if (false == (_TcpNega == null || _TcpNega.IsTcpConnect == false))
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            throw new Exception(string.Format(Common.Resource.Resource1.IPTcpCantConnect, ip));
        }

        /// <summary>
        /// 设置温度校准模式电源的值
        /// </summary>
        /// <param name="value">设置值</param>
        public void SetTempValue(double value)
        {
            List<byte> Sendbuff = new List<byte>();
            Sendbuff.Add(0x01);//机器地址
            Sendbuff.Add(0x03);//功能码
            // The value is sent in hundredths. For example, 25.67 becomes 2567; any fraction left
            // after scaling is dropped when cast to int.
            value = value * 100;
            Sendbuff.Add(0x00);//字节数高
            byte lByte = 3;     //字节数
            if(_configCali.tempCaliProbetype == Common.Cail.CailEnum.TempCaliProbetype.TMC_AC350_PT100_NTC_PROBE)
            {
                lByte = 3;
            }
            else
            {
                lByte = 4;
            }
            // The count byte is 3 for the PT100/NTC probe type and 4 otherwise, plus 32 when
            // temperature compensation is enabled. For example, 4 with compensation is sent as 36.
            if (_configCali.OpenTemperatureCompensation)
            {
                byte bytemp = (byte)(lByte + 32);
                Sendbuff.Add(bytemp);   //字节数低     打开电源补偿功能，字节数需加32
            }
            else
            {
                Sendbuff.Add(lByte);   //字节数低     未打开电源补偿功能，字节数不需加32
            }

            // Negative values are encoded as magnitude with the top bit set. Take -12.34: scaled
            // it is -1234, and 1234 + 2147483648 wraps in the default unchecked context to an int
            // whose bit pattern is 0x800004D2.
            if (value < 0)
                value = (int)((int)Math.Abs(value) + 2147483648L);

            Common.EncodeDecodeBase.EncodeValue(Sendbuff, (int)value, true); //参数

            // Pads the frame with zeros to at least 10 bytes.
            while (Sendbuff.Count < 10)
            {
                Sendbuff.Add(0);
            }

            // With no link object the frame is silently discarded.
            if (_TcpNega != null)
            {
                _TcpNega.Send(Sendbuff.ToArray());
            }
        }

        //断开与校准电源连接
        public void Close()
        {
            // Only stops receiving; _TcpNega stays assigned, so a later Connect re-checks its
            // connection state.
            if (_TcpNega != null)
            {
                _TcpNega.StopRecvThread();
            }
            return;
        }

    }
}
