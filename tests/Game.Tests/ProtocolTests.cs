/*
 * Checks the game's wire protocol without a socket. The reflection scan of [Cmd] classes must give
 * each code exactly one result type. MessageOutputByteArray must write big-endian numbers and
 * length-prefixed UTF-8. ProtocolCodec must lay out bodies and frames byte for byte and read them
 * back. The frame test builds its buffer by hand to probe how ReadFrame handles partial and
 * surplus input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetProtocol;
using PrireLin.Net.Protocol;
using PrireLin.Net.Sockets;
using Xunit;

public class ProtocolTests
{
    [Fact]
    public void EveryCmdCodeMapsToExactlyOneType()
    {
        List<Command> commands = ProtocolCodec.ReadCommands(typeof(Command).Assembly);
        // The lower bound catches a scan that silently finds too few classes.
        Assert.True(commands.Count > 300, "only " + commands.Count + " [Cmd] classes");
        // Repeating a code is allowed as long as every entry names the same result type; only
        // codes with differing types are reported.
        var clashes = commands.GroupBy(c => c.code).Where(g => g.Select(c => c.resultType).Distinct().Count() > 1).Select(g => g.Key).ToList();
        Assert.Empty(clashes);
    }

    [Fact]
    public void MessageOutputByteArrayEncodings()
    {
        MessageOutputByteArray output = new MessageOutputByteArray();
        output.PushByte(0xAB);
        output.PushShort(0x1234);
        output.PushInt(-2);
        output.PushLong(0x0102030405060708L);
        output.PushUTF("hé");
        // Trace: AB is the byte, 1234 the short, FFFFFFFE is -2 as four bytes, then the eight long
        // bytes. 0003 is the UTF-8 byte count of "hé", followed by 68 C3A9. That gives 1+2+4+8+2+3
        // = 20 bytes.
        Assert.Equal("AB1234FFFFFFFE0102030405060708000368C3A9", Convert.ToHexString(output.ToByteArray()));
        Assert.Equal(20, output.length);
        Assert.Equal(new byte[] { 0x12, 0x34 }, output.GetByteArray(1, 2));
    }

    [Fact]
    public void CodecWritesFieldsInOrderAndListsWithCount()
    {
        ClashRankReward reward = new ClashRankReward { get_time = 1, rank = 2, reward_list = null };
        // get_time and rank take four bytes each, and the null reward_list is written as a
        // two-byte zero count, the same as an empty list.
        Assert.Equal("00000001000000020000", Convert.ToHexString(ProtocolCodec.EncodeBody(reward)));
        // The frame starts with length 9, then the code 19102 as 00004A9E, then the five body
        // bytes 00000000 and 03. The length counts code and body but not itself.
        Assert.Equal("0000000900004A9E0000000003", Convert.ToHexString(ProtocolCodec.EncodeFrame(19102, new ClashGetRewardResp { result = 0, rank_reward_time = 3 })));
    }

    [Fact]
    public void CodecRoundTripOfListAndNestedClass()
    {
        ClashInfoResp resp = new ClashInfoResp
        {
            rank = 7,
            rank_reward = new ClashRankReward { get_time = 99, rank = 5, reward_list = new ClashRewardInfo[0] },
            fight_list = new[] { new ClashFightList { rank = 1, player_id = 1L << 40 }, new ClashFightList { rank = 2, player_id = -3 } },
            fight_log = new[] { new ClashFightLog { way = 1, opp_id = 42, new_rank = 3, opp_name = "对手" } },
        };
        byte[] frame = ProtocolCodec.EncodeFrame(19100, resp);
        // Two surplus bytes after the frame check that ReadFrame stops at the frame boundary.
        byte[] buffer = frame.Concat(new byte[] { 0, 0 }).ToArray();
        int code;
        byte[] body;
        // With one byte missing, ReadFrame reports 0 bytes consumed.
        Assert.Equal(0, ProtocolCodec.ReadFrame(buffer, frame.Length - 1, out code, out body));
        // It returns frame.Length, not buffer.Length, so the trailing bytes stay unread.
        Assert.Equal(frame.Length, ProtocolCodec.ReadFrame(buffer, buffer.Length, out code, out body));
        Assert.Equal(19100, code);
        ClashInfoResp back = (ClashInfoResp)ProtocolCodec.DecodeBody(typeof(ClashInfoResp), body);
        Assert.Equal(7, back.rank);
        Assert.Equal(99, back.rank_reward.get_time);
        Assert.Equal(5, back.rank_reward.rank);
        Assert.Equal(2, back.fight_list.Length);
        // 1L << 40 needs more than 32 bits, and -3 checks a negative long.
        Assert.Equal(1L << 40, back.fight_list[0].player_id);
        Assert.Equal(-3, back.fight_list[1].player_id);
        // A non-ASCII name round-trips through the multi-byte UTF-8 path.
        Assert.Equal("对手", back.fight_log[0].opp_name);
        Assert.Equal(3, back.fight_log[0].new_rank);
        // A body one byte short makes DecodeBody throw instead of returning partial data.
        Assert.Throws<FormatException>(() => ProtocolCodec.DecodeBody(typeof(ClashInfoResp), body.Take(body.Length - 1).ToArray()));
    }
}
