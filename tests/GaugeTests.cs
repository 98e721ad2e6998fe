/*
 * Drives the counters of a block built by c_industry_create_count: each test zeroes a block, runs
 * c_industry_init, moves counters with update or add_count, then checks stored values and queued
 * messages. Messages are popped one at a time through c_industry_get_message, so AssertMessage and
 * HasMessage both consume what they inspect and their order matters.
 */
using Xunit;

public unsafe class GaugeTests
{
    /// <summary>
    /// Each counter takes 56 bytes with its current int value first, so counter 3 is read at byte
    /// 168.
    /// </summary>
    private static int Value(Cc_industry* c, short nomber)
    {
        return *(int*)((nint)c + nomber * 56);
    }

    private static void AssertMessage(Cc_industry* c, sbyte type, short nomber, sbyte call)
    {
        sbyte m_type;
        short m_number;
        sbyte m_call;
        Assert.True(Module.c_industry_get_message(c, &m_type, &m_number, &m_call));
        Assert.Equal(type, m_type);
        Assert.Equal(nomber, m_number);
        Assert.Equal(call, m_call);
    }

    /// <summary>
    /// Pops and discards one message, so a loop over it drains the queue.
    /// </summary>
    private static bool HasMessage(Cc_industry* c)
    {
        sbyte m_type;
        short m_number;
        sbyte m_call;
        return Module.c_industry_get_message(c, &m_type, &m_number, &m_call);
    }

    [Fact]
    public void A_gauge_moves_by_its_style_clamps_and_posts_its_enabled_messages_in_order()
    {
        Cc_industry* c = Module.new_zeroed<Cc_industry>();
        Module.c_industry_init(c);
        Module.c_industry_create_count(c, 3, 95, 0, 100, 2, 2, 1, 99);
        Module.c_industry_set_message(c, 3, 0, 7);
        Module.c_industry_set_message(c, 3, 2, 8);
        // An update with first argument 2 leaves the value at 95, while three updates with 0 reach
        // 100 and stop there.
        Module.c_industry_update(c, 2, 6);
        Assert.Equal(95, Value(c, 3));
        Module.c_industry_update(c, 0, 6);
        Module.c_industry_update(c, 0, 6);
        Module.c_industry_update(c, 0, 6);
        Assert.Equal(100, Value(c, 3));
        // Messages come out in the order they were posted: type 2 first, then type 0.
        AssertMessage(c, 2, 3, 8);
        AssertMessage(c, 0, 3, 7);
        Assert.False(HasMessage(c));
        // Falling 150 from 0..100 clamps at 0 and, as the next assert shows, posts no message.
        Module.c_industry_add_count(c, 3, -150);
        Assert.Equal(0, Value(c, 3));
        Assert.False(HasMessage(c));
        Module.c_industry_add_count(c, 3, 50);
        Assert.Equal(0.5f, Module.c_industry_get_rate(c, 3));
        Assert.Equal(0.99f, Module.c_industry_get_upper_rate(c, 3));
        Assert.Equal(0.5f, Module.c_industry_get_lower_rate(c, 3));
    }

    [Fact]
    public void Styles_5_and_6_stop_on_the_target_and_wrap_with_message_4()
    {
        Cc_industry* c = Module.new_zeroed<Cc_industry>();
        Module.c_industry_init(c);
        Module.c_industry_create_count(c, 1, 10, 0, 100, 7, 5, 0, 20);
        Module.c_industry_create_count(c, 2, 96, 0, 100, 5, 6, 0, 50);
        Module.c_industry_set_message(c, 2, 4, 9);
        Module.c_industry_update(c, 0, 0);
        Module.c_industry_update(c, 0, 0);
        Assert.Equal(20, Value(c, 1));
        // Counter 1 stops on its target 20, while counter 2 wraps; the values fit a span of the
        // 101 values 0..100, where 96 plus 5 twice is 106, read as 5, and 5 minus 10 is -5, read
        // as 96.
        Assert.Equal(5, Value(c, 2));
        AssertMessage(c, 4, 2, 9);
        // Wrapping downward posts message 4 as well.
        Module.c_industry_add_count(c, 2, -10);
        Assert.Equal(96, Value(c, 2));
        AssertMessage(c, 4, 2, 9);
        Assert.False(HasMessage(c));
    }

    [Fact]
    public void The_message_ring_wraps_and_keeps_the_last_256()
    {
        Cc_industry* c = Module.new_zeroed<Cc_industry>();
        Module.c_industry_init(c);
        Module.c_industry_create_count(c, 0, 0, 0, 10, 0, 6, 0, 0);
        Module.c_industry_set_message(c, 0, 4, 1);
        for (int i = 0; i < 300; i++)
        {
            Module.c_industry_add_count(c, 0, 11);
        }
        int read = 0;
        while (HasMessage(c))
        {
            read++;
        }
        // 300 wraps post 300 messages, but only 256 can be read back.
        Assert.Equal(256, read);
    }
}
