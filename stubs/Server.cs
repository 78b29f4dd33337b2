// Stand-in for the server's plug-in types: the host that loads YQH is not rebuilt.
using System.Collections.Generic;
using Newtonsoft.Json;
using Velbevan.Common.Define;

namespace Velbevan.Common.Define
{
    public enum TagType
    {
        Id,
        X,
        后视温度
    }
}

namespace Velbevan.Server.Common
{
    public class PacketHeadInfo2
    {
        public byte[] HEADTAG;
        public byte[] TAILTAG;
    }

    public class PacketHeadInfo(PacketHeadInfo2 info)
    {
        public PacketHeadInfo2 Info = info;
    }

    public class GetCommandMethodArgs
    {
    }

    public class GetParseDataMethodArgs
    {
        public byte[] datas;
    }

    public class GetProcessParseDataMethodArgs
    {
        public ParseDataJson parseData;
    }

    public class ArgValueJson(TagType tag, string value)
    {
        public TagType Tag = tag;
        public string Value = value;
    }

    public class ParseDataJson
    {
        public List<ArgValueJson> DEVICEID;
        public List<ArgValueJson> DATAVALUE;
        public int DATAID;
        public ulong COLTIME;
    }
}

namespace Velbevan.Tools
{
    public static class Json
    {
        public static T Parse<T>(string text)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(text);
            }
            catch (JsonException)
            {
                return default;
            }
        }
    }
}
