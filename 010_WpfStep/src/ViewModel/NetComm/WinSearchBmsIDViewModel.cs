/*
 * Searches for BMS IDs on every channel and bus pair and blocks the caller until all replies
 * arrive or SEARCH_TIMEOUT passes. OnOK sends the requests and waits on _lock. Replies come
 * through the client's OnLineMsg event, whose handler adds distinct IDs and counts down _waitCount
 * under the same lock. Monitor.Wait and PulseAll pass control between the two. ListStartBmsID
 * holds whatever arrived by the time OnOK returns.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common;
using Network;

namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// 启动前搜索BMS的ID: 在要启动的各通道用到的总线上向服务器搜索, 找到的ID放入ListStartBmsID
    /// </summary>
    public class WinSearchBmsIDViewModel
    {
        /// <summary>
        /// 等待全部回应的最长时间(毫秒)
        /// </summary>
        private const int SEARCH_TIMEOUT = 5000;

        private readonly Client _client;
        private readonly List<Channel> _listChl;
        private readonly List<Tuple<byte, bool>> _listBus;
        private readonly object _lock = new object();
        private int _waitCount;

        public List<uint> ListStartBmsID { get; private set; } = new List<uint>();

        public WinSearchBmsIDViewModel(Client client, List<Channel> listChl, List<Tuple<byte, bool>> listBus)
        {
            _client = client;
            _listChl = listChl ?? new List<Channel>();
            _listBus = listBus ?? new List<Tuple<byte, bool>>();
        }

        /// <summary>
        /// 发出搜索并等回应(最多SEARCH_TIMEOUT毫秒)
        /// </summary>
        public void OnOK()
        {
            List<uint> list = new List<uint>();
            lock (_lock)
            {
                // Each call starts a fresh list, so IDs from an earlier search are not mixed in;
                // the list is set under the lock because the handler writes to it.
                ListStartBmsID = list;
                // One reply is expected per pair: 2 channels and 3 buses mean waiting for 6. If
                // either list is empty the count is 0, and the wait ends at once.
                _waitCount = _listChl.Count * _listBus.Count;
            }
            // The handler is subscribed before any request is sent, so a fast reply is not missed.
            _client.OnLineMsg += OnNetMsg;
            try
            {
                foreach (Channel chl in _listChl)
                {
                    foreach (Tuple<byte, bool> bus in _listBus)
                    {
                        // Passing this makes the reply carry the sender in Msg1, which the handler
                        // uses to ignore replies to other searches.
                        _client.SendSearchBmsID(chl, bus.Item1, this);
                    }
                }
                lock (_lock)
                {
                    // The deadline is fixed once, and each Wait gets only the time left, so the
                    // wake-ups from partial replies never stretch the total past SEARCH_TIMEOUT.
                    DateTime end = DateTime.Now.AddMilliseconds(SEARCH_TIMEOUT);
                    while (_waitCount > 0 && DateTime.Now < end)
                    {
                        // Wait releases _lock while blocked, which lets OnNetMsg enter and count
                        // down.
                        Monitor.Wait(_lock, end - DateTime.Now);
                    }
                }
            }
            finally
            {
                // Unsubscribing in finally happens even when sending throws, so a later search
                // never gets this handler twice.
                _client.OnLineMsg -= OnNetMsg;
            }
        }

        private void OnNetMsg(NetEvent e)
        {
            if (e.MsgType != NetEvent.type.RespSearchBmsID || e.Msg1 != this)
            {
                return;
            }
            lock (_lock)
            {
                // A failed reply or one without an ID list still counts down below, so error
                // replies do not force a wait until the timeout.
                if (e.Result == 0 && e.Msg2 is List<uint> ids)
                {
                    foreach (uint id in ids)
                    {
                        // The same ID found on several channels or buses is kept once.
                        if (!ListStartBmsID.Contains(id))
                        {
                            ListStartBmsID.Add(id);
                        }
                    }
                }
                _waitCount--;
                // PulseAll wakes OnOK so it checks the count again.
                Monitor.PulseAll(_lock);
            }
        }
    }
}
