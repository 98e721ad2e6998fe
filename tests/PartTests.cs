/*
 * Exercises several engine parts directly through their memory: angle and distance math, formation
 * ranges and record search, library unlock states, sound playback and reservation, and enemy
 * explosions. Each test allocates zeroed structures, calls the part's init where one is used, then
 * writes or reads fields at fixed byte offsets, so these offsets must track the structure layouts.
 * The explosion test assigns the shared Module.e_industry, which stays set for any later code
 * reading that global.
 */
using System.Threading;
using Xunit;

public unsafe class PartTests
{
    [Fact]
    public void Get_angle_reads_each_octant_and_get_distance_is_euclidean()
    {
        Ce_math* m = Module.new_zeroed<Ce_math>();
        Module.e_math_init(m);
        // Each target lies in a different octant around (100, 100) and is paired with the angle at
        // the same index.
        int[,] targets = { { 10, -5 }, { 10, 5 }, { 5, 10 }, { -5, 10 }, { -10, 5 }, { -10, -5 }, { -5, -10 }, { 5, -10 } };
        int[] angles = { 490, 22, 106, 150, 234, 278, 362, 406 };
        for (int i = 0; i < angles.Length; i++)
        {
            Assert.Equal(angles[i], Module.e_math_get_angle(m, 100, 100, 100 + targets[i, 0], 100 + targets[i, 1]));
        }
        // From (1, 1) to (4, 5) the sides are 3 and 4, so the distance is 5.
        Assert.Equal(5, Module.e_math_get_distance(m, 1, 1, 4, 5));
    }

    [Fact]
    public void Formations_spread_positions_and_search_live_records_by_level()
    {
        Cf_industry* f = Module.new_zeroed<Cf_industry>();
        Module.f_industry_set_range(f, 10, 14, 0, 100, 50, 10, 0, 8);
        // Position entries are 6 bytes of three shorts; the range call fills entry 12 with 50, 30
        // and 4 and entry 14 with 100.
        Assert.Equal(50, *(short*)((nint)f + 12 * 6));
        Assert.Equal(30, *(short*)((nint)f + 12 * 6 + 2));
        Assert.Equal(4, *(short*)((nint)f + 12 * 6 + 4));
        Assert.Equal(100, *(short*)((nint)f + 14 * 6));
        // Each row is record index, first level, second level; a record is 144 bytes from byte
        // 1584, with a live flag at 32 and the two levels at 33 and 34.
        byte[,] records = { { 0, 1, 2 }, { 1, 1, 3 }, { 5, 2, 3 } };
        for (int i = 0; i < 3; i++)
        {
            *(byte*)((nint)f + 1584 + records[i, 0] * 144 + 32) = 1;
            *(byte*)((nint)f + 1584 + records[i, 0] * 144 + 33) = records[i, 1];
            *(byte*)((nint)f + 1584 + records[i, 0] * 144 + 34) = records[i, 2];
        }
        // Records 0, 1 and 5 are live, so the first free index is 2.
        Assert.Equal(2, Module.f_industry_find_free(f));
        // A zero level filters nothing, so (0, 0) lists all three live records in index order.
        Assert.Equal(new short[] { 0, 1, 5 }, Search(f, 0, 0));
        Assert.Equal(new short[] { 1, 5 }, Search(f, 0, 3));
        Assert.Equal(new short[] { 0, 1 }, Search(f, 1, 0));
        Assert.Equal(new short[] { 5 }, Search(f, 2, 3));
    }

    private static short[] Search(Cf_industry* f, byte lv1, byte lv2)
    {
        var found = new System.Collections.Generic.List<short>();
        short unit;
        Module.f_industry_reset_search(f);
        while (Module.f_industry_search_next(f, &unit, lv1, lv2))
        {
            found.Add(unit);
        }
        // Once the search runs out, the unit it leaves behind is 0.
        Assert.Equal(0, unit);
        return found.ToArray();
    }

    [Fact]
    public void Library_check_unlocks_met_entries_through_state_3_and_half_met_ones_to_1()
    {
        Clib_buffer* lib = Module.new_zeroed<Clib_buffer>();
        Module.lib_buffer_init(lib);
        // Entry 2 needs 6 points from items 35..38: one full (2) and one partial (1) make half.
        *(int*)((nint)lib + 35 * 4) = 10;
        *(int*)((nint)lib + 37 * 4) = 1;
        // With the flag 1, entry 1 goes to 3, the half met entry 2 to 1, and entry 3, whose items
        // are still zero, stays 0.
        Module.lib_buffer_check(lib, 1);
        Assert.Equal(3, State(lib, 1));
        Assert.Equal(1, State(lib, 2));
        Assert.Equal(0, State(lib, 3));
        // Entry 3 needs 4 points from items 163 and 164.
        *(int*)((nint)lib + 163 * 4) = 10;
        *(int*)((nint)lib + 164 * 4) = 10;
        Module.lib_buffer_check(lib, 0);
        // Checking again with 0 leaves entry 1 at 2 and lifts entry 3, now met, to 2, while entry
        // 2 stays at 1.
        Assert.Equal(2, State(lib, 1));
        Assert.Equal(1, State(lib, 2));
        Assert.Equal(2, State(lib, 3));
    }

