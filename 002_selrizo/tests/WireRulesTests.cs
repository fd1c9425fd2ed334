/*
 * Checks how protobuf-net handles these contracts: a full round trip, required fields written even
 * at zero, optional fields at their default left out, the ten-byte cost of a negative int, and
 * merging into an existing instance. Write and Read are the in-memory helpers every test uses.
 */
using System.IO;
using ProtoBuf;
using selrizo;
using Xunit;

// Round trip through the contracts, and the wire rules their comments state.
public class WireRulesTests
{
    static byte[] Write<T>(T message)
    {
        using (var stream = new MemoryStream())
        {
            Serializer.Serialize(stream, message);
            // ToArray returns every written byte regardless of the stream's position.
            return stream.ToArray();
        }
    }

    static T Read<T>(byte[] bytes)
    {
        return Serializer.Deserialize<T>(new MemoryStream(bytes));
    }

    [Fact]
    public void AdsChatMessageRoundTrips()
    {
        var back = Read<AdsChatMessage>(Write(new AdsChatMessage
        {
            common_message = new CommonChatMessage { sender_id = 5, sender_display_name = "Coach", text = "Join us", date = 1700000000 },
            alliance_id = 77, alliance_title = "Owls", min_manager_level = 12, emblem = new AllianceEmblem(),
        }));

        Assert.Equal(5, back.common_message.sender_id);
        Assert.Equal("Coach", back.common_message.sender_display_name);
        Assert.Equal("Join us", back.common_message.text);
        Assert.Equal(1700000000, back.common_message.date);
        // tshirt was never set, so it stays null after the round trip.
        Assert.Null(back.common_message.tshirt);
        Assert.Equal(77, back.alliance_id);
        Assert.Equal("Owls", back.alliance_title);
        Assert.Equal(12, back.min_manager_level);
        Assert.NotNull(back.emblem);
    }

    [Fact]
    public void RequiredZeroIsStillWritten()
    {
        Assert.Equal(new byte[] { 0x08, 0x00 }, Write(new LevelUpRequest { target_id = 0 }));
        // Both fields of a fresh value-and-delta message are required, so both are written at
        // zero.
        Assert.Equal(new byte[] { 0x08, 0x00, 0x10, 0x00 }, Write(new Int32ValueAndDelta()));

        // An optional speed wrapper holding zero is written (field 9, length 2) and comes back as zero, not null.
        byte[] bytes = Write(new DebugResources { speed = new common.Int32 { value = 0 } });
        Assert.Equal(new byte[] { 0x4A, 0x02, 0x08, 0x00 }, bytes);
        Assert.Equal(0, Read<DebugResources>(bytes).speed.value);
    }

    [Fact]
    public void OptionalFieldAtDefaultIsNotWritten()
    {
        // A money of zero and a null speed are skipped, so only reset appears in the output.
        byte[] bytes = Write(new DebugResources { reset = true, money = 0, speed = null });
        Assert.Equal(new byte[] { 0x20, 0x01 }, bytes);
        DebugResources back = Read<DebugResources>(bytes);
        Assert.True(back.reset);
        Assert.Equal(0, back.money);
        Assert.Null(back.speed);

        // one_on_one at zero is not written, yet it reads back as zero, the field's default.
        bytes = Write(new Skill { one_on_one = 0, athleticism = 5 });
        Assert.Equal(new byte[] { 0x48, 0x05 }, bytes);
        Assert.Equal(0, Read<Skill>(bytes).one_on_one);
    }

    [Fact]
    public void NegativeTwosComplementIntCostsTenBytes()
    {
        Assert.Equal(2, Write(new LevelUpRequest { target_id = 1 }).Length);
        byte[] bytes = Write(new LevelUpRequest { target_id = -1 });
        // A negative two's-complement int is sign-extended to 64 bits as a varint, which takes ten
        // bytes after the one-byte tag, whereas 1 takes a single byte.
        Assert.Equal(1 + 10, bytes.Length);
        Assert.Equal(-1, Read<LevelUpRequest>(bytes).target_id);

        bytes = Write(new Int32ValueAndDelta { value = -3, delta = 3 });
        // A value of -3 costs 1 + 10 bytes and a delta of 3 costs 1 + 1, thirteen bytes in all.
        Assert.Equal(1 + 10 + 1 + 1, bytes.Length);
        Assert.Equal(-3, Read<Int32ValueAndDelta>(bytes).value);
    }

    [Fact]
    public void ReadingIntoAnInstanceAppendsToItsGetOnlyLists()
    {
        var sent = new Arrangement { schema_type = 2 };
        sent.positions.AddRange(new[] { 7, 8 });
        var target = new Arrangement { schema_type = 1 };
        target.positions.Add(3);

        // Merge reads into the existing target: schema_type is replaced by the sent 2, while
        // positions keeps its 3 and gets 7 and 8 appended.
        Serializer.Merge(new MemoryStream(Write(sent)), target);

        Assert.Equal(2, target.schema_type);
        Assert.Equal(new[] { 3, 7, 8 }, target.positions);
    }
}
