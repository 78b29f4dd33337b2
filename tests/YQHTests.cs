/*
 * Tests YQH against the brace head and tail tags and the single fixed poll command. The parser
 * must map a JSON reply's fields to tagged device id and data values and convert its time.
 * Malformed text must give null, and the process step must hand the record back unchanged.
 */
using System.Linq;
using System.Text;
using Velbevan.Common.Define;
using Velbevan.Server.Common;
using Velbevan.Server.MyLibs;
using Xunit;

public class YQHTests
{
    [Fact]
    public void FramesWithBracesAndPollsFixedCommand()
    {
        var info = YQH.GetPacketInfoMethod().Info;
        Assert.Equal(new byte[] { 0x7b }, info.HEADTAG);
        Assert.Equal(new byte[] { 0x7d }, info.TAILTAG);
        // The only command is the text 0R0 followed by CR, LF and a NUL byte.
        Assert.Equal(Encoding.UTF8.GetBytes("0R0\r\n\0"), Assert.Single(YQH.GetCommandMethod(new GetCommandMethodArgs())));
    }

    [Fact]
    public void ParsesReplyOrGivesNullAndHandsRecordOn()
    {
        var reply = "{\"node_id\":\"N7\",\"angle\":\"1.5\",\"chip_temp\":\"23\",\"unix_time\":17.25}";
        var pd = Assert.Single(YQH.GetParseDataMethod(new GetParseDataMethodArgs { datas = Encoding.UTF8.GetBytes(reply) }));
        Assert.Equal(new[] { (TagType.Id, "N7") }, pd.DEVICEID.Select(v => (v.Tag, v.Value)));
        Assert.Equal(new[] { (TagType.X, "1.5"), (TagType.后视温度, "23") }, pd.DATAVALUE.Select(v => (v.Tag, v.Value)));
        Assert.Equal(0, pd.DATAID);
        // A unix_time of 17.25 gives 17250, so the time is scaled by 1000.
        Assert.Equal(17250UL, pd.COLTIME);
        // Assert.Same requires the very same object back, not an equal copy.
        Assert.Same(pd, YQH.GetProcessParseDataMethod(new GetProcessParseDataMethodArgs { parseData = pd }));
        Assert.Null(YQH.GetParseDataMethod(new GetParseDataMethodArgs { datas = Encoding.UTF8.GetBytes("{bad}") }));
    }
}
