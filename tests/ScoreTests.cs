/*
 * Checks score and input helpers through the module's globals: weapon level with its charge and
 * span, the combo, cain and height rates at their thresholds, and the fire key read from posted
 * window messages. Each test sets the globals it depends on before calling, since their values
 * persist between calls.
 */
using Xunit;

public unsafe class ScoreTests
{
    [Fact]
    public void Weapon_level_sums_and_caps_at_15()
    {
        Module.gun_level = 0;
        Module.now_shiftlevel = 0;
        Module.wepon_create();
        Assert.Equal(0, Module.get_weponlevel());
        Assert.Equal(2048, Module.gun_charge);
        Assert.Equal(8, Module.gun_span);
        Module.gun_level = 10;
        Module.now_shiftlevel = 9;
        Module.wepon_create();
        // 10 plus 9 is 19, capped at 15; at that level the charge is 4103 and the span 4, against
        // 2048 and 8 at level 0.
        Assert.Equal(15, Module.get_weponlevel());
        Assert.Equal(4103, Module.gun_charge);
        Assert.Equal(4, Module.gun_span);
        Module.set_sp_wait(3);
        Assert.Equal(3, Module.sp_guntype);
    }

    [Fact]
    public void Rates_step_at_their_thresholds()
    {
        // Each table pairs values just below and at a threshold with their rates: combo steps at
        // 2, 4 and 8, cain at 25, 50 and 100.
        short[] combos = { 1, 2, 3, 4, 7, 8 };
        float[] comboRates = { 1f, 2f, 2f, 3f, 3f, 4f };
        for (int i = 0; i < combos.Length; i++)
        {
            Module.combo = combos[i];
            Assert.Equal(comboRates[i], Module.get_comborate());
        }
        short[] cains = { 24, 25, 49, 50, 99, 100 };
        float[] cainRates = { 1f, 2f, 2f, 3f, 3f, 4f };
        for (int i = 0; i < cains.Length; i++)
        {
            Module.cain = cains[i];
            Assert.Equal(cainRates[i], Module.get_cainrate());
        }
        // Height steps at 120, 250 and 360.
        Assert.Equal(100, Module.get_heightrate(119));
        Assert.Equal(200, Module.get_heightrate(120));
        Assert.Equal(300, Module.get_heightrate(250));
        Assert.Equal(400, Module.get_heightrate(360));
    }

    [Fact]
    public void Fire_key_is_true_once_a_press_and_again_only_after_both_keys_are_up()
    {
        tagMSG msg = default(tagMSG);
        // 256 and 257 are the Win32 key-down and key-up messages; each post is fetched with
        // GetMessageA before the key is checked.
        Module.PostMessageA(null, 256u, 90u, 0);
        Module.GetMessageA(&msg, null, 0u, 0u);
        Assert.True(Module.l_key_check());
        Assert.False(Module.l_key_check());
        Module.PostMessageA(null, 256u, 1u, 0);
        // Releasing key 90 while key 1 is held gives false, and releasing key 1 as well still
        // gives false until a fresh press of 90.
        Module.PostMessageA(null, 257u, 90u, 0);
        Module.GetMessageA(&msg, null, 0u, 0u);
        Module.GetMessageA(&msg, null, 0u, 0u);
        Assert.False(Module.l_key_check());
        Module.PostMessageA(null, 257u, 1u, 0);
        Module.GetMessageA(&msg, null, 0u, 0u);
        Assert.False(Module.l_key_check());
        Module.PostMessageA(null, 256u, 90u, 0);
        Module.GetMessageA(&msg, null, 0u, 0u);
        Assert.True(Module.l_key_check());
        Module.PostMessageA(null, 257u, 90u, 0);
        Module.GetMessageA(&msg, null, 0u, 0u);
        Assert.False(Module.l_key_check());
    }
}