    private static sbyte State(Clib_buffer* lib, int entry)
    {
        // Each entry's state is a signed byte in 8-byte slots from byte 2160.
        return *(sbyte*)((nint)lib + 2160 + entry * 8);
    }

    /// <summary>
    /// Sound records are 40 bytes from byte 768, with the duration at +32 and the priority at +36.
    /// </summary>
    private static void SetSound(Cs_industry* s, int nomber, int duration, int priority)
    {
        *(int*)((nint)s + 768 + nomber * 40 + 32) = duration;
        *(int*)((nint)s + 768 + nomber * 40 + 36) = priority;
    }

    [Fact]
    public void A_sound_plays_over_a_lower_priority_or_with_power_and_a_reserved_one_when_its_count_runs_out()
    {
        Cs_industry* s = Module.new_zeroed<Cs_industry>();
        Module.s_industry_init(s);
        SetSound(s, 1, 100000, 5);
        SetSound(s, 2, 100000, 9);
        SetSound(s, 3, 100000, 2);
        SetSound(s, 4, 100000, 1);
        Module.s_industry_play(s, 1, 0);
        // Byte 3330 holds the priority of the sound now playing.
        Assert.Equal(5, *(short*)((nint)s + 3330));
        Module.s_industry_play(s, 2, 0);
        // Priority 9 without power does not replace 5; with power 1 it does, and then priority 2
        // replaces 9, so a smaller number wins.
        Assert.Equal(5, *(short*)((nint)s + 3330));
        Module.s_industry_play(s, 2, 1);
        Assert.Equal(9, *(short*)((nint)s + 3330));
        Module.s_industry_play(s, 3, 0);
        Assert.Equal(2, *(short*)((nint)s + 3330));
        // The same priority again only 100 ms after the last start.
        int end = *(int*)((nint)s + 3332);
        Thread.Sleep(30);
        Module.s_industry_play(s, 3, 0);
        // 30 ms after the start the int at 3332 is unchanged; after 150 ms in all it changes.
        Assert.Equal(end, *(int*)((nint)s + 3332));
        Thread.Sleep(120);
        Module.s_industry_play(s, 3, 0);
        Assert.NotEqual(end, *(int*)((nint)s + 3332));
        // Reserving sound 4 with a count of 2 starts it on the second update, not the first.
        Module.s_industry_reserve(s, 4, 2);
        Module.s_industry_update(s);
        Assert.Equal(2, *(short*)((nint)s + 3330));
        Module.s_industry_update(s);
        Assert.Equal(1, *(short*)((nint)s + 3330));
        Assert.Equal(0, *(sbyte*)s);
    }

    [Fact]
    public void A_full_reserve_queue_drops_the_request()
    {
        Cs_industry* s = Module.new_zeroed<Cs_industry>();
        for (short i = 0; i < 64; i++)
        {
            Module.s_industry_reserve(s, i, 5);
        }
        // Reservations are 12-byte slots; slot 63 holds 63 at +8 and the count 5 at +4, and a 65th
        // request changes neither.
        Assert.Equal(63, *(sbyte*)((nint)s + 63 * 12 + 8));
        Module.s_industry_reserve(s, 99, 7);
        Assert.Equal(63, *(sbyte*)((nint)s + 63 * 12 + 8));
        Assert.Equal(5, *(int*)((nint)s + 63 * 12 + 4));
    }

    [Fact]
    public void An_enemy_explosion_spawns_its_units_from_the_template_at_the_place()
    {
        // Effects gives a zeroed block with its math part initialized, and one step runs before
        // the template is written.
        Module.e_industry = Engine.Effects();
        Module.e_industry_step(Module.e_industry);
        *(short*)((nint)Module.e_industry + 292252 + 2 * 228) = 1;
        *(int*)((nint)Module.e_industry + 292252 + 2 * 228 + 8) = 20;
        // Template 2 is enabled with 20 at +8; the explosion at (200, 150) fills 76-byte slots in
        // block 3 of the 38000-byte blocks from 16988, each with 21 at +8, one more than the
        // template.
        Module.enemy_bom(200, 150, 3, 2);
        for (int slot = 0; slot < 3; slot++)
        {
            nint unit = (nint)Module.e_industry + 16988 + 3 * 38000 + slot * 76;
            Assert.Equal(1, *(short*)unit);
            Assert.Equal(200, *(short*)(unit + 12));
            Assert.Equal(150, *(short*)(unit + 20));
            Assert.Equal(21, *(int*)(unit + 8));
        }
        // The fourth slot stays empty and the per-block count at 292140 reads 3.
        Assert.Equal(0, *(short*)((nint)Module.e_industry + 16988 + 3 * 38000 + 3 * 76));
        Assert.Equal(3, *(int*)((nint)Module.e_industry + 292140 + 3 * 4));
    }
}
