using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module
{
    public static short gun_level;

    public static short now_shiftlevel;

    public static short combo;

    public static short cain;

    public static short sp_guntype;

    public static int gun_charge;

    public static int gun_span;

    public static bool l_key;

    public unsafe static Ce_industry* e_industry;

    public unsafe static Cc_industry* c_industry;

    public unsafe static Cu_industry* u_industry;

    public unsafe static Cs_industry* s_industry;

    public unsafe static Clib_buffer* lib_buffer;

    public unsafe static Cf_industry* f_industry;

    public unsafe static Ce_math* e_math;

    public unsafe static HDC__* hdc;

    public unsafe static HDC__* bg_hdc;

    public unsafe delegate int WNDPROC(HWND__* p0, uint p1, uint p2, int p3);

    public static WNDPROC wndproc;

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern uint SetTimer(HWND__* p0, uint p1, uint p2, void* p3);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int DeleteObject(void* p0);

    /// <summary>
    /// A link flag (28..31) makes the value come from the linked 32-bit pointer (12, 16, 24, 20)
    /// instead of the gauge's own field (4, 8, 40, 32).
    /// </summary>
    public unsafe static int c_industry_get_max(Cc_industry* self, short nomber)
    {
        if (*(byte*)((nint)self + nomber * 56 + 28) != 0)
        {
            return *(int*)(*(uint*)((nint)self + nomber * 56 + 12));
        }
        return *(int*)((nint)self + nomber * 56 + 4);
    }

    public unsafe static int c_industry_get_min(Cc_industry* self, short nomber)
    {
        if (*(byte*)((nint)self + nomber * 56 + 29) != 0)
        {
            return *(int*)(*(uint*)((nint)self + nomber * 56 + 16));
        }
        return *(int*)((nint)self + nomber * 56 + 8);
    }

    public unsafe static int c_industry_get_target(Cc_industry* self, short nomber)
    {
        if (*(byte*)((nint)self + nomber * 56 + 30) != 0)
        {
            return *(int*)(*(uint*)((nint)self + nomber * 56 + 24));
        }
        return *(int*)((nint)self + nomber * 56 + 40);
    }

    public unsafe static int c_industry_get_move(Cc_industry* self, short nomber)
    {
        if (*(byte*)((nint)self + nomber * 56 + 31) != 0)
        {
            return *(int*)(*(uint*)((nint)self + nomber * 56 + 20));
        }
        return *(int*)((nint)self + nomber * 56 + 32);
    }

    /// <summary>
    /// Draws one live unit of the level at 295270 in the pass at 286. Remaining frames c (315544)
    /// and duration mc (315546) give the factors c/mc at 315536 for scale and t/mc at 315540 for
    /// select_color, with t = mc - c frames elapsed. Angles index the tables at (angle + 128) &amp;
    /// 511, 0 right and 128 down as e_math_get_angle measures. The drawn box, widened by the pen
    /// size, is marked dirty.
    /// </summary>
    public unsafe static void e_industry_draw_unit(Ce_industry* self, HDC__** hdc, Cunit* z_unit)
    {
        short c = *(short*)((nint)self + 315544);
        short mc = *(short*)((nint)self + 315546);
        int t = mc - c;
        *(float*)((nint)self + 315536) = ((mc != 0) ? ((float)c / (float)mc) : 0f);
        *(float*)((nint)self + 315540) = ((mc != 0) ? ((float)t / (float)mc) : 0f);
        e_industry_select_color(self, hdc, *(short*)((nint)z_unit + 74), c, mc, *(short*)((nint)self + 286));
        int x1 = 32767;
        int y1 = 32767;
        int x2 = -32768;
        int y2 = -32768;
        // Kinds 0..2: a centred shape moved by mx/my and by the polar offset (a + ma*t, r1→r2).
        if (*(short*)z_unit <= 2)
        {
            int angle = (*(short*)((nint)z_unit + 52) + *(short*)((nint)z_unit + 54) * t + 128) & 511;
            short radius = e_industry_scale(self, *(short*)((nint)z_unit + 44), *(short*)((nint)z_unit + 46));
            int x = (int)(*(short*)((nint)z_unit + 12) + *(short*)((nint)z_unit + 60) * t + *(float*)((nint)self + 9216 + angle * 4) * radius);
            int y = (int)(*(short*)((nint)z_unit + 20) + *(short*)((nint)z_unit + 62) * t + *(float*)((nint)self + 7164 + angle * 4) * radius);
            int w = e_industry_scale(self, *(short*)((nint)z_unit + 28), *(short*)((nint)z_unit + 30));
            int h = ((*(short*)z_unit == 2) ? e_industry_scale(self, *(short*)((nint)z_unit + 32), *(short*)((nint)z_unit + 34)) : w);
            // Each pass of a level with a pattern count draws the shape smaller.
            short passes = *(short*)((nint)self + 272 + *(short*)((nint)self + 295270) * 2);
            if (passes > 0)
            {
                w = w * (passes - *(short*)((nint)self + 286) + 1) / passes;
                h = h * (passes - *(short*)((nint)self + 286) + 1) / passes;
            }
            x1 = x - w;
            y1 = y - h;
            x2 = x + w;
            y2 = y + h;
            if (*(short*)z_unit == 1)
            {
                Rectangle(*hdc, x1, y1, x2, y2);
            }
            else
            {
                Ellipse(*hdc, x1, y1, x2, y2);
            }
        }
        else
        {
            // Kinds 3..5: four corners moved by mx/my; kind 4 adds each corner's own move, and
            // kind 5 its polar offset (ai + mai*t, ri + ari*t).
            tagPOINT* points = stackalloc tagPOINT[4];
            for (int i = 0; i < 4; i++)
            {
                int x = *(short*)((nint)z_unit + 12 + i * 2) + *(short*)((nint)z_unit + 60) * t;
                int y = *(short*)((nint)z_unit + 20 + i * 2) + *(short*)((nint)z_unit + 62) * t;
                if (*(short*)z_unit == 4)
                {
                    x += *(short*)((nint)z_unit + 52 + i * 2) * t;
                    y += *(short*)((nint)z_unit + 44 + i * 2) * t;
                }
                if (*(short*)z_unit == 5)
                {
                    int angle = (*(short*)((nint)z_unit + 52 + i * 2) + *(short*)((nint)z_unit + 36 + i * 2) * t + 128) & 511;
                    int radius = *(short*)((nint)z_unit + 44 + i * 2) + *(short*)((nint)z_unit + 28 + i * 2) * t;
                    x += (int)(*(float*)((nint)self + 9216 + angle * 4) * radius);
                    y += (int)(*(float*)((nint)self + 7164 + angle * 4) * radius);
                }
                *(int*)((nint)points + i * 8) = x;
                *(int*)((nint)points + i * 8 + 4) = y;
                if (x < x1)
                {
                    x1 = x;
                }
                if (x > x2)
                {
                    x2 = x;
                }
                if (y < y1)
                {
                    y1 = y;
                }
                if (y > y2)
                {
                    y2 = y;
                }
            }
            Polygon(*hdc, points, 4);
        }
        short pen = (short)((mc != 0) ? e_industry_get_pen_size(self, z_unit) : 0);
        e_industry_mark_rect(self, (short)(x1 - pen), (short)(y1 - pen), (short)(x2 + pen), (short)(y2 + pen));
    }

    /// <summary>
    /// 1 when rect (left, top, right, bottom) lies inside screen, else 0.
    /// </summary>
    public unsafe static int e_industry_is_inside(Ce_industry* self, tagRECT rect, tagRECT screen)
    {
        if (*(int*)((nint)(&rect)) < *(int*)((nint)(&screen)) || *(int*)((nint)(&rect) + 4) < *(int*)((nint)(&screen) + 4) || *(int*)((nint)(&rect) + 8) > *(int*)((nint)(&screen) + 8) || *(int*)((nint)(&rect) + 12) > *(int*)((nint)(&screen) + 12))
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Adds the work unit at 292176 to the level, refused at 500 like the add_* functions. The wait
    /// (+4) and count (+8) of the work unit become the start and end frames.
    /// </summary>
    public unsafe static void e_industry_add_work_unit(Ce_industry* self, int level)
    {
        if (*(int*)((nint)self + 292140 + level * 4) >= 500)
        {
        }
        else
        {
            short unit = e_industry_find_free_unit(self, (short)level);
            for (int i = 0; i < 76; i += 4)
            {
                *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + i) = *(int*)((nint)self + 292176 + i);
            }
            *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 4) = *(int*)((nint)self + 315492 + level * 4) + *(int*)((nint)self + 292180);
            *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 8) = *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 4) + *(int*)((nint)self + 292184);
            *(int*)((nint)self + 292140 + level * 4) = *(int*)((nint)self + 292140 + level * 4) + 1;
        }
    }

    /// <summary>
    /// Position nomber of the 256 before the records at 1584: x, y and angle.
    /// </summary>
    public unsafe static void f_industry_set_position(Cf_industry* self, short nomber, short x, short y, short a)
    {
        *(short*)((nint)self + nomber * 6) = x;
        *(short*)((nint)self + nomber * 6 + 2) = y;
        *(short*)((nint)self + nomber * 6 + 4) = a;
    }

    /// <summary>
    /// These seven steps of lib_buffer_init prepare what lib_buffer_check reads: the 180 counts at
    /// 0, the full (720) and partial (1440) thresholds, the state, item count and item ids of the 77
    /// entries at 2160, the cursor.
    /// </summary>
    public unsafe static void lib_buffer_clear_counts(Clib_buffer* self)
    {
        for (int i = 0; i < 180; i++)
        {
            *(int*)((nint)self + i * 4) = 0;
        }
    }

    public unsafe static void lib_buffer_init_full_thresholds(Clib_buffer* self)
    {
        for (int i = 0; i < 180; i++)
        {
            *(int*)((nint)self + 720 + i * 4) = 10;
        }
    }

    public unsafe static void lib_buffer_init_partial_thresholds(Clib_buffer* self)
    {
        for (int i = 0; i < 180; i++)
        {
            *(int*)((nint)self + 1440 + i * 4) = 1;
        }
    }

    public unsafe static void lib_buffer_clear_states(Clib_buffer* self)
    {
        for (int i = 0; i < 77; i++)
        {
            *(sbyte*)((nint)self + 2160 + i * 8) = -1;
        }
    }

    public unsafe static void lib_buffer_clear_item_counts(Clib_buffer* self)
    {
        for (int i = 0; i < 77; i++)
        {
            *(sbyte*)((nint)self + 2160 + i * 8 + 1) = 0;
        }
    }

    public unsafe static void lib_buffer_clear_items(Clib_buffer* self)
    {
        for (int i = 0; i < 77; i++)
        {
            for (int j = 3; j < 8; j++)
            {
                *(sbyte*)((nint)self + 2160 + i * 8 + j) = 0;
            }
        }
    }

    public unsafe static void lib_buffer_clear_pointa(Clib_buffer* self)
    {
        *(short*)((nint)self + 2780) = 0;
    }

    /// <summary>
    /// An explosion of bc units from template type, with the template's base x1/y1 moved to (x, y),
    /// on effect level 3.
    /// </summary>
    public unsafe static void create_bomb(short x, short y, short bc, sbyte type)
    {
        *(short*)((nint)e_industry + 292252 + type * 228 + 12) = x;
        *(short*)((nint)e_industry + 292252 + type * 228 + 20) = y;
        e_industry_create_from_template(e_industry, type, bc, 3);
    }

    /// <summary>
    /// Pinned, zeroed memory for an engine object, as a C++ global starts.
    /// </summary>
    public unsafe static T* new_zeroed<T>() where T : unmanaged
    {
        return (T*)GCHandle.Alloc(new byte[sizeof(T)], GCHandleType.Pinned).AddrOfPinnedObject();
    }

    /// <summary>
    /// WinMain's work: the engine objects, zeroed as C++ globals are and constructed, a 640x480
    /// window with its screen buffers and a 16 ms frame timer, then the message loop.
    /// </summary>
    public unsafe static int Main()
    {
        srand(GetTickCount());
        e_industry = new_zeroed<Ce_industry>();
        c_industry = new_zeroed<Cc_industry>();
        u_industry = new_zeroed<Cu_industry>();
        s_industry = new_zeroed<Cs_industry>();
        lib_buffer = new_zeroed<Clib_buffer>();
        f_industry = new_zeroed<Cf_industry>();
        e_math = new_zeroed<Ce_math>();
        c_industry_init(c_industry);
        u_industry_init(u_industry);
        s_industry_init(s_industry);
        lib_buffer_init(lib_buffer);
        e_math_init(e_math);
        e_math_init((Ce_math*)((nint)e_industry + 7164));
        f_industry_link_e_industry(f_industry, e_industry);
        wndproc = WndProc;
        sbyte* name = (sbyte*)Marshal.StringToHGlobalAnsi("Program");
        tagWNDCLASSA wc = default(tagWNDCLASSA);
        *(nint*)((nint)(&wc) + 8) = Marshal.GetFunctionPointerForDelegate(wndproc);
        *(nint*)((nint)(&wc) + 64) = (nint)name;
        RegisterClassA(&wc);
        HWND__* hWnd = CreateWindowExA(0u, name, name, 13565952u, 0, 0, 640, 480, null, null, null, null);
        ShowWindow(hWnd, 1);
        hdc = GetDC(hWnd);
        HDC__* window = hdc;
        e_industry_init_screen(e_industry, &window, 0, 0, 640, 480);
        e_industry_init_dirty(e_industry);
        bg_hdc = CreateCompatibleDC(hdc);
        SelectObject(bg_hdc, CreateCompatibleBitmap(hdc, 640, 480));
        SetTimer(hWnd, 1u, 16u, null);
        tagMSG msg = default(tagMSG);
        while (GetMessageA(&msg, null, 0u, 0u) != 0)
        {
            DispatchMessageA(&msg);
        }
        return 0;
    }

    /// <summary>
    /// WM_TIMER runs a frame: the engine steps, the units are drawn into the back buffer (the DC at
    /// +4), flip shows the dirty tiles, and the background erases them from the back buffer.
    /// </summary>
    public unsafe static int WndProc(HWND__* hWnd, uint message, uint wParam, int lParam)
    {
        if (message == 275u)
        {
            c_industry_update(c_industry, 0, 6);
            u_industry_update(u_industry);
            s_industry_update(s_industry);
            e_industry_step(e_industry);
            HDC__* back = (HDC__*)(*(int*)((nint)e_industry + 4));
            HDC__* window = hdc;
            HDC__* background = bg_hdc;
            e_industry_draw(e_industry, &back, 0, 6);
            e_industry_flip(e_industry, &window, 0, 0, &back, 0, 0);
            e_industry_copy_dirty(e_industry, &back, &background);
            e_industry_flip_dirty(e_industry);
            return 0;
        }
        if (message == 256u && wParam == 27)
        {
            PostMessageA(hWnd, 16u, 0u, 0);
            return 0;
        }
        if (message == 2u)
        {
            KillTimer(hWnd, 1u);
            PostQuitMessage(0);
            return 0;
        }
        return DefWindowProcA(hWnd, message, wParam, lParam);
    }
}
