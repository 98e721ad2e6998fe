using Xunit;

public unsafe class EffectUnitTests
{
    private static nint Slot(Cu_industry* u, int slot)
    {
        return (nint)u + slot * 36;
    }

    private static short Live(Cu_industry* u)
    {
        return *(short*)((nint)u + 43044);
    }

    [Fact]
    public void A_unit_waits_flashes_moves_and_at_life_end_spawns_children_and_chains()
    {
        Cu_industry* u = Module.new_zeroed<Cu_industry>();
        Module.u_industry_init(u);
        // Type 1 status 0 lives 2 frames moving (1, 0), then spawns type 2 statuses 0..1 and
        // becomes type 1 status 1, which lives 50 frames moving (0, 2).
        Module.u_industry_set_status(u, 1, 0, 1, 1, 2, 5, 1f, 0f, 0, 1, 2, 4, 4, 0, 0, 0);
        Module.u_industry_set_status(u, 1, 1, 0, 0, 50, 0, 0f, 2f, 0, 0, 0, 4, 4, 0, 0, 0);
        Module.u_industry_set_status(u, 2, 0, 0, 0, 10, 0, 0f, 0f, 0, 0, 0, 4, 4, 0, 0, 0);
        Module.u_industry_set_status(u, 2, 1, 0, 0, 10, 0, 0f, 0f, 0, 0, 0, 4, 4, 0, 0, 0);
        Assert.Equal(1, Module.u_industry_create(u, 1, 0, 10f, 20f, 0, 3, 0, 0f, 0f, 1, 0));
        Assert.Equal(5, *(short*)(Slot(u, 1) + 10));
        Assert.Equal(2, *(short*)(Slot(u, 1) + 24));
        Module.u_industry_update(u);
        Assert.Equal(10f, *(float*)Slot(u, 1));
        Assert.Equal(3, *(short*)(Slot(u, 1) + 26));
        Module.u_industry_update(u);
        Assert.Equal(11f, *(float*)Slot(u, 1));
        Assert.Equal(2, *(short*)(Slot(u, 1) + 26));
        Module.u_industry_update(u);
        Assert.Equal(3, Live(u));
        Assert.Equal(1, *(sbyte*)(Slot(u, 1) + 13));
        Assert.Equal(50, *(short*)(Slot(u, 1) + 24));
        Assert.Equal(22f, *(float*)(Slot(u, 1) + 4));
        Assert.Equal(2, *(sbyte*)(Slot(u, 2) + 12));
        Assert.Equal(1, *(sbyte*)(Slot(u, 3) + 13));
        Assert.Equal(11f, *(float*)Slot(u, 3));
        Module.u_industry_reset_search(u);
        Assert.Equal(2, Module.u_industry_search_value(u, 6, 2, 2));
        Assert.Equal(3, Module.u_industry_search_value(u, 6, 2, 2));
        Assert.Equal(0, Module.u_industry_search_value(u, 6, 2, 2));
        Module.u_industry_delete(u, 2);
        Assert.Equal(2, Live(u));
        Module.u_industry_reset_search(u);
        Assert.Equal(1, Module.u_industry_search_next(u));
        Assert.Equal(3, Module.u_industry_search_next(u));
        Assert.Equal(0, Module.u_industry_search_next(u));
        Module.u_industry_reset_search(u);
        Assert.Equal(3, Module.u_industry_search_rect(u, 0, 0, 20, 25, 2));
        // With all 128 slots live, create takes none; a lone unit in the last slot, 128, is found.
        while (Module.u_industry_create(u, 2, 0, 0f, 0f, 10, 0, 0, 0f, 0f, 0, 0) < 128)
        {
        }
        Assert.Equal(0, Module.u_industry_create(u, 1, 0, 0f, 0f, 10, 0, 0, 0f, 0f, 0, 0));
        Assert.Equal(128, Live(u));
        Assert.Equal(2, *(sbyte*)(Slot(u, 128) + 12));
        for (short slot = 1; slot < 128; slot++)
        {
            Module.u_industry_delete(u, slot);
        }
        Module.u_industry_reset_search(u);
        Assert.Equal(128, Module.u_industry_search_next(u));
        Assert.Equal(0, Module.u_industry_search_next(u));
    }

    [Fact]
    public void Checks_delete_at_life_end_and_outside_the_area()
    {
        Cu_industry* u = Module.new_zeroed<Cu_industry>();
        Module.u_industry_init(u);
        Module.u_industry_set_status(u, 1, 0, 1, 0, 1, 0, 3f, 0f, 0, 0, 0, 4, 4, 0, 0, 0);
        Module.u_industry_set_status(u, 1, 1, 0, 0, 0, 0, 3f, 0f, 0, 0, 0, 4, 4, 0, 0, 0);
        Module.u_industry_create(u, 1, 0, 50f, 50f, 0, 0, 0, 0f, 0f, 0, 0);
        Module.u_industry_create(u, 1, 1, 95f, 50f, 0, 0, 0, 0f, 0f, 0, 0);
        Module.u_industry_set_check(u, 1);
        Module.u_industry_set_area(u, 0, 0, 100, 100);
        Module.u_industry_set_check(u, 3);
        Module.u_industry_update(u);
        Assert.Equal(0, *(sbyte*)((nint)u + 36 + 8));
        Assert.Equal(1, *(sbyte*)((nint)u + 72 + 8));
        Module.u_industry_update(u);
        Module.u_industry_update(u);
        Assert.Equal(1, *(sbyte*)((nint)u + 72 + 8));
        Module.u_industry_update(u);
        Assert.Equal(0, *(sbyte*)((nint)u + 72 + 8));
        Assert.Equal(0, Live(u));
    }

    [Fact]
    public void Search_rect_finds_overlapping_inside_and_covering_boxes()
    {
        Cu_industry* u = Module.new_zeroed<Cu_industry>();
        Module.u_industry_init(u);
        Module.u_industry_set_status(u, 1, 0, 0, 0, 10, 0, 0f, 0f, 0, 0, 0, 4, 4, 0, 0, 0);
        Module.u_industry_create(u, 1, 0, 50f, 50f, 0, 0, 0, 0f, 0f, 0, 0);
        Assert.Equal(1, Rect(u, 52, 52, 60, 60, 1));
        Assert.Equal(0, Rect(u, 55, 52, 60, 60, 1));
        Assert.Equal(1, Rect(u, 40, 40, 60, 60, 2));
        Assert.Equal(0, Rect(u, 48, 40, 60, 60, 2));
        Assert.Equal(1, Rect(u, 49, 49, 51, 51, 3));
        Assert.Equal(0, Rect(u, 40, 49, 51, 51, 3));
    }

    private static short Rect(Cu_industry* u, short x1, short y1, short x2, short y2, short check_type)
    {
        Module.u_industry_reset_search(u);
        return Module.u_industry_search_rect(u, x1, y1, x2, y2, check_type);
    }
}
