/*
 * Round-trips protobuf-net messages through memory and prints what comes back. RoundTrip
 * serializes a message, reports its byte count, rewinds the stream and deserializes. NewKicker and
 * NewTeam assemble the nested team order that Main sends and PrintTeam shows. The last loop sends
 * a debug message three times to show that a wrapped zero survives while a null wrapper is left
 * out.
 */
using System;
using System.IO;
using ProtoBuf;
using selrizo;

// Writes a few messages with protobuf-net, reads each back and prints what came back.
class Program
{
    /// <summary>
    /// The stream's Position must be reset to 0 before reading; left at the end, the deserializer
    /// would find no bytes left to read.
    /// </summary>
    static T RoundTrip<T>(T message)
    {
        using (var stream = new MemoryStream())
        {
            Serializer.Serialize(stream, message);
            Console.WriteLine("{0}: {1} bytes", typeof(T).Name, stream.Length);
            stream.Position = 0;
            return Serializer.Deserialize<T>(stream);
        }
    }

    /// <summary>
    /// The shirt number is the id modulo 100, so id 121 would give number 21; all four position
    /// fields start at the same value.
    /// </summary>
    static Kicker NewKicker(int id, string lastName, int position)
    {
        return new Kicker
        {
            id = id, number = id % 100, country_id = 7,
            first_name_ru = "Иван", last_name_ru = lastName, first_name_en = "Ivan", last_name_en = lastName,
            position = position, current_position = position, default_position = position, saved_position = position,
            level = 12, stamina = 0.75f, talent = 3, injury = InjuryType.NONE,
            skill = new Skill { shooting = 40, passing = 55, athleticism = 61 },
        };
    }

    static Team NewTeam(long profileId, string name, params Kicker[] kickers)
    {
        // roles is set here because the penalty kicker list is reached through it below.
        var team = new Team
        {
            profile_id = profileId, country_id = 7, name = name,
            tshirt = new Tshirt { primary_color = 0xFF0000, secondary_color = 0xFFFFFF, type = 2 },
            strategy = new Strategy { general_tactic = 1, attack_style = 2, tackling_style = 0 },
            roles = new TeamRoles(),
        };
        // main_kickers is added to rather than assigned, so the list must already exist on a new
        // Team.
        team.main_kickers.AddRange(kickers);
        // The first kicker becomes the penalty taker, so at least one kicker must be passed.
        team.roles.penalty_kicker_ids.Add(kickers[0].id);
        return team;
    }

    static void PrintTeam(string label, Team team)
    {
        Console.WriteLine("  {0}: {1} (profile {2}), penalty kicker {3}", label, team.name, team.profile_id,
            string.Join(",", team.roles.penalty_kicker_ids));
        foreach (Kicker k in team.main_kickers)
            Console.WriteLine("    #{0} id {1} {2} {3} pos {4} stamina {5} shooting {6} athleticism {7}",
                k.number, k.id, k.first_name_en, k.last_name_en, k.position, k.stamina, k.skill.shooting, k.skill.athleticism);
    }

    static void Main()
    {
        var order = RoundTrip(new PvPTimeOrder
        {
            match_id = 9001, time_seed = 42, state = PvPState.SECOND_TIME,
            first = NewTeam(101, "Reds", NewKicker(11, "Petrov", 1), NewKicker(12, "Sidorov", 5)),
            second = NewTeam(202, "Blues", NewKicker(21, "Smirnov", 9)),
        });
        Console.WriteLine("  match {0}, seed {1}, state {2}", order.match_id, order.time_seed, order.state);
        PrintTeam("first", order.first);
        PrintTeam("second", order.second);

        // A min_manager_level of -1 is a negative int, which costs ten bytes on the wire (see the
        // wire tests). The emblem has no fields, yet it still comes back as a present object.
        var ad = RoundTrip(new AdsChatMessage
        {
            common_message = new CommonChatMessage { sender_id = 5, sender_display_name = "Coach", text = "Join us!", date = 1700000000 },
            alliance_id = 77, alliance_title = "Night Owls", min_manager_level = -1, emblem = new AllianceEmblem(),
        });
        Console.WriteLine("  {0} says \"{1}\" at {2}; alliance {3} \"{4}\", min level {5}, emblem {6}",
            ad.common_message.sender_display_name, ad.common_message.text, ad.common_message.date,
            ad.alliance_id, ad.alliance_title, ad.min_manager_level, ad.emblem != null ? "present" : "missing");

        // Sends speeds of 3, 0 and none. The wrapper lets zero be sent explicitly, while null
        // leaves the field out entirely so it comes back null.
        foreach (int? speed in new int?[] { 3, 0, null })
        {
            var debug = RoundTrip(new DebugResources
            {
                money = 1000, reset = true,
                speed = speed.HasValue ? new common.Int32 { value = speed.Value } : null,
            });
            Console.WriteLine("  money {0}, reset {1}, speed {2}", debug.money, debug.reset,
                debug.speed == null ? "not sent" : debug.speed.value.ToString());
        }
    }
}
