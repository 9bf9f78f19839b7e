/*
 * Coordinates the calibration fixture ("tool") with the channel being calibrated. It switches the
 * tool into a calibration mode and range derived from the channel's range and calibration type,
 * sets small currents or voltages on device channels through DoSetChlWorkPro, and opens and closes
 * tool channels through the shared CaliFunction. A second group of methods drives an IGBT tool
 * over Modbus by writing command words to holding registers 40000 to 40002. It then polls status
 * register 30001 until an expected state or the configured wait time, sampling the channel on a
 * timer meanwhile. Most failures are reported through _logInfo and returned as false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Network;
using Common.Cail;
using Common;
using Common.Log;
using Common.Cail.Calculate;
using Common.Cail.CaliWorkType;
using Common.Resource;

using Status = Common.Cail.IGBT_ToolDefine;
using AuxAutoCali = Common.Cail.CailEnum.AuxAutoCali;
using MultType = Common.Cail.CailEnum.MultType;
using DA_ADType = Common.Cail.CailEnum.DA_ADType;

using System.Timers;

using DorveMex.Methods.CaliMethodsEx;

namespace DorveMex.BLL
{
    public class ToolOperation
    {
        private List<Client> _listClient;
        private CaliSystemConfig _configCali;

        private CaliFunction _caliFunction;
        private DoSetChlWorkPro _doSetChlWorkPro;

        /// <summary>
        /// Not referenced by any method shown here.
        /// </summary>
        private ToolMatchup _toolMatchup = new ToolMatchup();

        private ITipLog _logInfo;

        /// <summary>
        /// Shared by ToolChlEnd_IGBT and SetToolStatusDisChargeCurMode; each creates, starts and
        /// disposes its own timer within one call.
        /// </summary>
        private System.Timers.Timer _timer;

        public ToolOperation(List<Client> listClient, CaliSystemConfig configCali, CaliFunction caliFunction, ITipLog logInfo)
        {
            _listClient = listClient;
            _configCali = configCali;
            _caliFunction = caliFunction;
            _doSetChlWorkPro = new DoSetChlWorkPro(_caliFunction);

            _logInfo = logInfo;
        }

        #region 切换工装模式

        /// <summary>
        /// 根据校准线程传下来的工装校准类型、工装量程、以及校准类型来切换工装模式，由校准软件调整到对应的工装模式。
        /// </summary>
        public bool SwitchTool(CaliChannel caliChl, CailBox toolBox, int nRangeIndex, byte byCaliType,bool IsSetALittleCurrent, ref bool bNeedSwitchTool, double Voltage)
        {
            //单通道工装且已经为相同的工装模式时，切换指令不需要
            //多通道工装时，由于通道关系，需要遍历切换指令出来
            //当前工装工作在相匹配的工装模式时，不需要切换。
            if (!bNeedSwitchTool)
                return true;

            // Only type 33 is remapped to 19 or 17; the original byCaliType still drives the range
            // lookup and the branches below.
            byte byCaliTypeTemp = SwitchToolCaliType(toolBox,byCaliType);

            // Except for types 33 and 81, the calibrated channel is shut and given 50 ms before
            // the tool changes mode.
            switch (byCaliType)
            {
                case 33:
                case 81:
                    break;
                default:
                    _caliFunction.ChlShut(caliChl.Box, caliChl.ChlID);
                    System.Threading.Thread.Sleep(50);
                    break;
            }

            // GetToolRange returns -1 when no tool range covers the channel's range, which aborts
            // the switch.
            int nToolSetRangeIndex = GetToolRange(caliChl, toolBox, nRangeIndex, byCaliType);
            if (nToolSetRangeIndex == -1)
            {
                //业务逻辑上是不允许收到无对应量程的指令的
                string strTip = Common.Resource.Resource.ToolCCRangeUnsupportedTheXwj;
                _logInfo.SendTip(Leaver.XWJ, strTip);
                return false;
            }

            // For types 19 and 50, the voltage is replaced and the DV flag set to 1 only when both
            // boxes support DV; otherwise the caller's Voltage is sent with flag 0. For every
            // other type the voltage is always replaced, with flag 0. The replacement is
            // -2147483648 × 10 = -21474836480.
            byte byDvFlag = 0;
            if ((byCaliType == 19) ||
              (byCaliType == 50))
            {

                if ((((Common.Cail.Calculate.BoxCalc.DVSupport(caliChl.Box) == true) && (Common.Cail.Calculate.BoxCalc.DVSupport(toolBox) == true))))
                {
                    Voltage = -2147483648;
                    Voltage *= 10;
                    byDvFlag = 1;
                }
            }
            else
            {
                Voltage = -2147483648;
                Voltage *= 10;
            }

            if (!_caliFunction.SetToolCaliModelByCaliType(toolBox, toolBox.toolTempChlID, (byte)nToolSetRangeIndex, byCaliTypeTemp, Voltage,byDvFlag))
            {
                _logInfo.SendTip(Leaver.XWJ, string.Format(Resource2.ToolingFailedToSetCalibrationMode, toolBox, CaliType.GetType(byCaliTypeTemp)));
                return false;
            }
            else
            {
                _logInfo.SendTip(Leaver.Info, string.Format(Resource2.ToolingSetCalibrationMode, toolBox, CaliType.GetType(byCaliTypeTemp)));
            }
            // Reached only when the flag was true on entry, so the 19/50 multi-channel branch
            // effectively leaves it true whether or not DV is supported.
            if(toolBox.MutiChlTool == false)
            {
                bNeedSwitchTool = false;
            }
            else if(byCaliType == 19 ||
                byCaliType == 50)
            {
                if(!(((Common.Cail.Calculate.BoxCalc.DVSupport(caliChl.Box) == true) && (Common.Cail.Calculate.BoxCalc.DVSupport(toolBox) == true))))
                {
                    bNeedSwitchTool = true;
                }
            }
            else
            {
                bNeedSwitchTool = false;
            }
            //切换工装时，可能会有切换继电器什么的，所以需要加一个延时
            int waitTime = ToolWaitTime.GetToolWaitTime(_configCali);
            _logInfo.SendTip(Leaver.Info, string.Format(Resource1.ToolingSwitchingWaitingTimeMs, waitTime));
            System.Threading.Thread.Sleep(waitTime);

            return true;
        }

        /// <summary>
        /// Variant for multi-channel calibration. It has no bNeedSwitchTool gate and does not shut
        /// the calibrated channel. It always sends the fixed voltage -21474836480 and, for types 19
        /// and 50, fails unless the calibrated box supports DV, then sets the DV flag to 1.
        /// </summary>
        public bool SwitchTool_MultiChlCali(CaliChannel caliChl, CailBox toolBox, int nRangeIndex, byte byCaliType,bool IsSetALittleCurrent)
        {
            byte byCaliTypeTemp = SwitchToolCaliType(toolBox, byCaliType);

            int nToolSetRangeIndex = GetToolRange(caliChl, toolBox, nRangeIndex, byCaliType);
            if (nToolSetRangeIndex == -1)
            {
                string strTip = Common.Resource.Resource.ToolCCRangeUnsupportedTheXwj;
                _logInfo.SendTip(Leaver.XWJ, strTip);
                return false;
            }

            byte byDvFlag = 0;
            double Voltage = -2147483648;

            if (byCaliType == 19 ||
                 byCaliType == 50)
            {
                if (BoxCalc.DVSupport(caliChl.Box) == false)
                {
                    string strTip = "下位机不支持恒压放电";
                    _logInfo.SendTip(Leaver.XWJ, strTip);
                    return false;
                }

                byDvFlag = 1;
            }
            Voltage *= 10;
            
            //多通道的工装，如果不先给一个指令的话，有可能收不到切换指令，
            System.Threading.Thread.Sleep(50);
            if (!_caliFunction.SetToolCaliModelByCaliType(toolBox, toolBox.toolTempChlID, (byte)nToolSetRangeIndex, byCaliTypeTemp, Voltage, byDvFlag))
            {
                _logInfo.SendTip(Leaver.XWJ, string.Format(Resource2.ToolingFailedToSetCalibrationMode, toolBox, CaliType.GetType(byCaliTypeTemp)));
                return false;
            }
            else
            {
                _logInfo.SendTip(Leaver.Info, string.Format(Resource2.ToolingSetCalibrationMode, toolBox, CaliType.GetType(byCaliTypeTemp)));
            }

            //切换工装时，可能会有切换继电器什么的，所以需要加一个延时
            int waitTime = ToolWaitTime.GetToolWaitTime(_configCali);
            _logInfo.SendTip(Leaver.Info, string.Format(Resource1.ToolingSwitchingWaitingTimeMs, waitTime));
            System.Threading.Thread.Sleep(waitTime);

            return true;
        }

        /// <summary>
        /// 因为工装校辅现在有校准控制器和设备之间切换的情况，所以需要给定的校辅类型，转换为相对应的工装校准类型。
        /// </summary>
        /// <param name="toolBox">工装对象</param>
        /// <param name="byCaliType">待转换的校辅类型</param>
        /// <returns>转换完成的工装校准类型</returns>
        private byte SwitchToolCaliType(CailBox toolBox, byte byCaliType)
        {
            byte byCaliTypeTemp = byCaliType;
            if (byCaliType == 33)
            {
                if (_configCali.AuxEquipAdjustMode == AuxAutoCali.ControlAuxMode)//1, 校准控制器校辅模式
                {
                    byCaliTypeTemp = 19;//19,大电流
                }
                else
                {
                    byCaliTypeTemp = 17;//17,小电流校辅
                }
            }
            return byCaliTypeTemp;
        }

        /// <summary>
        /// Multi-range calibration types match the tool range against the channel's current range
        /// value at nRangeIndex; other types use the box's largest current range value.
        /// GetUserRange then picks the tool range for that value and calibration type.
        /// </summary>
        public int GetToolRange(CaliChannel caliChl, CailBox toolBox, int nRangeIndex, byte byCaliType)
        {
            double dTemp = 0;
            if (CaliType.GetMultType(byCaliType) == MultType.MultRange)
            {
                dTemp = BoxCalc.GetBoxCurrRangeVal(caliChl.Box, nRangeIndex);
            }
            else
            {
                dTemp = BoxCalc.GetBoxMaxCurrRangeVal(caliChl.Box);
            }
            //查找出当前校准量程所能校准到的最大工装量程
            //对应的工装量程
            return BoxCalc.GetUserRange(toolBox, byCaliType, dTemp);
        }

        /// <summary>
        /// 这个函数用于当工装使用控制器时，给控制器发切换工装校准模式的指令
        /// </summary>
        public bool SwitchToolCaliModeInCaliAuxDV(CaliChannel caliChl, CailBox toolBox, byte byCaliType, int nRangeIndex, byte nToolRangeIndex, double setValue, bool bIsFirstCall)
        {
            // Acts only for types 33 and 65; every other type, and any auxiliary-adjust mode other
            // than the two handled, returns true without sending anything.
            switch (byCaliType)
            {
                case 33://33
                case 65://65
                    //受配置文件影响，该类型的工装校准为设备侧校辅或者辅助校准控制器模式
                    if (_configCali.AuxEquipAdjustMode == AuxAutoCali.CaliAuxDv)//2
                    {
                        if (toolBox.ToolSupportSpecPower == false)
                        {
                            _logInfo.SendTip(Leaver.XWJ, string.Format("工装 {0} 不支持主通道放电校准!", toolBox.ToString()));
                            return false;
                        }

                        //是否已经指向为匹配拥有该工装的主控制箱通道
                        CaliChannel CaliChlTemp = Oter.GetMainChl(ClientSelect.GetClient(_listClient, ((Common.Channel)caliChl.Box.dev).SvrIP), caliChl, _logInfo);
                        if (CaliChlTemp == null)
                        {
                            return false;
                        }

                        //设置匹配工装的控制箱的通道
                        if (!_doSetChlWorkPro.DoSetChl(WorkProcessType.Charge_constant_voltage, CaliChlTemp.Box, CaliChlTemp.ChlID, nRangeIndex, setValue))
                        {
                            _logInfo.SendTip(Leaver.XWJ, string.Format("{0} 设置主通道充电电压失败", CaliCallMethod.EquiCaliPrint(caliChl, byCaliType, (byte)nRangeIndex)));
                            return false;
                        }

                        return true;
                    }
                    //受配置文件影响，该类型的工装校准为设备侧校辅或者辅助校准控制器模式
                    else if (_configCali.AuxEquipAdjustMode == AuxAutoCali.ControlAuxMode)//1, 校准控制器校辅模式
                    {
                        // In ControlAuxMode, a single-range tool is switched to type 19 with the
                        // fixed voltage only on the first call, followed by the configured tool
                        // wait. Later calls skip the switch and only set the output voltage.
                        if (!Common.Cail.Calculate.BoxCalc.IsMultRangeTool(toolBox))
                        {
                            //首主调用保证在切换完成工装校准模式后一定要延时等待工装切换完成
                            if (bIsFirstCall == true)
                            {
                                if (!_caliFunction.SetToolCaliModelByCaliType(toolBox, toolBox.toolTempChlID, (byte)nToolRangeIndex, 19, -2147483648, 0))
                                {
                                    _logInfo.SendTip(Leaver.XWJ, string.Format("{0} 设置工装校准模式", CaliCallMethod.EquiCaliPrint(caliChl, byCaliType, (byte)nRangeIndex)));
                                    return false;
                                }
                                System.Threading.Thread.Sleep(ToolWaitTime.GetToolWaitTime(_configCali));
                            }
                        }

                        //工装不是多通道时才发工装输出电压指令
                        if (toolBox.MutiChlTool == false)
                        {
                            if (!_caliFunction.SetToolOutputVolt(toolBox, toolBox.toolTempChlID, setValue, 0))
                            {
                                _logInfo.SendTip(Leaver.XWJ, string.Format("{0} 设置工装输出电压", CaliCallMethod.EquiCaliPrint(caliChl, byCaliType, (byte)nRangeIndex)));
                                return false;
                            }
                        }

                        return true;
                    }
                    else
                    {
                        return true;
                    }

                default:
                    return true;
            }
        }

        /// <summary>
        /// 设置设备的小电流
        /// </summary>
        /// <param name="caliChl">控制器的校准通道</param>
        /// <param name="nRangeIndex">控制器的量程索引</param>
        /// <param name="byCaliType">控制器的校准类型</param>
        public void SetALittleCurrent(CaliChannel caliChl, int nRangeIndex, byte byCaliType)
        {
            // Type 33 gets no small current.
            if (byCaliType == 33)
            {
                return;
            }

            bool isRecharge = CaliType.IsRecharge(byCaliType);
            // The small current is the physical value of one raw AD count, taken from the current
            // range value BoxCalc gives for index -1. It is then sent as CC or DC depending on
            // whether the type is a charge type. The DoSetChl result is ignored and the step is
            // always logged as sent.
            double lValue = BoxKBCalc.CurrentLongToFloat(caliChl.Box, 1, BoxCalc.GetBoxCurrRangeVal(caliChl.Box, -1), DA_ADType.AD);

            if (isRecharge)
            {
                _doSetChlWorkPro.DoSetChl(WorkProcessType.Charge_constant_current, caliChl.Box, caliChl.ChlID, nRangeIndex, lValue);
                _logInfo.SendTip(Leaver.Info, string.Format(Resource1.ChannelSendASmallChargeCurrentCommandToTheDevice, caliChl.ToString()));
            }
            else
            {
                _doSetChlWorkPro.DoSetChl(WorkProcessType.Discharge_Constant_Current, caliChl.Box, caliChl.ChlID, nRangeIndex, lValue);
                _logInfo.SendTip(Leaver.Info, string.Format(Resource1.ChannelSendASmallDischargeCurrentCommandToTheDevice, caliChl.ToString()));
            }
        }

        #endregion

        #region 工装通道开启与关闭

        /// <summary>
        /// 工装Ch打开
        /// </summary>
        /// <param name="toolBox"></param>
        public bool ToolChlStartCali(CailBox toolBox)
        {
            // Multi-range tools are not started per channel; true is returned without a command.
            // Ending is always sent, in both overloads.
            if (Common.Cail.Calculate.BoxCalc.IsMultRangeTool(toolBox))
            {
                return true;
            }

            return _caliFunction.ChlStartCali(toolBox, toolBox.toolTempChlID);
        }

        public bool ToolChlEndCali(CailBox toolBox)
        {
            return _caliFunction.ToolChlEndCali(toolBox, toolBox.toolTempChlID);
        }

        /// <summary>
        /// Same as the single-argument overload but on an explicit channel ID instead of
        /// toolBox.toolTempChlID.
        /// </summary>
        public bool ToolChlStartCali(CailBox toolBox, int ChlID)
        {
            if (Common.Cail.Calculate.BoxCalc.IsMultRangeTool(toolBox))
            {
                return true;
            }

            return _caliFunction.ChlStartCali(toolBox, ChlID);
        }

        public bool ToolChlEndCali(CailBox toolBox, int ChlID)
        {
            return _caliFunction.ToolChlEndCali(toolBox, ChlID);
        }

        #endregion

        #region Modbus

        #region 切换工装模式

        /// <summary>
        /// 切换工装模式
        /// </summary>
        /// <param name="byCaliType"></param>
        public bool SwitchTool_IGBT(Modbus.Device.ModbusIpMaster modbus, byte byCaliType, CaliChannel caliChl, ref bool bNeedSwitchTool)
        {
            // Command words combine an operation in the high byte with the channel ID in the low
            // byte. For example, ChlID 3 gives 0x203 for types 18 and 20, which then wait for
            // Stop, and 0x103 for type 17, which waits for Ready. Any other type fails without
            // writing.
            ushort code = 0;
            if (byCaliType == 18 || byCaliType == 20)//18 20
            {
                ushort writeValue = (ushort)(0x200 + caliChl.ChlID);
                modbus.WriteSingleRegister(40000, writeValue);

                if (!IGBTToolStatusCheck(Status.ToolStatus.Stop, modbus, out code))
                {
                    _logInfo.SendTip(Leaver.XWJ, string.Format("IGBT_工装切换超时,目前工装状态码{0}", code));
                    return false;
                }
            }
            else if (byCaliType == 17)//17
            {
                ushort writeValue = (ushort)(0x100 + caliChl.ChlID);
                modbus.WriteSingleRegister(40000, writeValue);

                if (!IGBTToolStatusCheck(Status.ToolStatus.Ready, modbus, out code))
                {
                    _logInfo.SendTip(Leaver.XWJ, string.Format("IGBT_工装切换超时,目前工装状态码{0}", code));
                    return false;
                }
            }
            else
            {
                _logInfo.SendTip(Leaver.XWJ, "错误的的校准类型" + CaliType.Text(CaliType.GetType(byCaliType)));
                return false;
            }

            // Cleared only after the tool reached the expected state.
            bNeedSwitchTool = false;
            return true;
        }

        /// <summary>
        /// 工装切换状态接口
        /// </summary>
        /// <param name="code">当前状态码</param>
        /// <returns>当前状态码是否符合预期</returns>
        private bool IGBTToolStatusCheck(Status.ToolStatus status, Modbus.Device.ModbusIpMaster modbus, out ushort code)
        {
            // count accumulates the Milliseconds part of each iteration's elapsed time, about 50
            // per loop from the sleep plus the read, until it reaches _configCali.ToolWaitTime. If
            // ToolWaitTime is 0 or less, no poll happens and one final read is returned with
            // false.
            int count = 0;

            while (count < _configCali.ToolWaitTime)
            {
                DateTime oper = DateTime.Now;
                ushort[] codeArray = modbus.ReadInputRegisters(30001, 1);
                if (codeArray[0] == (int)(status))
                {
                    code = (ushort)(codeArray[0]);
                    return true;
                }

                System.Threading.Thread.Sleep(50);
                count += (DateTime.Now - oper).Milliseconds;
            }

            // On timeout one more read supplies the last status code for the caller's message.
            ushort[] code2 = modbus.ReadInputRegisters(30001, 1);
            code = code2[0];
            return false;
        }

        #endregion

        #region 设置校准值等

        /// <summary>
        /// 工装放电结束接口
        /// </summary>
        public bool ToolChlEnd_IGBT(Modbus.Device.ModbusIpMaster mbus, byte byCaliType, CaliChannel caliChl, double initValue, int nRangeIndex)
        {
            // Only type 17 does anything; other types return true at once. For type 17 the result
            // is false only when the CV charge setting fails. A Finish timeout is logged but still
            // returns true.
            if (byCaliType == 17)//17
            {
                // The tool receives the value converted to volts as a float, while the channel's
                // CV charge uses initValue in its original unit.
                float sendValue = (float)SystemUnit.ToDisplayValue(initValue, Common.Unit.UnitIndex.V);

                WirteSetValueToIGBT_Tool(sendValue, mbus);

                if (!_doSetChlWorkPro.DoSetChl(WorkProcessType.Charge_constant_voltage, caliChl.Box, caliChl.ChlID, nRangeIndex, initValue))
                {
                    _logInfo.SendTip(Leaver.XWJ, string.Format(Resource2.ChlSetWork + " " + Common.Resource.Resource.failed, caliChl.ToString(), WorkProcessType.Charge_constant_voltage.ToString()));
                    return false;
                }

                // Writing 1 to register 40001 starts the tool's run. The timer then samples the
                // channel every 100 ms until IGBTToolStatusCheck returns, and disposal at the end
                // of the using block stops the sampling.
                mbus.WriteSingleRegister((ushort)40001, 0x01);


                using (_timer = new System.Timers.Timer())
                {
                    _timer.Interval = 100;
                    _timer.AutoReset = true;
                    _timer.Elapsed += (s1, s2) =>
                    {
                        Common.Cail.CailMessage mgrInfor;
                        _caliFunction.GetChlSample(caliChl.Box, caliChl.ChlID, out mgrInfor);
                    };

                    _timer.Start();

                    ushort code = 0;
                    if (!IGBTToolStatusCheck(Status.ToolStatus.Finish, mbus, out code))
                    {
                        _logInfo.SendTip(Leaver.XWJ, string.Format("结束时设备放电未完成！目前状态码为{0}", code));
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// 切换工装切换继电器状态
        /// </summary>
        public void ToolChlRelayClose_IGBT(CailBox toolBox, CaliChannel caliChl)
        {
            // Same command-word layout as SwitchTool_IGBT with 0x300 in the high byte. For
            // example, ChlID 2 gives 0x302. No status is checked afterwards.
            ushort writeValue = (ushort)(0x300 + caliChl.ChlID);
            toolBox.ModbusMaster.WriteSingleRegister(40000, writeValue);
        }

        /// <summary>
        /// 向开发板写入VSet
        /// </summary>
        /// <param name="fsetValue">设置值</param>
        /// <param name="modbus">modbus连接句柄</param>
        private void WirteSetValueToIGBT_Tool(float fsetValue, Modbus.Device.ModbusIpMaster modbus)
        {
            //float转换为字节数组
            byte[] bytes = BitConverter.GetBytes(fsetValue);

            //2个16位数，[ytes[3],bytes[2]]组成UshorInts[0]，bytes[1],bytes[0]]组成UshorInts[1]
            ushort[] UshorInts = new ushort[2];

            //2个16位数赋值
            UshorInts[0] = (ushort)(bytes[3] << 8 | bytes[2]);
            UshorInts[1] = (ushort)(bytes[1] << 8 | bytes[0]);

            //写寄存器需要一个16寄存器地址，一个16位读取字数量，一个16进制数组，40002为modbus开发版默认的寄存器地址
            modbus.WriteMultipleRegisters(40002, UshorInts);
        }

        /// <summary>
        /// 工装通道关闭
        /// </summary>
        /// <param name="toolBox"></param>
        public void ToolChlClose_IGBT(CaliChannel caliChl, CailBox toolBox)
        {
            // The command word is just the channel ID, with a zero high byte. A timeout waiting
            // for Close is logged only, since the method returns nothing.
            ushort writeValue = (ushort)(caliChl.ChlID);
            var bos = toolBox.ModbusMaster;
            bos.WriteSingleRegister(40000, writeValue);

            ushort code = 0;
            if (!IGBTToolStatusCheck(Status.ToolStatus.Close, bos, out code))
            {
                _logInfo.SendTip(Leaver.XWJ, string.Format("IGBT_工装切换超时,目前工装状态码{0}", code));
            }
        }

        /// <summary>
        /// 向IGBT工装发送设置值
        /// </summary>
        /// <param name="setValue">设置值</param>
        public void WirteToolVoltValue_IGBT(double setValue, Modbus.Device.ModbusIpMaster modbus)
        {
            // The value is converted to volts before being written to the tool as a float.
            float sendvalue = (float)(SystemUnit.ToDisplayValue(setValue, Common.Unit.UnitIndex.V));
            WirteSetValueToIGBT_Tool(sendvalue, modbus);
        }

        /// <summary>
        /// 设置工装放电模式,在设置完放电模式后，设备可能开始放电，这时候设备状态是放电中，这时候检查设备状态，看是否达到稳定状态
        /// </summary>
        /// <returns></returns>
        public bool SetToolStatusDisChargeCurMode(Modbus.Device.ModbusIpMaster modbus, CaliChannel caliChl, CaliGridDate cgd)
        {
            // If the tool already reports Finish, nothing is written and true is returned.
            // Otherwise it is started through register 40001 and the channel is sampled every 100
            // ms until Finish. On timeout the message goes into cgd.strErr rather than the log.
            ushort[] message = modbus.ReadInputRegisters(30001, 1);
            if (message[0] != (ushort)(Status.ToolStatus.Finish))
            {
                modbus.WriteSingleRegister((ushort)40001, 0x01);

                using (_timer = new System.Timers.Timer())
                {
                    _timer.Interval = 100;
                    _timer.AutoReset = true;
                    _timer.Elapsed += (s1, s2) =>
                    {
                        Common.Cail.CailMessage mgrInfor;
                        _caliFunction.GetChlSample(caliChl.Box, caliChl.ChlID, out mgrInfor);
                    };

                    _timer.Start();

                    ushort code = 0;
                    if (!IGBTToolStatusCheck(Status.ToolStatus.Finish, modbus, out code))
                    {
                        cgd.strErr = string.Format("工装输出稳定电流超时!目前状态码为{0}", code);
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion

        #endregion

    }
}
