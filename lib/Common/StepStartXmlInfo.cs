using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 一次测试的启动信息: 参与的通道与测试号(dev_uid, 单元号, 通道号, 测试号), 适配器映射
    /// </summary>
    public class StepStartXmlInfo
    {
        public List<Tuple<uint, uint, int, uint>> ListChlTestID = new List<Tuple<uint, uint, int, uint>>();
        public string AdapterMapXmlInfo = string.Empty;
    }
}
