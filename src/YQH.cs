/*
 * Supplies the hooks for one device protocol: packet framing bytes, a single fixed poll command,
 * and parsing of a JSON reply into one ParseDataJson record. Received bytes are decoded to text,
 * read as a Result, and mapped to an id, two data values and a millisecond timestamp.
 * Post-processing passes the record through.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Velbevan.Common.Define;
using Velbevan.Server.Common;
using Velbevan.Server.MyLibs;
using Velbevan.Tools;

namespace Velbevan.Server.MyLibs
{
    public class YQH
    {
        public static PacketHeadInfo GetPacketInfoMethod()
        {
            // Frames start with byte 0x7b and end with byte 0x7d.
            var info = new PacketHeadInfo2()
            {
                HEADTAG = new byte[] { 0x7b },
                TAILTAG = new byte[] { 0x7d }
            };
            return new PacketHeadInfo(info);
        }


        public static List<byte[]> GetCommandMethod(GetCommandMethodArgs args)
        {
            // Sent as the only packet; the string ends in CR LF followed by a NUL byte.
            var command = "0R0\r\n\0";

            //将字符串转换为byte类型
            byte[] commandBytes = Encoding.Default.GetBytes(command);

            return new List<byte[]>() { commandBytes };
        }
        public static List<ParseDataJson> GetParseDataMethod(GetParseDataMethodArgs args)
        {
            var jdata = Json.Parse<Result>(Encoding.Default.GetString(args.datas));
            // Input that Json.Parse turns into null yields null, not an empty list.
            if (jdata == null)
            {
                return null;
            }

            var pd = new ParseDataJson();

            //PARAM
            var param = new List<ArgValueJson>();
            param.Add(new ArgValueJson(TagType.Id, jdata.node_id));
            pd.DEVICEID = param;

            //DATA
            var data = new List<ArgValueJson>();
            data.Add(new ArgValueJson(TagType.X, jdata.angle));
            data.Add(new ArgValueJson(TagType.后视温度, jdata.chip_temp));
            pd.DATAVALUE = data;

            //DATAID
            pd.DATAID = 0;

            //COLTIME
            pd.COLTIME =Convert.ToUInt64(jdata.unix_time * 1000); 

            // COLTIME above turns seconds into milliseconds, e.g. a unix_time of 12.5 gives 12500;
            // a negative unix_time makes Convert.ToUInt64 throw.
            return new List<ParseDataJson>() { pd };
        }
        public static ParseDataJson GetProcessParseDataMethod(GetProcessParseDataMethodArgs args)
        {
            // Returns the parsed record unchanged.
            return args.parseData;
        }

        class Result
        {
            public string node_id;
            public string angle;
            public string chip_temp;
            /// <summary>
            /// Seconds since the Unix epoch and may be fractional; the string fields above go into
            /// the tags as they are, without numeric conversion.
            /// </summary>
            public double unix_time;
        }
    }
}
