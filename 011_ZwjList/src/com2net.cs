/*
 * Builds and parses the binary packets exchanged with a device, a search request and a modify
 * request, laid out field by field through Packet. DecodeValue fills the fields from a reply in a
 * fixed order. EncodeModify writes the same fields back in that order, reusing the decoded MAC,
 * ports, mask and gateway, so one instance must decode the reply before it encodes the modify.
 * Encoding also sets CmdID to the command just built.
 */
using Network;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace ZwjList
{
    public class com2net
    {
        public const ushort cmd_search = 0x100;
        public const ushort cmd_write = 0x300;

        private const byte cmUDP = 0;
        private const byte cmTCP = 1;

        ushort _cmd_id;
        /// <summary>
        /// Stays all zero on a fresh instance, so a search carries a zero destination MAC; MakeSet
        /// replaces it with the source MAC of a decoded reply.
        /// </summary>
        byte[] _des_mac = new byte[6];
        byte[] _data = new byte[31];
        byte[] _sync = new byte[2];
        byte[] _src_mac = new byte[6];
        byte[] _local_ip = new byte[4];
        byte[] _mask = new byte[4];
        byte[] _gateway = new byte[4];
        byte[] _remote_ip = new byte[4];
        short _local_port;
        short _remote_port;
        byte _bandrate;
        byte _is_tcp;
        byte _is_server;
        byte _dev_id;


        public ushort CmdID { get { return _cmd_id; } }

        public byte Dev_ID
        {
            get { return _dev_id; }
            set { _dev_id = value; }
        }

        void MakeSearch()
        {
            _cmd_id = cmd_search;
            // 31 ASCII characters, one byte each, so the payload keeps the 31-byte length of the
            // array it replaces.
            string strdata = @"0123456789:;<=>?@ABCDEFGHIJKLMN";
            _data = Encoding.Default.GetBytes(strdata);
        }

        void MakeSet()
        {
            _cmd_id = cmd_write;
            // Shares the array rather than copying it, so the reply's source MAC is written as
            // both destination and source.
            _des_mac = _src_mac;
            _sync[0] = 85; _sync[1] = 170;
            _bandrate = 7;
            _local_port = _remote_port;//暂时只改IP，所以其余数据不用改
            _is_tcp = cmUDP;
            _is_server = 0;
        }

        byte[] IPConvert(string _ip)
        {
            // Throws FormatException for text that is not an address; an IPv4 address yields 4
            // bytes.
            return IPAddress.Parse(_ip).GetAddressBytes();
        }

        public void EncodeSearch(List<byte> Data)
        {
            MakeSearch();
            Packet.EncodeValue(Data, _cmd_id, false);
            Packet.EncodeValue(Data, _des_mac, false);
            Packet.EncodeValue(Data, _data, false);
        }
        public void EncodeModify(List<byte> Data, string locatIP, string serverIP,string strsubnetmask = "", string Gateway = "")
        {
            MakeSet();
            byte[] local_ip = IPConvert(locatIP);
            byte[] remote_ip = IPConvert(serverIP);
            // Mask and gateway default to the values decoded from the reply, or to zeros on an
            // instance that decoded nothing, unless a non-blank override is given.
            byte[] mask = _mask;
            if (!string.IsNullOrWhiteSpace(strsubnetmask))
            {
                mask = IPConvert(strsubnetmask);
            }
            byte[] gateway = _gateway;
            if (!string.IsNullOrWhiteSpace(Gateway))
            {
                gateway = IPConvert(Gateway);
            }
            Packet.EncodeValue(Data, _cmd_id, false);
            Packet.EncodeValue(Data, _des_mac, false);
            Packet.EncodeValue(Data, _sync, false);
            Packet.EncodeValue(Data, _src_mac, false);
            Packet.EncodeValue(Data, local_ip, false);
            Packet.EncodeValue(Data, mask, false);
            Packet.EncodeValue(Data, gateway, false);
            Packet.EncodeValue(Data, remote_ip, false);
            Packet.EncodeValue(Data, _local_port, false);
            Packet.EncodeValue(Data, _remote_port, false);
            Packet.EncodeValue(Data, _bandrate);
            Packet.EncodeValue(Data, _is_tcp);
            Packet.EncodeValue(Data, _is_server);
            Packet.EncodeValue(Data, _dev_id);
        }
        public void DecodeValue(byte[] Data)
        {
            int from = 0;
            // Each call returns how much it read, so from advances field by field; the order must
            // match the sender's layout.
            from += Packet.DecodeValue(Data, from, ref _cmd_id, false);
            from += Packet.DecodeValue(Data, from, ref _des_mac, false);
            from += Packet.DecodeValue(Data, from, ref _sync, false);
            from += Packet.DecodeValue(Data, from, ref _src_mac, false);
            from += Packet.DecodeValue(Data, from, ref _local_ip, false);
            from += Packet.DecodeValue(Data, from, ref _mask, false);
            from += Packet.DecodeValue(Data, from, ref _gateway, false);
            from += Packet.DecodeValue(Data, from, ref _remote_ip, false);
            from += Packet.DecodeValue(Data, from, ref _local_port, false);
            from += Packet.DecodeValue(Data, from, ref _remote_port, false);
            from += Packet.DecodeValue(Data, from, ref _bandrate);
            from += Packet.DecodeValue(Data, from, ref _is_tcp);
            from += Packet.DecodeValue(Data, from, ref _is_server);
            // Dev_ID comes last here and in EncodeModify, so a caller can change it between
            // decoding and encoding.
            from += Packet.DecodeValue(Data, from, ref _dev_id);
        }

        public string GetMac()
        {
            // Gives hyphen-separated hex pairs, e.g. 00-1A-2B-3C-4D-5E.
            return BitConverter.ToString(_src_mac);
        }
        public string GetMidIP()
        {
            // Before any decode the arrays are zero, so this and the other address getters return
            // 0.0.0.0.
            IPAddress ip = new IPAddress(_local_ip);
            return ip.ToString();
        }
        public string GetServerIP()
        {
            IPAddress ip = new IPAddress(_remote_ip);
            return ip.ToString();
        }
        public string GetSubnetmask()
        {
            IPAddress ip = new IPAddress(_mask);
            return ip.ToString();
        }
        public string GetGateway()
        {
            IPAddress ip = new IPAddress(_gateway);
            return ip.ToString();
        }


    }
}
