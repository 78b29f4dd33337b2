// Plays the server's part: polls, cuts the reply on standard input into frames, parses them.
using System;
using System.Text;
using Newtonsoft.Json;
using Velbevan.Server.Common;
using Velbevan.Server.MyLibs;

// Fetched once, and its head and tail tags decide where each frame in the input starts and ends.
var info = YQH.GetPacketInfoMethod().Info;
foreach (var command in YQH.GetCommandMethod(new GetCommandMethodArgs()))
{
    // JsonConvert.ToString quotes and escapes the command text, so control characters such as CR,
    // LF and NUL print as visible escapes.
    Console.WriteLine("poll " + JsonConvert.ToString(Encoding.Default.GetString(command)));
}
var rest = Encoding.Default.GetBytes(Console.In.ReadToEnd()).AsSpan();
int head, tail;
// The tail is searched for only from the head onward, so tail is an offset from head. For
// "x{a}{b", head is 1 and tail is 2, giving the frame "{a}" and leaving "{b", which has no tail
// and ends the loop.
while ((head = rest.IndexOf(info.HEADTAG)) >= 0 && (tail = rest[head..].IndexOf(info.TAILTAG)) >= 0)
{
    var frame = rest.Slice(head, tail + info.TAILTAG.Length).ToArray();
    rest = rest[(head + frame.Length)..];
    var records = YQH.GetParseDataMethod(new GetParseDataMethodArgs { datas = frame });
    if (records == null)
    {
        Console.WriteLine("unreadable frame");
        // rest was already advanced past this frame, so continue moves on to the next frame
        // instead of retrying this one.
        continue;
    }
    foreach (var record in records)
    {
        var parseData = new GetProcessParseDataMethodArgs { parseData = record };
        Console.WriteLine(JsonConvert.SerializeObject(YQH.GetProcessParseDataMethod(parseData)));
    }
}
