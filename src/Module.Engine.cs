/*
 * Implements several fixed-layout engine records, each reached only through byte offsets from a
 * self pointer, plus a few game-rule helpers that work on shared globals. A counter table steps,
 * clamps or wraps its values and posts edge-triggered messages into a 256-entry ring, which
 * c_industry_get_message drains. A drawing engine keeps time-windowed shape units on seven levels
 * against per-level frame counters. It also holds pen and brush tables built as colour gradients,
 * two memory DCs, and a grid of 30x20-pixel dirty cells in two buffers; flip and copy_dirty read
 * the buffers and flip_dirty swaps them. e_math_init fills sine, cosine, direction and easing
 * tables, and get_angle, interpolate and flip read them. A sound queue with priority timing, a
 * 128-slot object table driven by a per-type and per-status table, and an item checklist scorer
 * complete the file. The screen rect must be set before init_dirty and mark_rect, and a status
 * entry must be set before any object that uses it is created.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module
{
    /// <summary>
    /// rand() returns a nonnegative value. So rand() % 128 in the unit adders yields 0..127, and
    /// rand() % (range + 1) in template expansion yields 0..range when range is nonnegative.
    /// </summary>
    [DllImport("MSVCRT.dll", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int rand();

    /// <summary>
    /// Colours passed here and to CreatePen are packed with red in bits 0..7, green in bits 8..15
    /// and blue in bits 16..23. The gradient builders below unpack c1 and c2 with byte casts and
    /// shifts, and repack each step in the same order.
    /// </summary>
    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern HBRUSH__* CreateSolidBrush(uint p0);

    [DllImport("MSVCRT.dll", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern double sin(double p0);

    [DllImport("MSVCRT.dll", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern double cos(double p0);

    [DllImport("MSVCRT.dll", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern double tan(double p0);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern HPEN__* CreatePen(int p0, int p1, uint p2);

    [DllImport("MSVCRT.dll", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern double fabs(double p0);

    [DllImport("MSVCRT.dll", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int abs(int p0);

    [DllImport("MSIMG32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int AlphaBlend(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, int p8, int p9, _BLENDFUNCTION p10);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int Rectangle(HDC__* p0, int p1, int p2, int p3, int p4);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int LineTo(HDC__* p0, int p1, int p2);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int MoveToEx(HDC__* p0, int p1, int p2, tagPOINT* p3);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int Pie(HDC__* p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int Arc(HDC__* p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int Polygon(HDC__* p0, tagPOINT* p1, int p2);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int Polyline(HDC__* p0, tagPOINT* p1, int p2);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int Ellipse(HDC__* p0, int p1, int p2, int p3, int p4);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);

    /// <summary>
    /// Selecting a bitmap into a memory DC makes that DC draw into it. create_buffer depends on
    /// this for both off-screen surfaces, and select_color uses the same call to swap the current
    /// pen or brush.
    /// </summary>
    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* SelectObject(HDC__* p0, void* p1);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern HBITMAP__* CreateCompatibleBitmap(HDC__* p0, int p1, int p2);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern HDC__* CreateCompatibleDC(HDC__* p0);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* GetStockObject(int p0);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern HFONT__* CreateFontA(int p0, int p1, int p2, int p3, int p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12, sbyte* p13);

    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int lstrlenA(sbyte* p0);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int TextOutA(HDC__* p0, int p1, int p2, sbyte* p3, int p4);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern uint SetTextColor(HDC__* p0, uint p1);

    [DllImport("GDI32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int SetBkMode(HDC__* p0, int p1);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int MessageBoxA(HWND__* p0, sbyte* p1, sbyte* p2, uint p3);

    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int CloseHandle(void* p0);

    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    /// <summary>
    /// The high bit of the returned short is set while the key is down, and the low bit holds its
    /// toggle state; l_key_check shifts right by one to drop the toggle bit.
    /// </summary>
    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern short GetKeyState(int p0);

    /// <summary>
    /// Milliseconds since the system started. s_industry_play keeps the end of the current sound in
    /// the same unit and compares against it after casting to int.
    /// </summary>
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetTickCount();

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int ChangeDisplaySettingsA(_devicemodeA* p0, uint p1);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int ShowWindow(HWND__* p0, int p1);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int MoveWindow(HWND__* p0, int p1, int p2, int p3, int p4, int p5);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int SetWindowLongA(HWND__* p0, int p1, int p2);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int KillTimer(HWND__* p0, uint p1);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int SetCursorPos(int p0, int p1);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int ClientToScreen(HWND__* p0, tagPOINT* p1);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int ScreenToClient(HWND__* p0, tagPOINT* p1);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int GetCursorPos(tagPOINT* p0);

    [DllImport("MSVCRT.dll", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern double sqrt(double p0);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int DefWindowProcA(HWND__* p0, uint p1, uint p2, int p3);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int PostMessageA(HWND__* p0, uint p1, uint p2, int p3);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* LoadImageA(HINSTANCE__* p0, sbyte* p1, uint p2, int p3, int p4, uint p5);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern HDC__* GetDC(HWND__* p0);

    /// <summary>
    /// Seeds the generator that rand draws from, so the random phases at +40 and the template
    /// spreads repeat when the same seed is used.
    /// </summary>
    [DllImport("MSVCRT.dll", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void srand(uint p0);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void PostQuitMessage(int p0);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int DispatchMessageA(tagMSG* p0);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int GetMessageA(tagMSG* p0, HWND__* p1, uint p2, uint p3);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern HWND__* CreateWindowExA(uint p0, sbyte* p1, sbyte* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

    [DllImport("USER32.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern ushort RegisterClassA(tagWNDCLASSA* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void aqe();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void aqf();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void aqg();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void aqh();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void aqi();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void aqj();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void aqk();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void aql();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void aqm();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void aqn();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void aqo();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void aqp();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void aqq();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void aqr();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void aqs();

    [DllImport("WINMM.dll", CallingConvention = CallingConvention.Winapi)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern int PlaySoundA(sbyte* p0, HINSTANCE__* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint _WinMainCRTStartup();

    /// <summary>
    /// Marks the used-index range as empty, with highest 0 and lowest 100, so the first
    /// create_count pulls both bounds onto its own index. The table holds 100 records of 56 bytes
    /// and ends where the message ring starts at 5600. The byte at 7140 stays 0 until a record is
    /// created, which keeps update idle.
    /// </summary>
    [SpecialName]
    public unsafe static Cc_industry* c_industry_init(Cc_industry* self)
    {
        *(short*)((nint)self + 7136) = 0;
        *(short*)((nint)self + 7138) = 100;
        *(sbyte*)((nint)self + 7140) = 0;
        return self;
    }

    public unsafe static void c_industry_destroy(Cc_industry* self)
    {
    }

    /// <summary>
    /// Fills record nomber at nomber*56: value +0, max +4, min +8, move +32, style +36, target +40,
    /// active +44 and level +55. nomber must be 0..99 for the record to stay below the ring at
    /// 5600. Links and message settings are left as they were.
    /// </summary>
    public unsafe static void c_industry_create_count(Cc_industry* self, short nomber, int count, int min_count, int max_count, int move_count, sbyte move_style, sbyte in_level, int tirget)
    {
        *(sbyte*)((nint)self + 7140) = 1;
        // The bounds only widen. Creating 5 and then 12 leaves lowest 5 and highest 12, so update
        // walks 5..12 and skips the inactive records in between by their active byte.
        if (*(short*)((nint)self + 7136) < nomber)
        {
            *(short*)((nint)self + 7136) = nomber;
        }
        if (*(short*)((nint)self + 7138) > nomber)
        {
            *(short*)((nint)self + 7138) = nomber;
        }
        *(int*)((nint)self + nomber * 56) = count;
        *(sbyte*)((nint)self + nomber * 56 + 44) = 1;
        *(sbyte*)((nint)self + nomber * 56 + 55) = in_level;
        *(int*)((nint)self + nomber * 56 + 4) = max_count;
        *(int*)((nint)self + nomber * 56 + 8) = min_count;
        *(sbyte*)((nint)self + nomber * 56 + 36) = move_style;
        *(int*)((nint)self + nomber * 56 + 40) = tirget;
        *(int*)((nint)self + nomber * 56 + 32) = move_count;
    }

    public unsafe static void c_industry_update(Cc_industry* self, short start_level, short end_level)
    {
        // The byte at 7140 turns to 1 on the first create_count; until then this call returns at
        // once.
        if (*(byte*)((nint)self + 7140) == 0)
        {
        }
        else
        {
            for (short i = *(short*)((nint)self + 7138); i <= *(short*)((nint)self + 7136); i++)
            {
                // Skips records whose active byte is 0, and records whose level byte at +55 lies
                // outside start_level..end_level, both ends included.
                if (*(byte*)((nint)self + i * 56 + 44) == 0 || *(sbyte*)((nint)self + i * 56 + 55) < start_level || *(sbyte*)((nint)self + i * 56 + 55) > end_level)
                {
                    continue;
                }
                // The states are read before the value changes. This lets the checks at the end
                // tell a state that was just entered from one that already held, so each message
                // is posted once per entry rather than once per frame.
                sbyte limit_state = c_industry_get_limit_state(self, i);
                sbyte target_state = c_industry_get_target_state(self, i);
                // Move styles 1..6. Styles 1–4 and 6 add the move every frame. Style 5 moves by the move
                // toward the target and stops exactly on it, without overshoot.
                switch (*(sbyte*)((nint)self + i * 56 + 36) - 1)
                {
                case 0:
                case 1:
                case 2:
                case 3:
                case 5:
                    *(int*)((nint)self + i * 56) = *(int*)((nint)self + i * 56) + c_industry_get_move(self, i);
                    break;
                case 4:
                    // Example: move 5, target 12 and value 10 give 15, which is clamped to 12. The
                    // following test then sees equality and does nothing, so a frame moves in one
                    // direction only.
                    if (*(int*)((nint)self + i * 56) < c_industry_get_target(self, i))
                    {
                        *(int*)((nint)self + i * 56) = *(int*)((nint)self + i * 56) + c_industry_get_move(self, i);
                        if (*(int*)((nint)self + i * 56) > c_industry_get_target(self, i))
                        {
                            *(int*)((nint)self + i * 56) = c_industry_get_target(self, i);
                        }
                    }
                    if (*(int*)((nint)self + i * 56) > c_industry_get_target(self, i))
                    {
                        *(int*)((nint)self + i * 56) = *(int*)((nint)self + i * 56) - c_industry_get_move(self, i);
                        if (*(int*)((nint)self + i * 56) < c_industry_get_target(self, i))
                        {
                            *(int*)((nint)self + i * 56) = c_industry_get_target(self, i);
                        }
                    }
                    break;
                }
                // Styles 2 and 3 clamp at the max from above, and styles 2 and 4 clamp at the min from
                // below. Style 2 therefore clamps both ways.
                if (*(sbyte*)((nint)self + i * 56 + 36) == 2 || *(sbyte*)((nint)self + i * 56 + 36) == 3)
                {
                    if (*(int*)((nint)self + i * 56) > c_industry_get_max(self, i))
                    {
                        *(int*)((nint)self + i * 56) = c_industry_get_max(self, i);
                    }
                }
                if (*(sbyte*)((nint)self + i * 56 + 36) == 2 || *(sbyte*)((nint)self + i * 56 + 36) == 4)
                {
                    if (*(int*)((nint)self + i * 56) < c_industry_get_min(self, i))
                    {
                        *(int*)((nint)self + i * 56) = c_industry_get_min(self, i);
                    }
                }
                // Style 6 wraps instead of clamping. For example, max 100, min 0 and a value of
                // 103 give 103-100+0-1 = 2. Message 4 is posted on each wrap.
                if (*(sbyte*)((nint)self + i * 56 + 36) == 6)
                {
                    if (*(int*)((nint)self + i * 56) > c_industry_get_max(self, i))
                    {
                        *(int*)((nint)self + i * 56) = *(int*)((nint)self + i * 56) - c_industry_get_max(self, i) + c_industry_get_min(self, i) - 1;
                        c_industry_post_message(self, i, 4);
                    }
                    // The lower wrap mirrors the upper one: min 0, max 100 and a value of -3 give
                    // -3-0+100+1 = 98. Each test runs once per frame.
                    if (*(int*)((nint)self + i * 56) < c_industry_get_min(self, i))
                    {
                        *(int*)((nint)self + i * 56) = *(int*)((nint)self + i * 56) - c_industry_get_min(self, i) + c_industry_get_max(self, i) + 1;
                        c_industry_post_message(self, i, 4);
                    }
                }
                // Edge messages: 0 on first reaching the max or above, 1 on first reaching the min or
                // below, and 2 when the value first equals the target.
                if (c_industry_get_limit_state(self, i) == 1 && limit_state != 1)
                {
                    // A post only queues an entry when the record has that message type enabled
                    // through set_message; a disabled type is dropped and leaves no trace.
                    c_industry_post_message(self, i, 0);
                }
                if (c_industry_get_limit_state(self, i) == 2 && limit_state != 2)
                {
                    c_industry_post_message(self, i, 1);
                }
                if (c_industry_get_target_state(self, i) == 0 && target_state != 0)
                {
                    c_industry_post_message(self, i, 2);
                }
            }
        }
    }

    /// <summary>
    /// Clears only the active byte. The used-index bounds stay wide, and the value, limits, links
    /// and message settings remain. A later create_count on the same index therefore rewrites the
    /// base fields but keeps the earlier links and enabled messages.
    /// </summary>
    public unsafe static void c_industry_delete_count(Cc_industry* self, short nomber)
    {
        *(sbyte*)((nint)self + nomber * 56 + 44) = 0;
    }

    /// <summary>
    /// Drains the ring of 256 six-byte entries at 5600 in the order they were posted, starting at
    /// the read index at 7144. Each entry holds the number at +0, the type at +2, the call at +3
    /// and a pending byte at +4. When the entry under the read index is not pending, it returns
    /// false without moving, so a loop that calls it until false empties the queue.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool c_industry_get_message(Cc_industry* self, sbyte* m_type, short* m_number, sbyte* m_call)
    {
        int result;
        if (*(byte*)((nint)self + 5600 + *(short*)((nint)self + 7144) * 6 + 4) == 0)
        {
            result = 0;
        }
        else
        {
            *m_type = *(sbyte*)((nint)self + 5600 + *(short*)((nint)self + 7144) * 6 + 2);
            *m_number = *(short*)((nint)self + 5600 + *(short*)((nint)self + 7144) * 6);
            *m_call = *(sbyte*)((nint)self + 5600 + *(short*)((nint)self + 7144) * 6 + 3);
            *(sbyte*)((nint)self + 5600 + *(short*)((nint)self + 7144) * 6 + 4) = 0;
            *(short*)((nint)self + 7144) = (short)(*(short*)((nint)self + 7144) + 1);
            // The index is reset as soon as it reaches 256, so it never addresses 5600 + 256*6 =
            // 7136, where the used-index bounds live.
            if (*(short*)((nint)self + 7144) > 255)
            {
                *(short*)((nint)self + 7144) = 0;
            }
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Queues an entry at the write index at 7142, but only when enable byte +45+t of record n is
    /// set; the call byte it copies comes from +50+t. With t in 0..4 these are the five enable
    /// bytes +45..+49 and the five call bytes +50..+54. The write index wraps at 256 like the read
    /// index.
    /// </summary>
    public unsafe static void c_industry_post_message(Cc_industry* self, short n, sbyte t)
    {
        if (*(byte*)((nint)self + n * 56 + 45 + t) == 0)
        {
        }
        else
        {
            *(sbyte*)((nint)self + 5600 + *(short*)((nint)self + 7142) * 6 + 4) = 1;
            *(sbyte*)((nint)self + 5600 + *(short*)((nint)self + 7142) * 6 + 3) = *(sbyte*)((nint)self + n * 56 + 50 + t);
            *(sbyte*)((nint)self + 5600 + *(short*)((nint)self + 7142) * 6 + 2) = t;
            *(short*)((nint)self + 5600 + *(short*)((nint)self + 7142) * 6) = n;
            *(short*)((nint)self + 7142) = (short)(*(short*)((nint)self + 7142) + 1);
            if (*(short*)((nint)self + 7142) > 255)
            {
                *(short*)((nint)self + 7142) = 0;
            }
        }
    }

    /// <summary>
    /// Enables message type msg_type for a record and stores the call byte that each queued entry
    /// of that type will carry. msg_type must be 0..4 to stay inside the record's enable and call
    /// bytes.
    /// </summary>
    public unsafe static void c_industry_set_message(Cc_industry* self, short nomber, sbyte msg_type, sbyte call)
    {
        *(sbyte*)((nint)self + nomber * 56 + 45 + msg_type) = 1;
        *(sbyte*)((nint)self + nomber * 56 + 50 + msg_type) = call;
    }

    /// <summary>
    /// Stops later posts of one type. Entries of that type already in the ring are still returned
    /// by get_message.
    /// </summary>
    public unsafe static void c_industry_clear_message(Cc_industry* self, short nomber, sbyte msg_type)
    {
        *(sbyte*)((nint)self + nomber * 56 + 45 + msg_type) = 0;
    }

    /// <summary>
    /// The smaller of the current value and the target.
    /// </summary>
    public unsafe static int c_industry_get_lower(Cc_industry* self, short nomber)
    {
        int result;
        if (c_industry_get_target(self, nomber) > *(int*)((nint)self + nomber * 56))
        {
            result = *(int*)((nint)self + nomber * 56);
        }
        else
        {
            result = c_industry_get_target(self, nomber);
        }
        return result;
    }

    /// <summary>
    /// The larger of the current value and the target.
    /// </summary>
    public unsafe static int c_industry_get_upper(Cc_industry* self, short nomber)
    {
        int result;
        if (c_industry_get_target(self, nomber) < *(int*)((nint)self + nomber * 56))
        {
            result = *(int*)((nint)self + nomber * 56);
        }
        else
        {
            result = c_industry_get_target(self, nomber);
        }
        return result;
    }

    /// <summary>
    /// Returns 1 when the value is at or above the max, 2 when it is at or below the min, and 0 in
    /// between. Max is tested first: with max 100 and min 0, a value of 100 gives 1 and 0 gives 2,
    /// and if max is not above min a value equal to both reads as 1.
    /// </summary>
    public unsafe static sbyte c_industry_get_limit_state(Cc_industry* self, short nomber)
    {
        sbyte result;
        if (c_industry_get_max(self, nomber) <= *(int*)((nint)self + nomber * 56))
        {
            result = 1;
        }
        else if (c_industry_get_min(self, nomber) >= *(int*)((nint)self + nomber * 56))
        {
            result = 2;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Returns 1 while the value is below the target, 2 while above and 0 on equality. update and
    /// add_count post message 2 only on the change into 0.
    /// </summary>
    public unsafe static sbyte c_industry_get_target_state(Cc_industry* self, short nomber)
    {
        sbyte result;
        if (c_industry_get_target(self, nomber) > *(int*)((nint)self + nomber * 56))
        {
            result = 1;
        }
        else if (c_industry_get_target(self, nomber) < *(int*)((nint)self + nomber * 56))
        {
            result = 2;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Stores the address in the 32-bit slot at +24 and sets the flag byte at +30. The sibling
    /// calls follow the same scheme: max at +12 with flag +28, min at +16 with flag +29, and move
    /// at +20 with flag +31.
    /// </summary>
    public unsafe static void c_industry_link_target(Cc_industry* self, short nomber, int* pointa)
    {
        *(sbyte*)((nint)self + nomber * 56 + 30) = 1;
        *(int*)((nint)self + nomber * 56 + 24) = (int)pointa;
    }

    public unsafe static void c_industry_link_move(Cc_industry* self, short nomber, int* pointa)
    {
        *(sbyte*)((nint)self + nomber * 56 + 31) = 1;
        *(int*)((nint)self + nomber * 56 + 20) = (int)pointa;
    }

    public unsafe static void c_industry_link_max(Cc_industry* self, short nomber, int* pointa)
    {
        *(sbyte*)((nint)self + nomber * 56 + 28) = 1;
        *(int*)((nint)self + nomber * 56 + 12) = (int)pointa;
    }

    public unsafe static void c_industry_link_min(Cc_industry* self, short nomber, int* pointa)
    {
        *(sbyte*)((nint)self + nomber * 56 + 29) = 1;
        *(int*)((nint)self + nomber * 56 + 16) = (int)pointa;
    }

    /// <summary>
    /// Adds attackcount once, then applies the same clamps, wrap and edge messages as update. It
    /// skips the move step and does not check the active byte, the level or style 5 stepping.
    /// Example: under style 2, max 100 and value 95 plus 10 clamp to 100, and the limit state
    /// moving from 0 to 1 posts message 0.
    /// </summary>
    public unsafe static void c_industry_add_count(Cc_industry* self, short nomber, int attackcount)
    {
        // The states are read before the add, for the same edge detection that update uses.
        sbyte target_state = c_industry_get_target_state(self, nomber);
        sbyte limit_state = c_industry_get_limit_state(self, nomber);
        *(int*)((nint)self + nomber * 56) = *(int*)((nint)self + nomber * 56) + attackcount;
        if (*(sbyte*)((nint)self + nomber * 56 + 36) == 2 || *(sbyte*)((nint)self + nomber * 56 + 36) == 3)
        {
            if (*(int*)((nint)self + nomber * 56) > c_industry_get_max(self, nomber))
            {
                *(int*)((nint)self + nomber * 56) = c_industry_get_max(self, nomber);
            }
        }
        if (*(sbyte*)((nint)self + nomber * 56 + 36) == 2 || *(sbyte*)((nint)self + nomber * 56 + 36) == 4)
        {
            if (*(int*)((nint)self + nomber * 56) < c_industry_get_min(self, nomber))
            {
                *(int*)((nint)self + nomber * 56) = c_industry_get_min(self, nomber);
            }
        }
        // Style 6 wraps here too, so a single add can wrap and post message 4 even when no frame
        // has run.
        if (*(sbyte*)((nint)self + nomber * 56 + 36) == 6)
        {
            if (*(int*)((nint)self + nomber * 56) > c_industry_get_max(self, nomber))
            {
                *(int*)((nint)self + nomber * 56) = *(int*)((nint)self + nomber * 56) - c_industry_get_max(self, nomber) + c_industry_get_min(self, nomber) - 1;
                c_industry_post_message(self, nomber, 4);
            }
            if (*(int*)((nint)self + nomber * 56) < c_industry_get_min(self, nomber))
            {
                *(int*)((nint)self + nomber * 56) = *(int*)((nint)self + nomber * 56) - c_industry_get_min(self, nomber) + c_industry_get_max(self, nomber) + 1;
                c_industry_post_message(self, nomber, 4);
            }
        }
        if (c_industry_get_limit_state(self, nomber) == 1 && limit_state != 1)
        {
            c_industry_post_message(self, nomber, 0);
        }
        if (c_industry_get_limit_state(self, nomber) == 2 && limit_state != 2)
        {
            c_industry_post_message(self, nomber, 1);
        }
        if (c_industry_get_target_state(self, nomber) == 0 && target_state != 0)
        {
            c_industry_post_message(self, nomber, 2);
        }
    }

    /// <summary>
    /// Current value divided by the max. The upper and lower variants use the same divisor.
    /// </summary>
    public unsafe static float c_industry_get_rate(Cc_industry* self, short nomber)
    {
        // The division is done in float, so a max of 0 gives infinity or NaN instead of throwing.
        return (float)(*(int*)((nint)self + nomber * 56)) / (float)c_industry_get_max(self, nomber);
    }

    public unsafe static float c_industry_get_upper_rate(Cc_industry* self, short nomber)
    {
        return (float)c_industry_get_upper(self, nomber) / (float)c_industry_get_max(self, nomber);
    }

    public unsafe static float c_industry_get_lower_rate(Cc_industry* self, short nomber)
    {
        return (float)c_industry_get_lower(self, nomber) / (float)c_industry_get_max(self, nomber);
    }

    public unsafe static void c_industry_link_count(Cc_industry* self, short nomber, int* pointa)
    {
    }

    public static float fabsf(float _X)
    {
        return (float)fabs(_X);
    }

    public static float tanf(float _X)
    {
        return (float)tan((double)_X);
    }

    /// <summary>
    /// This overload takes a float, while the imported abs takes an int. Overload resolution picks
    /// by argument type, so abs on an int expression, as in get_angle and interpolate, still
    /// reaches the C runtime.
    /// </summary>
    public static float abs(float _X)
    {
        return fabsf(_X);
    }

    /// <summary>
    /// Float overload of the imported tan(double). e_math_init passes a float angle and so lands
    /// here, reaching the import through tanf.
    /// </summary>
    public static float tan(float _X)
    {
        return tanf(_X);
    }

    /// <summary>
    /// Fills the Ce_math tables. The sine table at 0 and the cosine table at 2052 hold 513 floats
    /// each, with index i at angle (i-128)/256 * 3.14159. So 512 steps make a full turn, index 128
    /// is angle 0, and sin at 256 is about 1. The four 101-entry direction tables at 4104, 4508,
    /// 4912 and 5316 serve get_angle, and the tables at 5720 and 7772 form an easing curve.
    /// </summary>
    public unsafe static void e_math_init(Ce_math* self)
    {
        for (int i = 0; i < 513; i++)
        {
            *(float*)((nint)self + 2052 + i * 4) = (float)cos((float)(i - 128) / 256.0 * 3.14159);
        }
        for (int i = 0; i < 513; i++)
        {
            *(float*)((nint)self + i * 4) = (float)sin((float)(i - 128) / 256.0 * 3.14159);
        }
        // For index i the argument is (50-i)*0.02, running from 1.0 down to 0, and step =
        // (int)(tan(arg) * 40.7437 + 0.5). At i = 0, tan(1.0) = 1.5574 gives 63.96, so step is 63
        // and the entries are 193, 63, 191 and 321 in the four tables.
        for (int i = 0; i < 51; i++)
        {
            float angle = (float)(50.0 - i) * 0.02f;
            int step = (int)(tan(angle) * 81.4874 / 2.0 + 0.5);
            *(float*)((nint)self + 4104 + i * 4) = 256 - step;
            *(float*)((nint)self + 4508 + i * 4) = step;
            *(float*)((nint)self + 4912 + i * 4) = step + 128;
            *(float*)((nint)self + 5316 + i * 4) = 384 - step;
        }
        // Fills indices 50..100, overwriting index 50 from the loop above. Both loops give step 0
        // there, so three tables keep the same value. The table at 4508 changes from 0 to 512,
        // which is what get_angle returns for a straight move toward larger x.
        for (int i = 0; i < 51; i++)
        {
            float angle = i * 0.02f;
            int step = (int)(tan(angle) * 81.4874 / 2.0 + 0.5);
            *(float*)((nint)self + 4104 + (i + 50) * 4) = step + 256;
            *(float*)((nint)self + 4508 + (i + 50) * 4) = 512 - step;
            *(float*)((nint)self + 4912 + (i + 50) * 4) = 128 - step;
            *(float*)((nint)self + 5316 + (i + 50) * 4) = step + 384;
        }
        // Running total of i*(i+256)/256 in integer maths: i = 1 adds 1, i = 2 adds 2, i = 256
        // adds 512 and i = 512 adds 1536, so the increments grow with i.
        int total = 0;
        for (int i = 0; i <= 512; i++)
        {
            total += i * (i + 256) / 256;
            *(int*)((nint)self + 5720 + i * 4) = total;
        }
        // Divides by the final total, so entry 0 is 0 and entry 512 is exactly 1.
        // e_industry_interpolate reads a float curve at 14936 of Ce_industry, which is 7164 above
        // this table's offset. e_industry_flip's two tables at 7164 and 9216 sit the same distance
        // above the sine and cosine offsets here.
        for (int i = 0; i <= 512; i++)
        {
            *(float*)((nint)self + 7772 + i * 4) = (float)(*(int*)((nint)self + 5720 + i * 4)) / (float)total;
        }
    }

    public unsafe static void e_industry_destroy(Ce_industry* self)
    {
    }

    /// <summary>
    /// Takes the first free brush slot and fills count slots from there, marking each with flag 99.
    /// The count-1 slots after the first must also be free, since they are written without a check.
    /// A count of 1 uses c1 alone because the gradient divides by count-1; a count of 0 writes
    /// nothing but still returns the index.
    /// </summary>
    public unsafe static short e_industry_create_brush(Ce_industry* self, int count, uint c1, uint c2)
    {
        short first = e_industry_find_free_brush(self);
        if (count == 1)
        {
            *(int*)((nint)self + 308 + first * 8) = (int)CreateSolidBrush(c1);
            *(sbyte*)((nint)self + 308 + first * 8 + 4) = 99;
            return first;
        }
        int r1 = (byte)c1;
        int g1 = (byte)(c1 >> 8);
        int b1 = (byte)(c1 >> 16);
        int r2 = (byte)c2;
        int g2 = (byte)(c2 >> 8);
        int b2 = (byte)(c2 >> 16);
        for (int i = 0; i < count; i = i + 1)
        {
            // Integer steps from c1 to c2: red from 0 to 255 over count 4 gives 0, 85, 170 and
            // 255. Each channel stays within 0..255, so the byte casts below keep it intact.
            int red = r1 + (r2 - r1) * i / (count - 1);
            int green = g1 + (g2 - g1) * i / (count - 1);
            int blue = b1 + (b2 - b1) * i / (count - 1);
            *(int*)((nint)self + 308 + (i + first) * 8) = (int)CreateSolidBrush((uint)(byte)red | (uint)(byte)green << 8 | (uint)(byte)blue << 16);
            *(sbyte*)((nint)self + 308 + (i + first) * 8 + 4) = 99;
        }
        return first;
    }

    /// <summary>
    /// Uses the same slot scheme as create_brush, but the flag byte holds the pen width instead of
    /// 99. find_free_pen and clear_tools therefore see any pen stored with width 0 as an empty
    /// slot. Width runs linearly along with colour: count 3 with widths 1 to 5 gives 1, 3 and 5.
    /// </summary>
    public unsafe static short e_industry_create_pen(Ce_industry* self, int count, int size_1, int size_2, uint c1, uint c2)
    {
        int r1 = (byte)c1;
        int g1 = (byte)(c1 >> 8);
        int b1 = (byte)(c1 >> 16);
        int r2 = (byte)c2;
        int g2 = (byte)(c2 >> 8);
        int b2 = (byte)(c2 >> 16);
        short first = e_industry_find_free_pen(self);
        if (count == 1)
        {
            *(int*)((nint)self + 2636 + first * 8) = (int)CreatePen(0, size_1, (uint)(byte)r1 | (uint)(byte)g1 << 8 | (uint)(byte)b1 << 16);
            *(sbyte*)((nint)self + 2636 + first * 8 + 4) = (sbyte)size_1;
        }
        else
        {
            for (int i = 0; i < count; i = i + 1)
            {
                int red = r1 + (r2 - r1) * i / (count - 1);
                int green = g1 + (g2 - g1) * i / (count - 1);
                int blue = b1 + (b2 - b1) * i / (count - 1);
                *(int*)((nint)self + 2636 + (i + first) * 8) = (int)CreatePen(0, size_1 + (size_2 - size_1) * i / (count - 1), (uint)(byte)red | (uint)(byte)green << 8 | (uint)(byte)blue << 16);
                *(sbyte*)((nint)self + 2636 + (i + first) * 8 + 4) = (sbyte)(size_1 + (size_2 - size_1) * i / (count - 1));
            }
        }
        return first;
    }

    /// <summary>
    /// Waits while byte 0 is 1, holds it at 1 while levels 0..6 each advance one frame, then sets
    /// it back to 0. e_industry_draw spins on and sets the same byte.
    /// </summary>
    public unsafe static void e_industry_step(Ce_industry* self)
    {
        while (*(sbyte*)self == 1)
        {
        }
        *(sbyte*)self = 1;
        e_industry_step(self, 0, 6);
        *(sbyte*)self = 0;
    }

    /// <summary>
    /// Returns a value between s1 and s2 for a counter c out of mc, in mode gpt. gpt 0 or equal
    /// ends give s1, and gpt values above 4 give 0. Modes 1..4 divide by mc, so mc must be nonzero
    /// for them.
    /// </summary>
    public unsafe static short e_industry_interpolate(Ce_industry* self, short gpt, short c, short mc, short s1, short s2)
    {
        if (gpt == 0 || s1 == s2)
        {
            return s1;
        }
        switch (gpt - 1)
        {
        case 0:
            // Linear: s2 at c = 0 and s1 at c = mc. With s1 10, s2 50, c 10 and mc 40 the result
            // is 50 - 40*10/40 = 40.
            return (short)(s2 - (s2 - s1) * c / mc);
        case 1:
            // Follows the easing curve from s2 toward s1 with index c*512/mc. c = mc gives index
            // 512, a curve value of 1 and result s1; c = 0 gives s2.
            return (short)(int)(s2 - (s2 - s1) * *(float*)((nint)self + 14936 + c * 512 / mc * 4));
        case 2:
            // The mirror form, built from the s1 side with index (mc-c)*512/mc. c = mc gives index
            // 0 and result s1; c = 0 gives index 512 and result s2.
            return (short)(int)(s1 + (s2 - s1) * *(float*)((nint)self + 14936 + (mc - c) * 512 / mc * 4));
        case 3:
            // The index is 512 at both ends and 0 halfway, so the result is s1 at c = 0 and c =
            // mc, and s2 at c = mc/2. With mc 40 and c 10 the index is |256 - 512| = 256.
            return (short)(int)(s2 - (s2 - s1) * *(float*)((nint)self + 14936 + abs(c * 1024 / mc - 512) * 4));
        default:
            return 0;
        }
    }

    /// <summary>
    /// Writes a unit into the slot that find_free_unit picks and returns that slot, without the
    /// 500-unit count check the add functions make. Units are 76 bytes, 500 per level, with 38000
    /// bytes per level from 16988. The unit's window runs from frame+wait to frame+wait+count on
    /// the level's frame counter at 315492: frame 100, wait 5 and count 30 give start 105 and end
    /// 135.
    /// </summary>
    public unsafe static short e_industry_set_unit(Ce_industry* self, short b_paturn, short x, short y, short mx, short my, short a, short ma, short r1, short r2, short s1, short s2, short c_paturn, short count, short wait, short level)
    {
        short unit = e_industry_find_free_unit(self, level);
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76) = b_paturn;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 12) = x;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 20) = y;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 60) = mx;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 62) = my;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 52) = a;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 54) = ma;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 44) = r1;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 46) = r2;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 28) = s1;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 30) = s2;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 74) = c_paturn;
        *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 4) = *(int*)((nint)self + 315492 + level * 4) + wait;
        *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 8) = *(int*)((nint)self + 315492 + level * 4) + wait + count;
        return unit;
    }

    /// <summary>
    /// Blends from p2 toward p1 by the float at 315536. A factor of 0 gives p2, 1 gives p1, and
    /// 0.25 with p1 0 and p2 100 gives 75.
    /// </summary>
    public unsafe static short e_industry_scale(Ce_industry* self, short p1, short p2)
    {
        return (short)(int)(p2 - (p2 - p1) * *(float*)((nint)self + 315536));
    }

    /// <summary>
    /// For each level from first_level to finish_level, records the level at 295270, where
    /// get_pen_size reads it. It then hands each unit whose window covers the level's frame counter
    /// to e_industry_draw_unit. Before each call it stores the frames left (end minus now) at
    /// 315544 and the duration (end minus start) at 315546. Byte 0 is held as in e_industry_step.
    /// </summary>
    public unsafe static void e_industry_draw(Ce_industry* self, HDC__** hdc, int first_level, int finish_level)
    {
        while (*(sbyte*)self == 1)
        {
        }
        *(sbyte*)self = 1;
        for (int i = first_level; i <= finish_level; i++)
        {
            *(short*)((nint)self + 295270) = (short)i;
            // A pass count of 0 or less at 272 gives one pass with the pass counter at 286 at 0,
            // and that pass also draws units whose end equals the current frame. A positive count
            // repeats the scan that many times, raising 286 after each pass, and stops drawing a
            // unit one frame earlier.
            if (*(short*)((nint)self + 272 + i * 2) <= 0)
            {
                *(short*)((nint)self + 286) = 0;
                for (short unit = 0; unit < 500; unit = (short)(unit + 1))
                {
                    if (*(int*)((nint)self + 16988 + i * 38000 + unit * 76 + 4) > *(int*)((nint)self + 315492 + i * 4) || *(int*)((nint)self + 16988 + i * 38000 + unit * 76 + 8) < *(int*)((nint)self + 315492 + i * 4))
                    {
                        continue;
                    }
                    *(short*)((nint)self + 315544) = (short)(*(int*)((nint)self + 16988 + i * 38000 + unit * 76 + 8) - *(int*)((nint)self + 315492 + i * 4));
                    *(short*)((nint)self + 315546) = (short)(*(int*)((nint)self + 16988 + i * 38000 + unit * 76 + 8) - *(int*)((nint)self + 16988 + i * 38000 + unit * 76 + 4));
                    // Example: start 105, end 135 and frame 120 leave 15 frames and a duration of
                    // 30 in the two fields just written, both cut to short.
                    e_industry_draw_unit(self, hdc, (Cunit*)((nint)self + 16988 + i * 38000 + unit * 76));
                }
            }
            else
            {
                *(short*)((nint)self + 286) = 1;
                for (int j = 0; j < *(short*)((nint)self + 272 + i * 2); j = (short)(j + 1))
                {
                    for (short unit = 0; unit < 500; unit = (short)(unit + 1))
                    {
                        if (*(int*)((nint)self + 16988 + i * 38000 + unit * 76 + 4) > *(int*)((nint)self + 315492 + i * 4) || *(int*)((nint)self + 16988 + i * 38000 + unit * 76 + 8) <= *(int*)((nint)self + 315492 + i * 4))
                        {
                            continue;
                        }
                        *(short*)((nint)self + 315544) = (short)(*(int*)((nint)self + 16988 + i * 38000 + unit * 76 + 8) - *(int*)((nint)self + 315492 + i * 4));
                        *(short*)((nint)self + 315546) = (short)(*(int*)((nint)self + 16988 + i * 38000 + unit * 76 + 8) - *(int*)((nint)self + 16988 + i * 38000 + unit * 76 + 4));
                        e_industry_draw_unit(self, hdc, (Cunit*)((nint)self + 16988 + i * 38000 + unit * 76));
                    }
                    *(short*)((nint)self + 286) = (short)(*(short*)((nint)self + 286) + 1);
                }
            }
        }
        *(sbyte*)self = 0;
    }

    /// <summary>
    /// Creates two memory DCs compatible with *hdc, stored at 4 and 8, each with its own bitmap of
    /// (x2-x1) by (y2-y1). The DC at 4 draws into the bitmap kept at 304 and the DC at 8 into the
    /// one at 12; draw_alpha uses both.
    /// </summary>
    public unsafe static void e_industry_create_buffer(Ce_industry* self, HDC__** hdc, int x1, int y1, int x2, int y2)
    {
        *(int*)((nint)self + 4) = (int)CreateCompatibleDC(*hdc);
        *(int*)((nint)self + 8) = (int)CreateCompatibleDC(*hdc);
        *(int*)((nint)self + 304) = (int)CreateCompatibleBitmap(*hdc, x2 - x1, y2 - y1);
        *(int*)((nint)self + 12) = (int)CreateCompatibleBitmap(*hdc, x2 - x1, y2 - y1);
        SelectObject((HDC__*)(*(int*)((nint)self + 4)), (void*)(*(int*)((nint)self + 304)));
        SelectObject((HDC__*)(*(int*)((nint)self + 8)), (void*)(*(int*)((nint)self + 12)));
    }

    /// <summary>
    /// Like set_unit, but it also stores m_a and m_ma at +36 and +38 and returns nothing. It does
    /// nothing when the level's count at 292140 is 500 or more; clear_units zeroes that count and
    /// this method does not raise it.
    /// </summary>
    public unsafe static void e_industry_add_unit(Ce_industry* self, short b_paturn, short x, short y, short mx, short my, short a, short ma, short r1, short r2, short m_a, short m_ma, short s1, short s2, short c_paturn, short count, short wait, short level)
    {
        if (*(int*)((nint)self + 292140 + level * 4) >= 500)
        {
        }
        else
        {
            short unit = e_industry_find_free_unit(self, level);
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76) = b_paturn;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 12) = x;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 20) = y;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 60) = mx;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 62) = my;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 52) = a;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 54) = ma;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 44) = r1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 46) = r2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 28) = s1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 30) = s2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 74) = c_paturn;
            *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 4) = *(int*)((nint)self + 315492 + level * 4) + wait;
            *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 8) = *(int*)((nint)self + 315492 + level * 4) + wait + count;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 36) = m_a;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 38) = m_ma;
        }
    }

    /// <summary>
    /// Builds fd_pt rows of gra_pt brushes, each row a create_brush gradient. Down the rows, the
    /// row's start colour runs from c1 to c3 and its end colour from c2 to c4: fd_pt 3 with red 0
    /// in c1 and 200 in c3 starts the rows at red 0, 100 and 200. Each call takes the first free
    /// slot at that moment, so with no gaps in the table the rows follow one another. The first
    /// slot is returned.
    /// </summary>
    public unsafe static short e_industry_create_brush_table(Ce_industry* self, int gra_pt, int fd_pt, uint c1, uint c2, uint c3, uint c4)
    {
        short first = e_industry_find_free_brush(self);
        int r1 = (byte)c1;
        int g1 = (byte)(c1 >> 8);
        int b1 = (byte)(c1 >> 16);
        int r2 = (byte)c2;
        int g2 = (byte)(c2 >> 8);
        int b2 = (byte)(c2 >> 16);
        int r3 = (byte)c3;
        int g3 = (byte)(c3 >> 8);
        int b3 = (byte)(c3 >> 16);
        int r4 = (byte)c4;
        int g4 = (byte)(c4 >> 8);
        int b4 = (byte)(c4 >> 16);
        for (int i = 0; i < fd_pt; i = i + 1)
        {
            int red1;
            int green1;
            int blue1;
            int red2;
            int green2;
            int blue2;
            // A single row uses c1 and c2 unchanged, which avoids dividing by fd_pt-1 = 0.
            if (fd_pt > 1)
            {
                red1 = r1 + (r3 - r1) * i / (fd_pt - 1);
                green1 = g1 + (g3 - g1) * i / (fd_pt - 1);
                blue1 = b1 + (b3 - b1) * i / (fd_pt - 1);
                red2 = r2 + (r4 - r2) * i / (fd_pt - 1);
                green2 = g2 + (g4 - g2) * i / (fd_pt - 1);
                blue2 = b2 + (b4 - b2) * i / (fd_pt - 1);
            }
            else
            {
                red1 = r1;
                green1 = g1;
                blue1 = b1;
                red2 = r2;
                green2 = g2;
                blue2 = b2;
            }
            e_industry_create_brush(self, gra_pt, (uint)(byte)red1 | (uint)(byte)green1 << 8 | (uint)(byte)blue1 << 16, (uint)(byte)red2 | (uint)(byte)green2 << 8 | (uint)(byte)blue2 << 16);
        }
        return first;
    }

    /// <summary>
    /// Pattern records are 16 bytes at 282988. Field 0 being 0 selects a pen, otherwise a brush,
    /// and each time the other drawing tool is replaced by a stock object. The index is base +
    /// pass + (int)(field6 * factor@315540) * field4. For example, base 10, pass 1, field6 4,
    /// factor 0.5 and field4 3 give 10+1+2*3 = 17.
    /// </summary>
    public unsafe static void e_industry_select_color(Ce_industry* self, HDC__** hdc, short c_p, short c, short mc, short pass)
    {
        if (*(short*)((nint)self + 282988 + c_p * 16) == 0)
        {
            SelectObject(*hdc, GetStockObject(5));
            SelectObject(*hdc, (void*)(*(int*)((nint)self + 2636 + (*(short*)((nint)self + 282988 + c_p * 16 + 2) + pass + (int)(*(short*)((nint)self + 282988 + c_p * 16 + 6) * *(float*)((nint)self + 315540)) * *(short*)((nint)self + 282988 + c_p * 16 + 4)) * 8)));
        }
        else
        {
            SelectObject(*hdc, GetStockObject(8));
            SelectObject(*hdc, (void*)(*(int*)((nint)self + 308 + (*(short*)((nint)self + 282988 + c_p * 16 + 2) + pass + (int)(*(short*)((nint)self + 282988 + c_p * 16 + 6) * *(float*)((nint)self + 315540)) * *(short*)((nint)self + 282988 + c_p * 16 + 4)) * 8)));
        }
    }

    /// <summary>
    /// Stores the screen rectangle. mark_rect clips to it, init_dirty sizes the cell grid from its
    /// right and bottom edges, flip copies its full area when the position moves, and draw_alpha
    /// tests against it.
    /// </summary>
    public unsafe static void e_industry_set_rect(Ce_industry* self, int x1, int y1, int x2, int y2)
    {
        *(int*)((nint)self + 288) = x1;
        *(int*)((nint)self + 292) = y1;
        *(int*)((nint)self + 296) = x2;
        *(int*)((nint)self + 300) = y2;
    }

    /// <summary>
    /// Pen counterpart of create_brush_table. The row's start colour and width run from c1/s1 to
    /// c3/s3, its end colour and width from c2/s2 to c4/s4, and each row becomes a create_pen
    /// gradient. Example: s1 1, s3 4 and fd_pt 4 give row start widths 1, 2, 3 and 4.
    /// </summary>
    public unsafe static short e_industry_create_pen_table(Ce_industry* self, int gra_pt, int fd_pt, uint c1, int s1, uint c2, int s2, uint c3, int s3, uint c4, int s4)
    {
        short first = e_industry_find_free_pen(self);
        int r1 = (byte)c1;
        int g1 = (byte)(c1 >> 8);
        int b1 = (byte)(c1 >> 16);
        int r2 = (byte)c2;
        int g2 = (byte)(c2 >> 8);
        int b2 = (byte)(c2 >> 16);
        int r3 = (byte)c3;
        int g3 = (byte)(c3 >> 8);
        int b3 = (byte)(c3 >> 16);
        int r4 = (byte)c4;
        int g4 = (byte)(c4 >> 8);
        int b4 = (byte)(c4 >> 16);
        for (int i = 0; i < fd_pt; i = i + 1)
        {
            int red1;
            int green1;
            int blue1;
            int size1;
            int red2;
            int green2;
            int blue2;
            int size2;
            if (fd_pt > 1)
            {
                red1 = r1 + (r3 - r1) * i / (fd_pt - 1);
                green1 = g1 + (g3 - g1) * i / (fd_pt - 1);
                blue1 = b1 + (b3 - b1) * i / (fd_pt - 1);
                size1 = s1 + (s3 - s1) * i / (fd_pt - 1);
                red2 = r2 + (r4 - r2) * i / (fd_pt - 1);
                green2 = g2 + (g4 - g2) * i / (fd_pt - 1);
                blue2 = b2 + (b4 - b2) * i / (fd_pt - 1);
                size2 = s2 + (s4 - s2) * i / (fd_pt - 1);
            }
            else
            {
                red1 = r1;
                green1 = g1;
                blue1 = b1;
                size1 = s1;
                red2 = r2;
                green2 = g2;
                blue2 = b2;
                size2 = s2;
            }
            e_industry_create_pen(self, gra_pt, size1, size2, (uint)(byte)red1 | (uint)(byte)green1 << 8 | (uint)(byte)blue1 << 16, (uint)(byte)red2 | (uint)(byte)green2 << 8 | (uint)(byte)blue2 << 16);
        }
        return first;
    }

    /// <summary>
    /// Sets the rect and then creates the buffers from the same corners, so the bitmaps match the
    /// rect's size.
    /// </summary>
    public unsafe static void e_industry_init_screen(Ce_industry* self, HDC__** hdc, int x1, int y1, int x2, int y2)
    {
        e_industry_set_rect(self, x1, y1, x2, y2);
        e_industry_create_buffer(self, hdc, x1, y1, x2, y2);
    }

    /// <summary>
    /// Scans from slot 0 to the first slot whose flag byte at +4 is 0 and returns its index. The
    /// scan has no upper limit, so a free slot must exist among the 256 that clear_tools manages.
    /// </summary>
    public unsafe static short e_industry_find_free_brush(Ce_industry* self)
    {
        int i;
        for (i = 0; *(sbyte*)((nint)self + 308 + i * 8 + 4) != 0; i++)
        {
        }
        return (short)i;
    }

    /// <summary>
    /// Like find_free_brush, for the pen table at 2636, where the flag byte is the stored pen
    /// width.
    /// </summary>
    public unsafe static short e_industry_find_free_pen(Ce_industry* self)
    {
        int i;
        for (i = 0; *(sbyte*)((nint)self + 2636 + i * 8 + 4) != 0; i++)
        {
        }
        return (short)i;
    }

    /// <summary>
    /// Zeroes start and end of every unit on levels 0..6, and each level's count. A zeroed unit
    /// counts as free once the level's frame counter is above 0.
    /// </summary>
    public unsafe static void e_industry_clear_units(Ce_industry* self)
    {
        for (int i = 0; i <= 6; i = i + 1)
        {
            for (int j = 0; j < 500; j++)
            {
                *(int*)((nint)self + 16988 + i * 38000 + j * 76 + 4) = 0;
                *(int*)((nint)self + 16988 + i * 38000 + j * 76 + 8) = 0;
            }
            *(int*)((nint)self + 292140 + i * 4) = 0;
        }
    }

    /// <summary>
    /// Clears byte +14 of each of the 256 sixteen-byte pattern records at 282988. It also clears
    /// the first short of each of the 128 thirty-two-byte records at 287404. Their other fields
    /// keep their values.
    /// </summary>
    public unsafe static void e_industry_clear_patterns(Ce_industry* self)
    {
        for (int i = 0; i < 256; i++)
        {
            *(sbyte*)((nint)self + 282988 + i * 16 + 14) = 0;
        }
        for (int i = 0; i < 128; i++)
        {
            *(short*)((nint)self + 287404 + i * 32) = 0;
        }
    }

    /// <summary>
    /// Deletes each pen and brush whose flag byte is set, then clears every flag in both 256-slot
    /// tables, so the next create calls start again from slot 0.
    /// </summary>
    public unsafe static void e_industry_clear_tools(Ce_industry* self)
    {
        for (int i = 0; i < 256; i++)
        {
            if (*(sbyte*)((nint)self + 2636 + i * 8 + 4) != 0)
            {
                DeleteObject((void*)(*(int*)((nint)self + 2636 + i * 8)));
            }
            *(sbyte*)((nint)self + 2636 + i * 8 + 4) = 0;
        }
        for (int i = 0; i < 256; i++)
        {
            if (*(sbyte*)((nint)self + 308 + i * 8 + 4) != 0)
            {
                DeleteObject((void*)(*(int*)((nint)self + 308 + i * 8)));
            }
            *(sbyte*)((nint)self + 308 + i * 8 + 4) = 0;
        }
    }

    /// <summary>
    /// Pattern type 1 has no pen width, so it gives 0. Otherwise the pen index advances with
    /// elapsed time: base + field6 * elapsed / duration * field4. For example, field6 4, elapsed
    /// 15, duration 30 and field4 3 give base + 4*15/30*3 = base + 6. The integer divide happens
    /// before the multiply by field4. The returned value is the size byte stored with the pen.
    /// </summary>
    public unsafe static short e_industry_get_pen_size(Ce_industry* self, Cunit* z_unit)
    {
        int result;
        if (*(short*)((nint)self + 282988 + *(short*)((nint)z_unit + 74) * 16) == 1)
        {
            result = 0;
        }
        else
        {
            // Elapsed is duration minus frames left: (end-start) - (end-frame) = frame - start. It
            // uses the frame counter of the level that e_industry_draw stored at 295270. A unit
            // with equal start and end makes the divisor 0, which throws.
            result = *(sbyte*)((nint)self + 2636 + (*(short*)((nint)self + 282988 + *(short*)((nint)z_unit + 74) * 16 + 2) + *(short*)((nint)self + 282988 + *(short*)((nint)z_unit + 74) * 16 + 6) * (*(int*)((nint)z_unit + 8) - *(int*)((nint)z_unit + 4) - (*(int*)((nint)z_unit + 8) - *(int*)((nint)self + 315492 + *(short*)((nint)self + 295270) * 4))) / (*(int*)((nint)z_unit + 8) - *(int*)((nint)z_unit + 4)) * *(short*)((nint)self + 282988 + *(short*)((nint)z_unit + 74) * 16 + 4)) * 8 + 4);
        }
        return (short)result;
    }

    /// <summary>
    /// Extended set_unit that also stores s3, s4, m_a and m_ma. The end is the same
    /// frame+wait+count sum written in a different order. There is no count check, and the slot is
    /// returned.
    /// </summary>
    public unsafe static short e_industry_set_unit_ex(Ce_industry* self, short b_paturn, short x, short y, short mx, short my, short a, short ma, short r1, short r2, short m_a, short m_ma, short s1, short s2, short s3, short s4, short c_paturn, short count, short wait, short level)
    {
        short unit = e_industry_find_free_unit(self, level);
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76) = b_paturn;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 12) = x;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 20) = y;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 60) = mx;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 62) = my;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 52) = a;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 54) = ma;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 44) = r1;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 46) = r2;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 28) = s1;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 30) = s2;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 32) = s3;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 34) = s4;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 74) = c_paturn;
        *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 4) = *(int*)((nint)self + 315492 + level * 4) + wait;
        *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 8) = count + *(int*)((nint)self + 315492 + level * 4) + wait;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 36) = m_a;
        *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 38) = m_ma;
        return unit;
    }

    /// <summary>
    /// add_unit with s3 and s4 added, plus a random 0..127 at +40, the slot add_polygon_arc uses
    /// for its third angle step.
    /// </summary>
    public unsafe static void e_industry_add_unit_ex(Ce_industry* self, short b_paturn, short x, short y, short mx, short my, short a, short ma, short r1, short r2, short m_a, short m_ma, short s1, short s2, short s3, short s4, short c_paturn, short count, short wait, short level)
    {
        if (*(int*)((nint)self + 292140 + level * 4) >= 500)
        {
        }
        else
        {
            short unit = e_industry_find_free_unit(self, level);
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76) = b_paturn;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 12) = x;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 20) = y;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 60) = mx;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 62) = my;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 52) = a;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 54) = ma;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 44) = r1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 46) = r2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 28) = s1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 30) = s2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 32) = s3;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 34) = s4;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 74) = c_paturn;
            *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 4) = *(int*)((nint)self + 315492 + level * 4) + wait;
            *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 8) = *(int*)((nint)self + 315492 + level * 4) + count + wait;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 36) = m_a;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 38) = m_ma;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 40) = (short)(rand() % 128);
        }
    }

    /// <summary>
    /// Stores four corners, with x at +12..+18 and y at +20..+26. It also stores per-corner pairs,
    /// ax1..ax4 into +52..+58 and ay1..ay4 into +44..+50, which are the slots add_unit fills with a
    /// and r.
    /// </summary>
    public unsafe static void e_industry_add_polygon_ex(Ce_industry* self, short b_paturn, short x1, short y1, short x2, short y2, short x3, short y3, short x4, short y4, short ax1, short ay1, short ax2, short ay2, short ax3, short ay3, short ax4, short ay4, short mx, short my, short c_paturn, short count, short wait, short level)
    {
        if (*(int*)((nint)self + 292140 + level * 4) >= 500)
        {
        }
        else
        {
            short unit = e_industry_find_free_unit(self, level);
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76) = b_paturn;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 12) = x1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 20) = y1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 14) = x2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 22) = y2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 16) = x3;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 24) = y3;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 18) = x4;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 26) = y4;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 60) = mx;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 62) = my;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 52) = ax1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 44) = ay1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 54) = ax2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 46) = ay2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 56) = ax3;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 48) = ay3;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 58) = ax4;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 50) = ay4;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 74) = c_paturn;
            *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 4) = *(int*)((nint)self + 315492 + level * 4) + wait;
            *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 8) = *(int*)((nint)self + 315492 + level * 4) + wait + count;
        }
    }

    /// <summary>
    /// Writes only the corners, motion, pattern and window. The angle, radius, size and step fields
    /// keep whatever the reused slot held.
    /// </summary>
    public unsafe static void e_industry_add_polygon(Ce_industry* self, short b_paturn, short x1, short y1, short x2, short y2, short x3, short y3, short x4, short y4, short mx, short my, short c_paturn, short count, short wait, short level)
    {
        if (*(int*)((nint)self + 292140 + level * 4) >= 500)
        {
        }
        else
        {
            short unit = e_industry_find_free_unit(self, level);
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76) = b_paturn;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 12) = x1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 20) = y1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 14) = x2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 22) = y2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 16) = x3;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 24) = y3;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 18) = x4;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 26) = y4;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 60) = mx;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 62) = my;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 74) = c_paturn;
            *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 4) = *(int*)((nint)self + 315492 + level * 4) + wait;
            *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 8) = *(int*)((nint)self + 315492 + level * 4) + wait + count;
        }
    }

    /// <summary>
    /// add_polygon plus a random 0..127 at +40.
    /// </summary>
    public unsafe static void e_industry_add_polygon_random(Ce_industry* self, short b_paturn, short x1, short y1, short x2, short y2, short x3, short y3, short x4, short y4, short mx, short my, short c_paturn, short count, short wait, short level)
    {
        if (*(int*)((nint)self + 292140 + level * 4) >= 500)
        {
        }
        else
        {
            short unit = e_industry_find_free_unit(self, level);
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76) = b_paturn;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 12) = x1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 20) = y1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 14) = x2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 22) = y2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 16) = x3;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 24) = y3;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 18) = x4;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 26) = y4;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 60) = mx;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 62) = my;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 74) = c_paturn;
            *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 4) = *(int*)((nint)self + 315492 + level * 4) + wait;
            *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 8) = *(int*)((nint)self + 315492 + level * 4) + wait + count;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 40) = (short)(rand() % 128);
        }
    }

    /// <summary>
    /// Each corner gets its own position, angle, angle step, radius and radius step, packed into
    /// the same 76-byte record. The angle-step and radius-step slots overlap the m_a/m_ma and
    /// s1..s4 fields used by other unit kinds, so a unit must be read according to its own kind.
    /// </summary>
    public unsafe static void e_industry_add_polygon_arc(Ce_industry* self, short b_paturn, short x1, short y1, short a1, short ma1, short r1, short ar1, short x2, short y2, short a2, short ma2, short r2, short ar2, short x3, short y3, short a3, short ma3, short r3, short ar3, short x4, short y4, short a4, short ma4, short r4, short ar4, short mx, short my, short c_paturn, short count, short wait, short level)
    {
        if (*(int*)((nint)self + 292140 + level * 4) >= 500)
        {
        }
        else
        {
            short unit = e_industry_find_free_unit(self, level);
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76) = b_paturn;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 12) = x1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 20) = y1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 52) = a1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 36) = ma1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 44) = r1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 28) = ar1;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 14) = x2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 22) = y2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 54) = a2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 38) = ma2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 46) = r2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 30) = ar2;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 16) = x3;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 24) = y3;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 56) = a3;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 40) = ma3;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 48) = r3;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 32) = ar3;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 18) = x4;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 26) = y4;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 58) = a4;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 42) = ma4;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 50) = r4;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 34) = ar4;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 74) = c_paturn;
            *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 4) = *(int*)((nint)self + 315492 + level * 4) + wait;
            *(int*)((nint)self + 16988 + level * 38000 + unit * 76 + 8) = *(int*)((nint)self + 315492 + level * 4) + wait + count;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 60) = mx;
            *(short*)((nint)self + 16988 + level * 38000 + unit * 76 + 62) = my;
        }
    }

    /// <summary>
    /// The work unit at 292176 uses the 76-byte unit layout: pattern +0, start +4, end +8, x +12, y
    /// +20, s +28, m +36, r +44, a +52, mx +60, my +62 and c_paturn +74. These are the fields
    /// create_from_template fills.
    /// </summary>
    public unsafe static void e_industry_clear_work_unit(Ce_industry* self)
    {
        for (int i = 0; i < 4; i = i + 1)
        {
            *(short*)((nint)self + 292228 + i * 2) = 0;
            *(short*)((nint)self + 292220 + i * 2) = 0;
            *(short*)((nint)self + 292204 + i * 2) = 0;
            *(short*)((nint)self + 292212 + i * 2) = 0;
            *(short*)((nint)self + 292188 + i * 2) = 0;
            *(short*)((nint)self + 292196 + i * 2) = 0;
        }
        *(short*)((nint)self + 292176) = 0;
        *(short*)((nint)self + 292250) = 0;
        *(int*)((nint)self + 292180) = 0;
        *(int*)((nint)self + 292184) = 0;
        *(short*)((nint)self + 292236) = 0;
        *(short*)((nint)self + 292238) = 0;
    }

    /// <summary>
    /// Template pointa is 228 bytes at 292252, holding three unit-layout records in a row. They are
    /// the base values, a spread added in proportion to the unit number, and a random range. Each
    /// of the three is cleared field by field.
    /// </summary>
    public unsafe static void e_industry_clear_template(Ce_industry* self, int pointa)
    {
        for (int i = 0; i < 3; i = i + 1)
        {
            for (int j = 0; j < 4; j++)
            {
                *(short*)((nint)self + 292252 + pointa * 228 + i * 76 + 52 + j * 2) = 0;
                *(short*)((nint)self + 292252 + pointa * 228 + i * 76 + 44 + j * 2) = 0;
                *(short*)((nint)self + 292252 + pointa * 228 + i * 76 + 28 + j * 2) = 0;
                *(short*)((nint)self + 292252 + pointa * 228 + i * 76 + 36 + j * 2) = 0;
                *(short*)((nint)self + 292252 + pointa * 228 + i * 76 + 12 + j * 2) = 0;
                *(short*)((nint)self + 292252 + pointa * 228 + i * 76 + 20 + j * 2) = 0;
            }
            *(short*)((nint)self + 292252 + pointa * 228 + i * 76) = 0;
            *(short*)((nint)self + 292252 + pointa * 228 + i * 76 + 74) = 0;
            *(int*)((nint)self + 292252 + pointa * 228 + i * 76 + 4) = 0;
            *(int*)((nint)self + 292252 + pointa * 228 + i * 76 + 8) = 0;
            *(short*)((nint)self + 292252 + pointa * 228 + i * 76 + 60) = 0;
            *(short*)((nint)self + 292252 + pointa * 228 + i * 76 + 62) = 0;
        }
    }

    /// <summary>
    /// For i = 1..units, fills each work-unit field with base + rand() % (range + 1) + spread * i /
    /// units, then passes the work unit to e_industry_add_work_unit on create_level. With base x
    /// 100, range 10, spread 60 and 3 units, unit 2 gets an x from 140 to 150. A range of -1 makes
    /// the modulus divide by zero, and 0 units skip the loop.
    /// </summary>
    public unsafe static void e_industry_create_from_template(Ce_industry* self, int pointa, int units, int create_level)
    {
        // Cleared once before the loop; each pass then overwrites every field that was cleared.
        e_industry_clear_work_unit(self);
        for (int i = 1; i <= units; i = i + 1)
        {
            for (int j = 0; j < 4; j++)
            {
                *(short*)((nint)self + 292228 + j * 2) = (short)(*(short*)((nint)self + 292252 + pointa * 228 + 52 + j * 2) + rand() % (*(short*)((nint)self + 292252 + pointa * 228 + 204 + j * 2) + 1) + *(short*)((nint)self + 292252 + pointa * 228 + 128 + j * 2) * i / units);
                *(short*)((nint)self + 292220 + j * 2) = (short)(*(short*)((nint)self + 292252 + pointa * 228 + 44 + j * 2) + rand() % (*(short*)((nint)self + 292252 + pointa * 228 + 196 + j * 2) + 1) + *(short*)((nint)self + 292252 + pointa * 228 + 120 + j * 2) * i / units);
                *(short*)((nint)self + 292204 + j * 2) = (short)(*(short*)((nint)self + 292252 + pointa * 228 + 28 + j * 2) + rand() % (*(short*)((nint)self + 292252 + pointa * 228 + 180 + j * 2) + 1) + *(short*)((nint)self + 292252 + pointa * 228 + 104 + j * 2) * i / units);
                *(short*)((nint)self + 292212 + j * 2) = (short)(*(short*)((nint)self + 292252 + pointa * 228 + 36 + j * 2) + rand() % (*(short*)((nint)self + 292252 + pointa * 228 + 188 + j * 2) + 1) + *(short*)((nint)self + 292252 + pointa * 228 + 112 + j * 2) * i / units);
                *(short*)((nint)self + 292188 + j * 2) = (short)(*(short*)((nint)self + 292252 + pointa * 228 + 12 + j * 2) + rand() % (*(short*)((nint)self + 292252 + pointa * 228 + 164 + j * 2) + 1) + *(short*)((nint)self + 292252 + pointa * 228 + 88 + j * 2) * i / units);
                *(short*)((nint)self + 292196 + j * 2) = (short)(*(short*)((nint)self + 292252 + pointa * 228 + 20 + j * 2) + rand() % (*(short*)((nint)self + 292252 + pointa * 228 + 172 + j * 2) + 1) + *(short*)((nint)self + 292252 + pointa * 228 + 96 + j * 2) * i / units);
            }
            *(short*)((nint)self + 292176) = (short)(*(short*)((nint)self + 292252 + pointa * 228) + rand() % (*(short*)((nint)self + 292252 + pointa * 228 + 152) + 1) + *(short*)((nint)self + 292252 + pointa * 228 + 76) * i / units);
            *(short*)((nint)self + 292250) = (short)(*(short*)((nint)self + 292252 + pointa * 228 + 74) + rand() % (*(short*)((nint)self + 292252 + pointa * 228 + 226) + 1) + *(short*)((nint)self + 292252 + pointa * 228 + 150) * i / units);
            *(int*)((nint)self + 292180) = *(int*)((nint)self + 292252 + pointa * 228 + 4) + rand() % (*(int*)((nint)self + 292252 + pointa * 228 + 156) + 1) + *(int*)((nint)self + 292252 + pointa * 228 + 80) * i / units;
            *(int*)((nint)self + 292184) = *(int*)((nint)self + 292252 + pointa * 228 + 8) + rand() % (*(int*)((nint)self + 292252 + pointa * 228 + 160) + 1) + *(int*)((nint)self + 292252 + pointa * 228 + 84) * i / units;
            *(short*)((nint)self + 292236) = (short)(*(short*)((nint)self + 292252 + pointa * 228 + 60) + rand() % (*(short*)((nint)self + 292252 + pointa * 228 + 212) + 1) + *(short*)((nint)self + 292252 + pointa * 228 + 136) * i / units);
            *(short*)((nint)self + 292238) = (short)(*(short*)((nint)self + 292252 + pointa * 228 + 62) + rand() % (*(short*)((nint)self + 292252 + pointa * 228 + 214) + 1) + *(short*)((nint)self + 292252 + pointa * 228 + 138) * i / units);
            e_industry_add_work_unit(self, create_level);
        }
    }

    /// <summary>
    /// Sets up the 30x20-pixel cell grid from the rect's right and bottom edges; a rect ending at
    /// 640, 480 gives last column 21 and last row 24, with both loops inclusive. Buffer 0 becomes
    /// current and 1 the other, and every cell and row of both is flagged, so the first dirty copy
    /// covers the whole area. Each buffer holds 10000 cell bytes at col*100+row, so rows must stay
    /// below 100.
    /// </summary>
    public unsafe static void e_industry_init_dirty(Ce_industry* self)
    {
        *(sbyte*)((nint)self + 315478) = 0;
        *(sbyte*)((nint)self + 315479) = 1;
        *(sbyte*)((nint)self + 315480) = 1;
        *(short*)((nint)self + 315484) = (short)(*(int*)((nint)self + 296) / 30);
        *(short*)((nint)self + 315486) = (short)(*(int*)((nint)self + 300) / 20);
        for (short row = 0; row <= *(short*)((nint)self + 315486); row = (short)(row + 1))
        {
            for (short col = 0; col <= *(short*)((nint)self + 315484); col = (short)(col + 1))
            {
                *(sbyte*)((nint)self + 295272 + col * 100 + row) = 1;
                *(sbyte*)((nint)self + 305272 + col * 100 + row) = 1;
                *(sbyte*)((nint)self + 315372 + row) = 1;
                *(sbyte*)((nint)self + 315272 + row) = 1;
            }
        }
    }

    /// <summary>
    /// Swaps the two buffer indices and clears the row flags of the buffer that becomes current.
    /// Its cell flags are left in place: mark_dirty rewrites a row's cells when it first marks that
    /// row, and every reader checks the row flag before trusting a cell.
    /// </summary>
    public unsafe static void e_industry_flip_dirty(Ce_industry* self)
    {
        *(sbyte*)((nint)self + 315478) = *(sbyte*)((nint)self + 315479);
        *(sbyte*)((nint)self + 315479) = (sbyte)(1 - *(sbyte*)((nint)self + 315478));
        for (short row = 0; row <= *(short*)((nint)self + 315486); row = (short)(row + 1))
        {
            *(sbyte*)((nint)self + 315272 + *(sbyte*)((nint)self + 315478) * 100 + row) = 0;
        }
    }

    /// <summary>
    /// Ignores a rectangle lying wholly outside the screen rect and clamps the rest before marking.
    /// With a screen rect of 0,0,640,480, marking -20,10,50,30 marks 0,10,50,30.
    /// </summary>
    public unsafe static void e_industry_mark_rect(Ce_industry* self, short x1, short y1, short x2, short y2)
    {
        if (x2 < *(int*)((nint)self + 288) || x1 > *(int*)((nint)self + 296) || y2 < *(int*)((nint)self + 292) || y1 > *(int*)((nint)self + 300))
        {
        }
        else
        {
            if (y1 < *(int*)((nint)self + 292))
            {
                y1 = (short)(*(int*)((nint)self + 292));
            }
            if (y2 > *(int*)((nint)self + 300))
            {
                y2 = (short)(*(int*)((nint)self + 300));
            }
            if (x1 < *(int*)((nint)self + 288))
            {
                x1 = (short)(*(int*)((nint)self + 288));
            }
            if (x2 > *(int*)((nint)self + 296))
            {
                x2 = (short)(*(int*)((nint)self + 296));
            }
            e_industry_mark_dirty(self, x1, y1, x2, y2);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool e_industry_check_rect(Ce_industry* self, tagRECT* r_rect)
    {
        return true;
    }

    /// <summary>
    /// Tests the current buffer. A row's cells are read only when its row flag is set, since the
    /// cells of an unflagged row may be left over from an earlier frame. Example: x 40..70 and y
    /// 15..45 check rows 0..2 and columns 1..2.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool e_industry_is_dirty(Ce_industry* self, short x1, short y1, short x2, short y2)
    {
        for (short row = (short)(y1 / 20); row <= y2 / 20; row = (short)(row + 1))
        {
            if (*(byte*)((nint)self + 315272 + *(sbyte*)((nint)self + 315478) * 100 + row) == 1)
            {
                for (short col = (short)(x1 / 30); col <= x2 / 30; col = (short)(col + 1))
                {
                    if (*(byte*)((nint)self + 295272 + *(sbyte*)((nint)self + 315478) * 10000 + col * 100 + row) == 1)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Copies from *hdc2 to *hdc1 at x1,y1, first shifted by a random shake offset while shake
    /// frames remain. If the position equals the one saved at 315488 and 315490, only cells flagged
    /// in either buffer under a flagged row are copied, at the same coordinates in both DCs.
    /// Otherwise the whole screen rect is copied. The position, after shaking, is saved for the
    /// next call.
    /// </summary>
    public unsafe static void e_industry_flip(Ce_industry* self, HDC__** hdc1, short x1, short y1, HDC__** hdc2, short x2, short y2)
    {
        if (*(short*)((nint)self + 295266) > 0)
        {
            // The shake radius falls with the frames left: total 20, remaining 10 and range 8 give
            // 10*8/20 = 4 pixels. set_shake sets total and remaining to the same count, so the
            // total is nonzero whenever this branch runs.
            int range = *(short*)((nint)self + 295266) * *(short*)((nint)self + 295268) / *(short*)((nint)self + 295264);
            // The direction is a random index 0..511 into the floats at 9216 for x and 7164 for y.
            // These lie 2052 apart, as the cosine and sine tables of e_math_init do.
            int angle = rand() % 512;
            x1 = (short)(int)(x1 + *(float*)((nint)self + 9216 + angle * 4) * range);
            y1 = (short)(int)(y1 + *(float*)((nint)self + 7164 + angle * 4) * range);
        }
        // A running shake moves the position on almost every frame, so shaking frames copy the
        // full rect.
        if (x1 == *(short*)((nint)self + 315488) && y1 == *(short*)((nint)self + 315490))
        {
            for (short row = 0; row <= *(short*)((nint)self + 315486); row = (short)(row + 1))
            {
                // A row flagged in both buffers copies cells flagged in either buffer. A row
                // flagged in one buffer copies only that buffer's cells, and a row flagged in
                // neither copies nothing.
                if (*(byte*)((nint)self + 315272 + *(sbyte*)((nint)self + 315479) * 100 + row) == 1)
                {
                    if (*(byte*)((nint)self + 315272 + *(sbyte*)((nint)self + 315478) * 100 + row) == 1)
                    {
                        for (short col = 0; col <= *(short*)((nint)self + 315484); col = (short)(col + 1))
                        {
                            if (*(byte*)((nint)self + 295272 + *(sbyte*)((nint)self + 315478) * 10000 + col * 100 + row) == 1 || *(byte*)((nint)self + 295272 + *(sbyte*)((nint)self + 315479) * 10000 + col * 100 + row) == 1)
                            {
                                BitBlt(*hdc1, col * 30, row * 20, 30, 20, *hdc2, col * 30, row * 20, 13369376u);
                            }
                        }
                    }
                    else
                    {
                        for (short col = 0; col <= *(short*)((nint)self + 315484); col = (short)(col + 1))
                        {
                            if (*(byte*)((nint)self + 295272 + *(sbyte*)((nint)self + 315479) * 10000 + col * 100 + row) == 1)
                            {
                                BitBlt(*hdc1, col * 30, row * 20, 30, 20, *hdc2, col * 30, row * 20, 13369376u);
                            }
                        }
                    }
                }
                else if (*(byte*)((nint)self + 315272 + *(sbyte*)((nint)self + 315478) * 100 + row) == 1)
                {
                    for (short col = 0; col <= *(short*)((nint)self + 315484); col = (short)(col + 1))
                    {
                        if (*(byte*)((nint)self + 295272 + *(sbyte*)((nint)self + 315478) * 10000 + col * 100 + row) == 1)
                        {
                            BitBlt(*hdc1, col * 30, row * 20, 30, 20, *hdc2, col * 30, row * 20, 13369376u);
                        }
                    }
                }
            }
        }
        else
        {
            // A moved view copies the rect's full width and height, starting at the rect's
            // top-left in *hdc2, to x1,y1 in *hdc1.
            BitBlt(*hdc1, x1, y1, *(int*)((nint)self + 296) - *(int*)((nint)self + 288), *(int*)((nint)self + 300) - *(int*)((nint)self + 292), *hdc2, *(int*)((nint)self + 288), *(int*)((nint)self + 292), 13369376u);
        }
        *(short*)((nint)self + 315488) = x1;
        *(short*)((nint)self + 315490) = y1;
    }

    /// <summary>
    /// Copies only the current buffer's flagged cells. It skips the shake, the position test and
    /// the other buffer that flip uses.
    /// </summary>
    public unsafe static void e_industry_copy_dirty(Ce_industry* self, HDC__** hdc1, HDC__** hdc2)
    {
        for (short row = 0; row <= *(short*)((nint)self + 315486); row = (short)(row + 1))
        {
            if (*(byte*)((nint)self + 315272 + *(sbyte*)((nint)self + 315478) * 100 + row) == 1)
            {
                for (short col = 0; col <= *(short*)((nint)self + 315484); col = (short)(col + 1))
                {
                    if (*(byte*)((nint)self + 295272 + *(sbyte*)((nint)self + 315478) * 10000 + col * 100 + row) == 1)
                    {
                        BitBlt(*hdc1, col * 30, row * 20, 30, 20, *hdc2, col * 30, row * 20, 13369376u);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Converts pixels to cells by integer division, 30 wide and 20 high, so x 45..95 covers
    /// columns 1..3. A row already flagged this frame only gains cells. A row touched for the first
    /// time has every cell rewritten before its flag is set: the range is set and the rest cleared,
    /// which discards stale cells after flip_dirty. No clamping happens here.
    /// </summary>
    public unsafe static void e_industry_mark_dirty(Ce_industry* self, short x1, short y1, short x2, short y2)
    {
        x1 = (short)(x1 / 30);
        y1 = (short)(y1 / 20);
        x2 = (short)(x2 / 30);
        y2 = (short)(y2 / 20);
        for (short row = y1; row <= y2; row = (short)(row + 1))
        {
            if (*(byte*)((nint)self + 315272 + *(sbyte*)((nint)self + 315478) * 100 + row) == 1)
            {
                for (short col = x1; col <= x2; col = (short)(col + 1))
                {
                    *(sbyte*)((nint)self + 295272 + *(sbyte*)((nint)self + 315478) * 10000 + col * 100 + row) = 1;
                }
            }
            else
            {
                for (short col = 0; col <= *(short*)((nint)self + 315484); col = (short)(col + 1))
                {
                    if (col >= x1 && col <= x2)
                    {
                        *(sbyte*)((nint)self + 295272 + *(sbyte*)((nint)self + 315478) * 10000 + col * 100 + row) = 1;
                    }
                    else
                    {
                        *(sbyte*)((nint)self + 295272 + *(sbyte*)((nint)self + 315478) * 10000 + col * 100 + row) = 0;
                    }
                }
                *(sbyte*)((nint)self + 315272 + *(sbyte*)((nint)self + 315478) * 100 + row) = 1;
            }
        }
    }

    /// <summary>
    /// Like create_brush, but fills slots from pointa onward instead of from the first free slot,
    /// replacing the stored handles.
    /// </summary>
    public unsafe static void e_industry_set_brush(Ce_industry* self, int pointa, int count, uint c1, uint c2)
    {
        int first = pointa;
        if (count == 1)
        {
            *(int*)((nint)self + 308 + first * 8) = (int)CreateSolidBrush(c1);
            *(sbyte*)((nint)self + 308 + first * 8 + 4) = 99;
            return;
        }
        int r1 = (byte)c1;
        int g1 = (byte)(c1 >> 8);
        int b1 = (byte)(c1 >> 16);
        int r2 = (byte)c2;
        int g2 = (byte)(c2 >> 8);
        int b2 = (byte)(c2 >> 16);
        for (int i = 0; i < count; i = i + 1)
        {
            int red = r1 + (r2 - r1) * i / (count - 1);
            int green = g1 + (g2 - g1) * i / (count - 1);
            int blue = b1 + (b2 - b1) * i / (count - 1);
            *(int*)((nint)self + 308 + (i + first) * 8) = (int)CreateSolidBrush((uint)(byte)red | (uint)(byte)green << 8 | (uint)(byte)blue << 16);
            *(sbyte*)((nint)self + 308 + (i + first) * 8 + 4) = 99;
        }
    }

    /// <summary>
    /// Like create_pen, but fills slots from pointa onward; the flag byte again takes the pen
    /// width.
    /// </summary>
    public unsafe static void e_industry_set_pen(Ce_industry* self, int pointa, int count, uint c1, int size_1, uint c2, int size_2)
    {
        int first = pointa;
        int r1 = (byte)c1;
        int g1 = (byte)(c1 >> 8);
        int b1 = (byte)(c1 >> 16);
        int r2 = (byte)c2;
        int g2 = (byte)(c2 >> 8);
        int b2 = (byte)(c2 >> 16);
        if (count == 1)
        {
            *(int*)((nint)self + 2636 + first * 8) = (int)CreatePen(0, size_1, (uint)(byte)r1 | (uint)(byte)g1 << 8 | (uint)(byte)b1 << 16);
            *(sbyte*)((nint)self + 2636 + first * 8 + 4) = (sbyte)size_1;
            return;
        }
        for (int i = 0; i < count; i = i + 1)
        {
            int red = r1 + (r2 - r1) * i / (count - 1);
            int green = g1 + (g2 - g1) * i / (count - 1);
            int blue = b1 + (b2 - b1) * i / (count - 1);
            *(int*)((nint)self + 2636 + (i + first) * 8) = (int)CreatePen(0, size_1 + (size_2 - size_1) * i / (count - 1), (uint)(byte)red | (uint)(byte)green << 8 | (uint)(byte)blue << 16);
            *(sbyte*)((nint)self + 2636 + (i + first) * 8 + 4) = (sbyte)(size_1 + (size_2 - size_1) * i / (count - 1));
        }
    }

    /// <summary>
    /// Sets both the total at 295264 and the frames left at 295266 to count, and the radius to
    /// renge. Stepping level 0 counts the frames down, and flip scales the radius by frames left
    /// over total. A count of 0 turns the shake off at once.
    /// </summary>
    public unsafe static void e_industry_set_shake(Ce_industry* self, short count, short renge)
    {
        *(short*)((nint)self + 295266) = count;
        *(short*)((nint)self + 295264) = count;
        *(short*)((nint)self + 295268) = renge;
    }

    /// <summary>
    /// Sets how many drawing passes e_industry_draw makes for a level; 0 or less means a single
    /// pass numbered 0.
    /// </summary>
    public unsafe static void e_industry_set_level_pattern(Ce_industry* self, short level, short gra_pt)
    {
        *(short*)((nint)self + 272 + level * 2) = gra_pt;
    }

    /// <summary>
    /// Row-only test on the current buffer: true when any 20-pixel row from y1/20 to y2/20 has been
    /// marked since the last flip_dirty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool e_industry_is_line_dirty(Ce_industry* self, short y1, short y2)
    {
        for (short row = (short)(y1 / 20); row <= y2 / 20; row = (short)(row + 1))
        {
            if (*(byte*)((nint)self + 315272 + *(sbyte*)((nint)self + 315478) * 100 + row) == 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Advances the level's cursor at 315520, wrapping from 499 to 0, until the slot under it has
    /// an end below the level's frame counter, for at most 499 steps. When every step hits a live
    /// slot, the slot under the cursor is returned anyway. The cursor stays on the returned slot,
    /// and the next search starts there.
    /// </summary>
    public unsafe static short e_industry_find_free_unit(Ce_industry* self, short level)
    {
        short tries = 499;
        while (*(int*)((nint)self + 16988 + level * 38000 + *(short*)((nint)self + 315520 + level * 2) * 76 + 8) >= *(int*)((nint)self + 315492 + level * 4) && tries > 0)
        {
            *(short*)((nint)self + 315520 + level * 2) = (short)(*(short*)((nint)self + 315520 + level * 2) + 1);
            if (*(short*)((nint)self + 315520 + level * 2) >= 500)
            {
                *(short*)((nint)self + 315520 + level * 2) = 0;
            }
            tries = (short)(tries - 1);
        }
        return *(short*)((nint)self + 315520 + level * 2);
    }

    /// <summary>
    /// Same as is_dirty, but on the other buffer at 315479, which was current before the last
    /// flip_dirty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool e_industry_was_dirty(Ce_industry* self, short x1, short y1, short x2, short y2)
    {
        for (short row = (short)(y1 / 20); row <= y2 / 20; row = (short)(row + 1))
        {
            if (*(byte*)((nint)self + 315272 + *(sbyte*)((nint)self + 315479) * 100 + row) == 1)
            {
                for (short col = (short)(x1 / 30); col <= x2 / 30; col = (short)(col + 1))
                {
                    if (*(byte*)((nint)self + 295272 + *(sbyte*)((nint)self + 315479) * 10000 + col * 100 + row) == 1)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Adds 1 to the frame counter of each level from l1 to l2. When level 0 is in range, the shake
    /// frames also drop by 1, stopping at 0.
    /// </summary>
    public unsafe static void e_industry_step(Ce_industry* self, short l1, short l2)
    {
        for (short level = l1; level <= l2; level = (short)(level + 1))
        {
            if (level == 0)
            {
                *(short*)((nint)self + 295266) = (short)(*(short*)((nint)self + 295266) - (*(short*)((nint)self + 295266) > 0 ? 1 : 0));
            }
            *(int*)((nint)self + 315492 + level * 4) = *(int*)((nint)self + 315492 + level * 4) + 1;
        }
    }

    public unsafe static void e_industry_draw_frame(Ce_industry* self, HDC__** hdc, short x1, short y1, short x2, short y2)
    {
    }

    /// <summary>
    /// Does nothing unless the rectangle at 294532 lies inside the screen rect. It redraws through
    /// the two memory DCs and marks the area dirty so the next flip shows it.
    /// </summary>
    public unsafe static void e_industry_draw_alpha(Ce_industry* self, HDC__** hdc, short alpha_p)
    {
        if (e_industry_is_inside(self, *(tagRECT*)((nint)self + 294532), *(tagRECT*)((nint)self + 288)) == 0)
        {
        }
        else
        {
            // The brushes at 16 and 144, picked by alpha_p, fill the scratch DC at 8 in turn. The
            // first fill is combined straight into *hdc. The second is first combined into the DC
            // at 4, at its top-left, and then into *hdc; the raster operations are given as
            // constants.
            SelectObject((HDC__*)(*(int*)((nint)self + 8)), (void*)(*(int*)((nint)self + 16 + alpha_p * 4)));
            SelectObject((HDC__*)(*(int*)((nint)self + 8)), GetStockObject(8));
            Rectangle((HDC__*)(*(int*)((nint)self + 8)), 0, 0, *(int*)((nint)self + 294540) - *(int*)((nint)self + 294532) + 1, *(int*)((nint)self + 294544) - *(int*)((nint)self + 294536) + 1);
            BitBlt(*hdc, *(int*)((nint)self + 294532), *(int*)((nint)self + 294536), *(int*)((nint)self + 294540) - *(int*)((nint)self + 294532), *(int*)((nint)self + 294544) - *(int*)((nint)self + 294536), (HDC__*)(*(int*)((nint)self + 8)), 0, 0, 15597702u);
            SelectObject((HDC__*)(*(int*)((nint)self + 8)), (void*)(*(int*)((nint)self + 144 + alpha_p * 4)));
            Rectangle((HDC__*)(*(int*)((nint)self + 8)), 0, 0, *(int*)((nint)self + 294540) - *(int*)((nint)self + 294532) + 1, *(int*)((nint)self + 294544) - *(int*)((nint)self + 294536) + 1);
            BitBlt((HDC__*)(*(int*)((nint)self + 4)), 0, 0, *(int*)((nint)self + 294540) - *(int*)((nint)self + 294532), *(int*)((nint)self + 294544) - *(int*)((nint)self + 294536), (HDC__*)(*(int*)((nint)self + 8)), 0, 0, 15597702u);
            BitBlt(*hdc, *(int*)((nint)self + 294532), *(int*)((nint)self + 294536), *(int*)((nint)self + 294540) - *(int*)((nint)self + 294532), *(int*)((nint)self + 294544) - *(int*)((nint)self + 294536), (HDC__*)(*(int*)((nint)self + 4)), 0, 0, 8913094u);
            e_industry_mark_dirty(self, (short)(*(int*)((nint)self + 294532)), (short)(*(int*)((nint)self + 294536)), (short)(*(int*)((nint)self + 294540)), (short)(*(int*)((nint)self + 294544)));
        }
    }

    /// <summary>
    /// Only zeroes end times, which frees every unit for find_free_unit once the frame counter is
    /// above 0. Unlike clear_units, it keeps start times and the per-level counts.
    /// </summary>
    public unsafe static void e_industry_reset_units(Ce_industry* self)
    {
        for (int i = 0; i <= 6; i = i + 1)
        {
            for (short unit = 0; unit < 500; unit = (short)(unit + 1))
            {
                *(int*)((nint)self + 16988 + i * 38000 + unit * 76 + 8) = 0;
            }
        }
    }

    [SpecialName]
    public unsafe static Cenemypaturn2* enemypaturn2_init(Cenemypaturn2* self)
    {
        return self;
    }

    public unsafe static void enemypaturn2_destroy(Cenemypaturn2* self)
    {
    }

    public unsafe static void f_industry_destroy(Cf_industry* self)
    {
    }

    /// <summary>
    /// Spreads positions linearly over slots nom1..nom2 inclusive: nom1 10, nom2 14 and x from 0 to
    /// 100 give x 0, 25, 50, 75 and 100. Equal nom1 and nom2 make range 0, so the first division
    /// throws.
    /// </summary>
    public unsafe static void f_industry_set_range(Cf_industry* self, short nom1, short nom2, short sx1, short sx2, short sy1, short sy2, short sa1, short sa2)
    {
        short range = (short)(nom2 - nom1);
        for (short step = 0; step <= range; step = (short)(step + 1))
        {
            f_industry_set_position(self, (short)(nom1 + step), (short)((sx2 - sx1) * step / range + sx1), (short)((sy2 - sy1) * step / range + sy1), (short)((sa2 - sa1) * step / range + sa1));
        }
    }

    public unsafe static void f_industry_link_e_industry(Cf_industry* self, Ce_industry* e_industry)
    {
        *(int*)((nint)self + 38448) = (int)e_industry;
    }

    /// <summary>
    /// Returns the first of the 144-byte records at 1584 whose live byte at +32 is not 1; the scan
    /// has no upper limit.
    /// </summary>
    public unsafe static short f_industry_find_free(Cf_industry* self)
    {
        short i;
        for (i = 0; *(byte*)((nint)self + 1584 + i * 144 + 32) == 1; i++)
        {
        }
        return i;
    }

    public unsafe static void f_industry_reset_search(Cf_industry* self)
    {
        *(short*)((nint)self + 38476) = 0;
    }

    /// <summary>
    /// Walks the 256 records from the cursor at 38476, which f_industry_reset_search sets to 0. A
    /// record matches when its byte at +32 is 1, and lv1 and lv2 are each 0 or equal to its bytes
    /// at +33 and +34. A match returns true with its index and leaves the cursor past it, so
    /// repeated calls list matches in order. At the end it returns false with *unit_pointa set to
    /// 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static bool f_industry_search_next(Cf_industry* self, short* unit_pointa, byte lv1, byte lv2)
    {
        int result;
        while (true)
        {
            if (*(short*)((nint)self + 38476) >= 256)
            {
                *unit_pointa = 0;
                result = 0;
                break;
            }
            if (*(byte*)((nint)self + 1584 + *(short*)((nint)self + 38476) * 144 + 32) == 1
                && (lv1 == 0 || lv1 == *(sbyte*)((nint)self + 1584 + *(short*)((nint)self + 38476) * 144 + 33))
                && (lv2 == 0 || lv2 == *(sbyte*)((nint)self + 1584 + *(short*)((nint)self + 38476) * 144 + 34)))
            {
                *unit_pointa = *(short*)((nint)self + 38476);
                *(short*)((nint)self + 38476) = (short)(*(short*)((nint)self + 38476) + 1);
                result = 1;
                break;
            }
            *(short*)((nint)self + 38476) = (short)(*(short*)((nint)self + 38476) + 1);
        }
        return result != 0;
    }

    [SpecialName]
    public unsafe static Cflashbrush* flashbrush_init(Cflashbrush* self)
    {
        return self;
    }

    public unsafe static void flashbrush_destroy(Cflashbrush* self)
    {
    }

    /// <summary>
    /// Returns a direction from the first point to the second, in 512 steps per turn. From (0,0),
    /// (10,0) gives 512, (0,10) gives 128, (-10,0) gives 256 and (0,-10) gives 384. The smaller of
    /// |dx| and |dy| over the larger picks an index 0..50, which is placed at entry 50 plus or
    /// minus that index. The table used is chosen by the major axis and its sign.
    /// </summary>
    public unsafe static int e_math_get_angle(Ce_math* self, int x_1, int y_1, int x_2, int y_2)
    {
        int dx = abs(x_2 - x_1);
        int dy = abs(y_2 - y_1);
        int sign_x;
        if (x_2 - x_1 >= 0)
        {
            sign_x = 1;
        }
        else
        {
            sign_x = -1;
        }
        int sign_y;
        // sign_y is positive when y_2 is not greater than y_1, the opposite sense to sign_x.
        if (y_1 - y_2 >= 0)
        {
            sign_y = 1;
        }
        else
        {
            sign_y = -1;
        }
        int minor;
        int major;
        int axis;
        if (dx > dy)
        {
            major = dx;
            minor = dy;
            axis = 1;
        }
        else
        {
            major = dy;
            minor = dx;
            axis = 2;
        }
        // Example: dx 10 and dy 5 give 5/10*50 + 0.5 = 25.5, so index 25. Equal points make the
        // ratio 0/0.
        int index = (int)((double)minor / (double)major * 50.0 + 0.5);
        int angle;
        if (axis == 1)
        {
            if (sign_x == -1)
            {
                angle = (int)(*(float*)((nint)self + 4104 + (index * sign_y + 50) * 4));
            }
            else
            {
                angle = (int)(*(float*)((nint)self + 4508 + (index * sign_y + 50) * 4));
            }
        }
        else if (sign_y == -1)
        {
            angle = (int)(*(float*)((nint)self + 4912 + (index * sign_x + 50) * 4));
        }
        else
        {
            angle = (int)(*(float*)((nint)self + 5316 + (index * sign_x + 50) * 4));
        }
        return angle;
    }

    /// <summary>
    /// Euclidean distance, truncated toward zero: (0,0) to (3,4) gives 5, and (0,0) to (1,1) gives
    /// 1 from 1.414.
    /// </summary>
    public unsafe static int e_math_get_distance(Ce_math* self, int x_1, int y_1, int x_2, int y_2)
    {
        int dx = x_2 - x_1;
        int dy = y_2 - y_1;
        return (int)sqrt((double)dx * (double)dx + dy * dy);
    }

    /// <summary>
    /// Sum of gun_level and now_shiftlevel, capped at 15, with no lower cap.
    /// </summary>
    public static short get_weponlevel()
    {
        short level = (short)(gun_level + now_shiftlevel);
        if (level > 15)
        {
            level = 15;
        }
        return level;
    }

    /// <summary>
    /// Sets gun_charge and gun_span from the same capped level. At level 0, power is 12.5 and
    /// charge 2048, so span is (5000/(12.5/2) + 50)/100 = 8.5, stored as 8. At level 15, charge is
    /// 4103 and span comes to 4.
    /// </summary>
    public static void wepon_create()
    {
        float level = gun_level + now_shiftlevel;
        if (level > 15f)
        {
            level = 15f;
        }
        // Example at level 10: power 37.5 and charge 3418, so charge/1024 is about 3.338 and power
        // over that about 11.235. 5000 over that is about 445.0, and span is (445.0 + 50)/100 =
        // 4.95, stored as 4.
        float power = (float)(2.5 * level + 12.5);
        gun_charge = (int)(137f * level + 2048f);
        gun_span = (int)((5000f / (power / (float)((float)gun_charge / 1024.0)) + 50f) / 100f);
    }

    public static void lib_return()
    {
    }

    /// <summary>
    /// Edge-triggered press test over two keys. It returns true on the first call after either key
    /// goes down and false while one stays held. It rearms only when both keys are up, which clears
    /// l_key.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool l_key_check()
    {
        if (GetKeyState(1) >> 1 == 0 && GetKeyState(90) >> 1 == 0)
        {
            l_key = false;
            return false;
        }
        if (l_key)
        {
            return false;
        }
        l_key = true;
        return true;
    }

    public static void enemy_bom(short x, short y, short bc, sbyte type)
    {
        create_bomb(x, y, bc, type);
    }

    /// <summary>
    /// Bands combo into a multiplier: below 2 gives 1, 2..3 gives 2, 4..7 gives 3, and 8 and up
    /// gives 4.
    /// </summary>
    public static float get_comborate()
    {
        if (combo < 2)
        {
            return 1f;
        }
        if (combo < 4)
        {
            return 2f;
        }
        if (combo < 8)
        {
            return 3f;
        }
        return 4f;
    }

    /// <summary>
    /// Same banding on cain, with limits 25, 50 and 100; for example, 60 gives 3.
    /// </summary>
    public static float get_cainrate()
    {
        if (cain < 25)
        {
            return 1f;
        }
        if (cain < 50)
        {
            return 2f;
        }
        if (cain < 100)
        {
            return 3f;
        }
        return 4f;
    }

    /// <summary>
    /// Bands height in steps of 120: below 120, negatives included, gives 100; 120..239 gives 200;
    /// 240..359 gives 300; anything higher gives 400.
    /// </summary>
    public static short get_heightrate(short height)
    {
        if (height < 120)
        {
            return 100;
        }
        if (height < 240)
        {
            return 200;
        }
        if (height < 360)
        {
            return 300;
        }
        return 400;
    }

    public static void set_sp_wait(short tp)
    {
        sp_guntype = tp;
    }

    [SpecialName]
    public unsafe static Ck_industry* k_industry_init(Ck_industry* self)
    {
        return self;
    }

    public unsafe static void k_industry_destroy(Ck_industry* self)
    {
    }

    /// <summary>
    /// Zeroes counters and states and loads the thresholds, then writes the entry list through the
    /// cursor. set_pointa jumps to an index, and each add fills one 8-byte entry and moves on.
    /// Blocks start at 1, 7, 12, 18 and 25; the last block of 20 ends at entry 44, the last entry
    /// lib_buffer_check scores.
    /// </summary>
    [SpecialName]
    public unsafe static Clib_buffer* lib_buffer_init(Clib_buffer* self)
    {
        lib_buffer_clear_counts(self);
        lib_buffer_init_full_thresholds(self);
        lib_buffer_init_partial_thresholds(self);
        lib_buffer_clear_states(self);
        lib_buffer_clear_item_counts(self);
        lib_buffer_clear_items(self);
        lib_buffer_clear_pointa(self);
        lib_buffer_set_pointa(self, 1);
        // An entry with no items needs 0 points, so lib_buffer_check marks entries 1, 18 and 25 as
        // met on its first run.
        lib_buffer_add(self);
        lib_buffer_add(self, 35, 36, 37, 38);
        lib_buffer_add(self, 163, 164);
        lib_buffer_add(self, 70, 71, 72, 73);
        lib_buffer_add(self, 17, 22, 27);
        lib_buffer_add(self, 125, 126, 127, 128);
        lib_buffer_set_pointa(self, 7);
        lib_buffer_add(self, 5, 10, 15);
        lib_buffer_add(self, 75, 76, 77, 78);
        lib_buffer_add(self, 12, 13);
        lib_buffer_add(self, 85, 86, 87, 88);
        lib_buffer_add(self, 140, 141, 142, 143);
        lib_buffer_set_pointa(self, 12);
        lib_buffer_add(self, 30, 31, 32, 33);
        lib_buffer_add(self, 60, 61, 62, 63);
        lib_buffer_add(self, 90, 91, 92, 93);
        lib_buffer_add(self, 20, 24);
        lib_buffer_add(self, 25);
        lib_buffer_add(self, 155, 156);
        lib_buffer_set_pointa(self, 18);
        lib_buffer_add(self);
        lib_buffer_add(self, 65, 66, 67, 68);
        lib_buffer_add(self, 80, 81, 82, 83);
        lib_buffer_add(self, 110, 111, 112, 113);
        lib_buffer_add(self, 26, 29);
        lib_buffer_add(self, 120, 121, 122, 123);
        lib_buffer_add(self, 165, 166);
        lib_buffer_set_pointa(self, 25);
        lib_buffer_add(self);
        lib_buffer_add(self, 45, 46, 47, 48);
        lib_buffer_add(self, 6, 7, 8);
        lib_buffer_add(self, 161, 162);
        lib_buffer_add(self, 50, 51, 52, 53);
        lib_buffer_add(self, 40, 41, 42, 43);
        lib_buffer_add(self, 55, 56, 57, 58);
        lib_buffer_add(self, 9, 14, 19);
        lib_buffer_add(self, 11, 16, 21);
        lib_buffer_add(self, 157, 158);
        lib_buffer_add(self, 80, 81, 82, 83);
        lib_buffer_add(self, 100, 101, 102, 103);
        lib_buffer_add(self, 159, 160);
        lib_buffer_add(self, 125, 126, 127, 128);
        lib_buffer_add(self, 18, 23, 28);
        lib_buffer_add(self, 115, 116, 117, 118);
        lib_buffer_add(self, 145, 146, 147, 148);
        lib_buffer_add(self, 135, 136, 137, 138);
        lib_buffer_add(self, 145, 146, 147, 148);
        lib_buffer_add(self, 130, 131, 132, 133);
        return self;
    }

    public unsafe static void lib_buffer_destroy(Clib_buffer* self)
    {
    }

    /// <summary>
    /// Entries are 8 bytes at 2160: state +0, item count +1, and up to five item ids at +3..+7,
    /// each stored as a signed byte. Every overload resets the state to 0 and moves the cursor at
    /// 2780 on by one.
    /// </summary>
    public unsafe static void lib_buffer_add(Clib_buffer* self)
    {
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8) = 0;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 1) = 0;
        *(short*)((nint)self + 2780) = (short)(*(short*)((nint)self + 2780) + 1);
    }

    public unsafe static void lib_buffer_add(Clib_buffer* self, short t1)
    {
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8) = 0;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 1) = 1;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 3) = (sbyte)t1;
        *(short*)((nint)self + 2780) = (short)(*(short*)((nint)self + 2780) + 1);
    }

    public unsafe static void lib_buffer_add(Clib_buffer* self, short t1, short t2)
    {
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8) = 0;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 1) = 2;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 3) = (sbyte)t1;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 4) = (sbyte)t2;
        *(short*)((nint)self + 2780) = (short)(*(short*)((nint)self + 2780) + 1);
    }

    public unsafe static void lib_buffer_add(Clib_buffer* self, short t1, short t2, short t3)
    {
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8) = 0;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 1) = 3;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 3) = (sbyte)t1;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 4) = (sbyte)t2;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 5) = (sbyte)t3;
        *(short*)((nint)self + 2780) = (short)(*(short*)((nint)self + 2780) + 1);
    }

    public unsafe static void lib_buffer_add(Clib_buffer* self, short t1, short t2, short t3, short t4)
    {
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8) = 0;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 1) = 4;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 3) = (sbyte)t1;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 4) = (sbyte)t2;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 5) = (sbyte)t3;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 6) = (sbyte)t4;
        *(short*)((nint)self + 2780) = (short)(*(short*)((nint)self + 2780) + 1);
    }

    public unsafe static void lib_buffer_add(Clib_buffer* self, short t1, short t2, short t3, short t4, short t5)
    {
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8) = 0;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 1) = 5;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 3) = (sbyte)t1;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 4) = (sbyte)t2;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 5) = (sbyte)t3;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 6) = (sbyte)t4;
        *(sbyte*)((nint)self + 2160 + *(short*)((nint)self + 2780) * 8 + 7) = (sbyte)t5;
        *(short*)((nint)self + 2780) = (short)(*(short*)((nint)self + 2780) + 1);
    }

    public unsafe static void lib_buffer_set_pointa(Clib_buffer* self, short num)
    {
        *(short*)((nint)self + 2780) = num;
    }

    /// <summary>
    /// Scores entries 1..44 that are in state 0 or 1; state 3 drops to 2 on the next run, state 2
    /// stays, and negative states are skipped. An item earns 2 points when its counter at item*4
    /// reaches its full threshold at 720, and 1 when it reaches its partial threshold at 1440.
    /// Enough points give state 2, or 3 when mode is nonzero; at least half give state 1. Example:
    /// four items need 6, and two full plus one partial make 5, which is at least 3, so state 1.
    /// </summary>
    public unsafe static void lib_buffer_check(Clib_buffer* self, short mode)
    {
        short need = 0;
        for (short i = 1; i <= 44; i = (short)(i + 1))
        {
            int state = *(sbyte*)((nint)self + 2160 + i * 8);
            if (state < 0)
            {
                continue;
            }
            if (state > 1)
            {
                if (state == 3)
                {
                    *(sbyte*)((nint)self + 2160 + i * 8) = 2;
                }
                continue;
            }
            short point = 0;
            // The need for 1..4 items is 2, 4, 5 and 6 points, so three items can pass with one of
            // them only partial.
            switch (*(sbyte*)((nint)self + 2160 + i * 8 + 1))
            {
            case 0:
                need = 0;
                break;
            case 1:
                need = 2;
                break;
            case 2:
                need = 4;
                break;
            case 3:
                need = 5;
                break;
            case 4:
                need = 6;
                break;
            }
            for (short j = 0; j < *(sbyte*)((nint)self + 2160 + i * 8 + 1); j = (short)(j + 1))
            {
                // Item ids above 127, such as 163, survive the signed store in lib_buffer_add
                // because they are read back unsigned here.
                short item = *(byte*)((nint)self + 2160 + i * 8 + 2 + (j + 1));
                if (*(int*)((nint)self + item * 4) >= *(int*)((nint)self + 720 + item * 4))
                {
                    point = (short)(point + 2);
                }
                else if (*(int*)((nint)self + item * 4) >= *(int*)((nint)self + 1440 + item * 4))
                {
                    point = (short)(point + 1);
                }
            }
            if (point >= need)
            {
                if (mode == 0)
                {
                    *(sbyte*)((nint)self + 2160 + i * 8) = 2;
                }
                else
                {
                    *(sbyte*)((nint)self + 2160 + i * 8) = 3;
                }
            }
            else if (point >= need / 2)
            {
                *(sbyte*)((nint)self + 2160 + i * 8) = 1;
            }
        }
    }

    [SpecialName]
    public unsafe static Cliblist* liblist_init(Cliblist* self)
    {
        return self;
    }

    public unsafe static void liblist_destroy(Cliblist* self)
    {
    }

    [SpecialName]
    public unsafe static Copwall* opwall_init(Copwall* self)
    {
        return self;
    }

    public unsafe static void opwall_destroy(Copwall* self)
    {
    }

    [SpecialName]
    public unsafe static Crecorder* recorder_init(Crecorder* self)
    {
        return self;
    }

    public unsafe static void recorder_destroy(Crecorder* self)
    {
    }

    /// <summary>
    /// Sets only the enable flag at 3336 that s_industry_play checks.
    /// </summary>
    [SpecialName]
    public unsafe static Cs_industry* s_industry_init(Cs_industry* self)
    {
        *(short*)((nint)self + 3336) = 1;
        return self;
    }

    public unsafe static void s_industry_destroy(Cs_industry* self)
    {
    }

    /// <summary>
    /// Sound entries are 40 bytes at 768: the name played with PlaySoundA at +0, a length in
    /// milliseconds at +32 and a priority at +36. These are compared with the priority at 3330 and
    /// the end tick at 3332 of the last sound started. With power 0, a sound whose priority value
    /// is above the current one waits for the current end. One with an equal value also waits until
    /// no more than its own length minus 100 ms remains before that end. Nonzero power always
    /// plays.
    /// </summary>
    public unsafe static void s_industry_play(Cs_industry* self, short nomber, sbyte power)
    {
        if (*(short*)((nint)self + 3336) == 0)
        {
        }
        else
        {
            int now = (int)GetTickCount();
            // Example: the current sound has priority 3 and ends at 5000. The same 1000 ms sound
            // asked for at 4050 fails, since 5000 - 1000 + 100 = 4100, and passes from 4100 on. A
            // priority 1 sound passes both tests at any time.
            if ((power != 0 || *(int*)((nint)self + 768 + nomber * 40 + 36) <= *(short*)((nint)self + 3330) || now >= *(int*)((nint)self + 3332)) && (power != 0 || *(int*)((nint)self + 768 + nomber * 40 + 36) != *(short*)((nint)self + 3330) || now >= *(int*)((nint)self + 3332) - *(int*)((nint)self + 768 + nomber * 40 + 32) + 100))
            {
                *(int*)((nint)self + 3332) = now + *(int*)((nint)self + 768 + nomber * 40 + 32);
                *(short*)((nint)self + 3330) = (short)(*(int*)((nint)self + 768 + nomber * 40 + 36));
                // The new sound's length and priority become the current ones only when it
                // actually starts.
                PlaySoundA((sbyte*)((nint)self + 768 + nomber * 40), null, 131073u);
            }
        }
    }

    /// <summary>
    /// Queues sound number to play after count calls of s_industry_update, in the first of 64
    /// twelve-byte slots whose used byte is 0: used +0, countdown +4, sound +8. The scan stops at
    /// 63, so a full queue shows up as slot 63 being used, and the request is then dropped;
    /// otherwise slot 63 takes it.
    /// </summary>
    public unsafe static void s_industry_reserve(Cs_industry* self, short number, short count)
    {
        short i = 0;
        sbyte used = *(sbyte*)((nint)self + i * 12);
        while (used != 0 && i < 63)
        {
            i = (short)(i + 1);
            used = *(sbyte*)((nint)self + i * 12);
        }
        if (i == 63 && *(sbyte*)((nint)self + 756) == 1)
        {
            return;
        }
        *(sbyte*)((nint)self + i * 12) = 1;
        *(int*)((nint)self + i * 12 + 4) = count;
        *(sbyte*)((nint)self + i * 12 + 8) = (sbyte)number;
    }

    /// <summary>
    /// Counts each used slot down by one and plays it with power 0 when its count reaches 0 or
    /// below, so counts 0 and 1 both fire on the next call. Queued sounds still pass through play's
    /// priority test and may be skipped.
    /// </summary>
    public unsafe static void s_industry_update(Cs_industry* self)
    {
        for (short slot = 0; slot < 64; slot = (short)(slot + 1))
        {
            if (*(sbyte*)((nint)self + slot * 12) == 1)
            {
                *(int*)((nint)self + slot * 12 + 4) = *(int*)((nint)self + slot * 12 + 4) - 1;
                if (*(int*)((nint)self + slot * 12 + 4) <= 0)
                {
                    *(sbyte*)((nint)self + slot * 12) = 0;
                    // The slot is freed before the play call, so a sound refused by the priority
                    // test is not tried again.
                    s_industry_play(self, *(sbyte*)((nint)self + slot * 12 + 8), 0);
                }
            }
        }
    }

    [SpecialName]
    public unsafe static Ct_industry* t_industry_init(Ct_industry* self)
    {
        return self;
    }

    public unsafe static void t_industry_destroy(Ct_industry* self)
    {
    }

    /// <summary>
    /// Starts the free-slot cursor at 1. Slot 0 is never handed out, since find_free and
    /// search_next begin at 1.
    /// </summary>
    [SpecialName]
    public unsafe static Cu_industry* u_industry_init(Cu_industry* self)
    {
        *(short*)((nint)self + 43060) = 1;
        return self;
    }

    public unsafe static void u_industry_destroy(Cu_industry* self)
    {
    }

    /// <summary>
    /// Walks slots 1..128 with its index kept at 43062, apart from the cursor at 43060 that
    /// creation moves, so units spawned inside the loop do not disturb the walk. A child placed
    /// above its parent's index is updated in the same pass. A unit with wait left only counts wait
    /// down. Otherwise flash drops toward 0, a positive count runs down, and the unit moves by its
    /// speed and is culled when area checking is on.
    /// </summary>
    public unsafe static void u_industry_update(Cu_industry* self)
    {
        for (*(short*)((nint)self + 43062) = 1; *(short*)((nint)self + 43062) <= 128; *(short*)((nint)self + 43062) = (short)(*(short*)((nint)self + 43062) + 1))
        {
            if (*(byte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 8) != 0)
            {
                if (*(short*)((nint)self + *(short*)((nint)self + 43062) * 36 + 28) > 0)
                {
                    *(short*)((nint)self + *(short*)((nint)self + 43062) * 36 + 28) = (short)(*(short*)((nint)self + *(short*)((nint)self + 43062) * 36 + 28) - 1);
                    continue;
                }
                *(short*)((nint)self + *(short*)((nint)self + 43062) * 36 + 26) = (short)(*(short*)((nint)self + *(short*)((nint)self + 43062) * 36 + 26) - (*(short*)((nint)self + *(short*)((nint)self + 43062) * 36 + 26) > 0 ? 1 : 0));
                // A count of 0 means no timer. When a positive count reaches 0, the unit is
                // deleted if delete-on-expire at 43051 is set. Otherwise it spawns units of its
                // entry's spawn type, then switches to the next type and status when one is set.
                if (*(short*)((nint)self + *(short*)((nint)self + 43062) * 36 + 24) > 0)
                {
                    *(short*)((nint)self + *(short*)((nint)self + 43062) * 36 + 24) = (short)(*(short*)((nint)self + *(short*)((nint)self + 43062) * 36 + 24) - 1);
                    if (*(short*)((nint)self + *(short*)((nint)self + 43062) * 36 + 24) <= 0)
                    {
                        if (*(byte*)((nint)self + 43051) != 0 && *(short*)((nint)self + *(short*)((nint)self + 43062) * 36 + 24) <= 0)
                        {
                            u_industry_delete(self, *(short*)((nint)self + 43062));
                            continue;
                        }
                        // Spawns one unit of the spawn type for each status from +3 to +4, at the
                        // parent's position: statuses 2..4 give three units. Each starts with zero
                        // speed unless its own entry sets one through u_industry_create.
                        if (*(sbyte*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 13) * 32 + 2) > 0)
                        {
                            for (short status = *(sbyte*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 13) * 32 + 3); status <= *(sbyte*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 13) * 32 + 4); status = (short)(status + 1))
                            {
                                u_industry_create(self, *(sbyte*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 13) * 32 + 2), (sbyte)status, *(float*)((nint)self + *(short*)((nint)self + 43062) * 36), *(float*)((nint)self + *(short*)((nint)self + 43062) * 36 + 4), 0, 0, 0, 0f, 0f, 0, 0);
                            }
                        }
                        // A next type above 0 moves the unit to that type and status and reloads
                        // its fields through apply_status, which restarts the count from the new
                        // entry.
                        if (*(sbyte*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 13) * 32) > 0)
                        {
                            short next_type = *(sbyte*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 13) * 32);
                            short next_status = *(sbyte*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 13) * 32 + 1);
                            *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 12) = (sbyte)next_type;
                            *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 13) = (sbyte)next_status;
                            u_industry_apply_status(self, *(short*)((nint)self + 43062));
                        }
                    }
                }
                *(float*)((nint)self + *(short*)((nint)self + 43062) * 36) = *(float*)((nint)self + *(short*)((nint)self + 43062) * 36) + *(float*)((nint)self + *(short*)((nint)self + 43062) * 36 + 16);
                *(float*)((nint)self + *(short*)((nint)self + 43062) * 36 + 4) = *(float*)((nint)self + *(short*)((nint)self + 43062) * 36 + 4) + *(float*)((nint)self + *(short*)((nint)self + 43062) * 36 + 20);
                // The box is the position plus and minus size_x and size_y from the unit's entry,
                // and the unit is deleted once the box lies wholly outside the area. With size_x 8
                // and an area starting at x 0, a unit at x -9 is deleted and one at -8 is kept.
                if (*(byte*)((nint)self + 43050) != 0)
                {
                    if (*(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 13) * 32 + 6) + *(float*)((nint)self + *(short*)((nint)self + 43062) * 36) < *(short*)((nint)self + 43052) || *(float*)((nint)self + *(short*)((nint)self + 43062) * 36) - *(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 13) * 32 + 6) > *(short*)((nint)self + 43056) || *(float*)((nint)self + *(short*)((nint)self + 43062) * 36 + 4) + *(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 13) * 32 + 8) < *(short*)((nint)self + 43054) || *(float*)((nint)self + *(short*)((nint)self + 43062) * 36 + 4) - *(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43062) * 36 + 13) * 32 + 8) > *(short*)((nint)self + 43058))
                    {
                        u_industry_delete(self, *(short*)((nint)self + 43062));
                        continue;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The slot written is the cursor that find_free leaves in 43060; when all 128 are live,
    /// nothing is written and 0 is returned. Counts in 43044 and the status fields come from
    /// apply_status, so the table for the type and status must be set first.
    /// </summary>
    public unsafe static short u_industry_create(Cu_industry* self, sbyte in_type, sbyte in_status, float in_x, float in_y, short in_count, short in_flash, short in_hp, float in_mx, float in_my, short in_wait, short in_sub)
    {
        if (u_industry_find_free(self) == 0)
        {
            return 0;
        }
        *(sbyte*)((nint)self + *(short*)((nint)self + 43060) * 36 + 8) = 1;
        *(short*)((nint)self + *(short*)((nint)self + 43060) * 36 + 24) = in_count;
        *(short*)((nint)self + *(short*)((nint)self + 43060) * 36 + 26) = in_flash;
        *(short*)((nint)self + *(short*)((nint)self + 43060) * 36 + 10) = in_hp;
        *(float*)((nint)self + *(short*)((nint)self + 43060) * 36 + 16) = in_mx;
        *(float*)((nint)self + *(short*)((nint)self + 43060) * 36 + 20) = in_my;
        *(sbyte*)((nint)self + *(short*)((nint)self + 43060) * 36 + 12) = in_type;
        *(sbyte*)((nint)self + *(short*)((nint)self + 43060) * 36 + 13) = in_status;
        *(short*)((nint)self + *(short*)((nint)self + 43060) * 36 + 28) = in_wait;
        *(float*)((nint)self + *(short*)((nint)self + 43060) * 36) = in_x;
        *(float*)((nint)self + *(short*)((nint)self + 43060) * 36 + 4) = in_y;
        *(short*)((nint)self + 43044) = (short)(*(short*)((nint)self + 43044) + 1);
        *(short*)((nint)self + *(short*)((nint)self + 43060) * 36 + 30) = in_sub;
        u_industry_apply_status(self, *(short*)((nint)self + 43060));
        return *(short*)((nint)self + 43060);
    }

    /// <summary>
    /// Clears the live byte and lowers the live count at 43044, which find_free compares with 128.
    /// </summary>
    public unsafe static void u_industry_delete(Cu_industry* self, short pointa)
    {
        *(sbyte*)((nint)self + pointa * 36 + 8) = 0;
        *(short*)((nint)self + 43044) = (short)(*(short*)((nint)self + 43044) - 1);
    }

    /// <summary>
    /// Returns 0 when the live count is 128 or more. Otherwise it scans from 1 for the first clear
    /// live byte and leaves that index in 43060, where u_industry_create writes.
    /// </summary>
    public unsafe static short u_industry_find_free(Cu_industry* self)
    {
        short result;
        if (*(short*)((nint)self + 43044) >= 128)
        {
            result = 0;
        }
        else
        {
            for (*(short*)((nint)self + 43060) = 1; *(byte*)((nint)self + *(short*)((nint)self + 43060) * 36 + 8) != 0; *(short*)((nint)self + 43060) = (short)(*(short*)((nint)self + 43060) + 1))
            {
            }
            result = *(short*)((nint)self + 43060);
        }
        return result;
    }

    /// <summary>
    /// Rewinds the search cursor at 43046 to 0, so the next search_next starts at slot 1, and
    /// zeroes the call counter at 43048.
    /// </summary>
    public unsafe static short u_industry_reset_search(Cu_industry* self)
    {
        *(short*)((nint)self + 43048) = 0;
        *(short*)((nint)self + 43046) = 0;
        return 0;
    }

    /// <summary>
    /// Returns the next live unit from the search cursor whose chosen field lies in p1..p2
    /// inclusive, or 0 when the search runs out. tirget 1 reads x and 2 reads y, both truncated; 4
    /// reads count, 5 hp and 6 type. Example: tirget 5 with 1 and 10 finds units with hp 1 to 10.
    /// The cursor keeps moving, so repeated calls return successive matches until the next reset.
    /// </summary>
    public unsafe static short u_industry_search_value(Cu_industry* self, short tirget, short p1, short p2)
    {
        while (true)
        {
            *(short*)((nint)self + 43064) = u_industry_search_next(self);
            if (*(short*)((nint)self + 43064) == 0)
            {
                return 0;
            }
            switch (tirget - 1)
            {
            case 0:
                *(short*)((nint)self + 43066) = (short)(int)(*(float*)((nint)self + *(short*)((nint)self + 43064) * 36));
                break;
            case 1:
                *(short*)((nint)self + 43066) = (short)(int)(*(float*)((nint)self + *(short*)((nint)self + 43064) * 36 + 4));
                break;
            case 3:
                *(short*)((nint)self + 43066) = *(short*)((nint)self + *(short*)((nint)self + 43064) * 36 + 24);
                break;
            case 4:
                *(short*)((nint)self + 43066) = *(short*)((nint)self + *(short*)((nint)self + 43064) * 36 + 10);
                break;
            case 5:
                *(short*)((nint)self + 43066) = *(sbyte*)((nint)self + *(short*)((nint)self + 43064) * 36 + 12);
                break;
            }
            if (*(short*)((nint)self + 43066) >= p1 && *(short*)((nint)self + 43066) <= p2)
            {
                return *(short*)((nint)self + 43064);
            }
        }
    }

    /// <summary>
    /// Returns the next live unit whose box, its position plus and minus its entry's size, passes
    /// the test: 1 overlaps the rect (touching counts), 2 lies inside it, 3 covers it. Any other
    /// check_type accepts every live unit. A result of 0 means the search ran out.
    /// </summary>
    public unsafe static short u_industry_search_rect(Cu_industry* self, short x1, short y1, short x2, short y2, short check_type)
    {
        while (true)
        {
            *(short*)((nint)self + 43068) = u_industry_search_next(self);
            if (*(short*)((nint)self + 43068) == 0)
            {
                break;
            }
            switch (check_type)
            {
            case 1:
                // Example for test 1: x 50 with size_x 10 against rect x 55..100 overlaps, since
                // 60 is not below 55. Test 2 rejects the same unit because 40 is below 55.
                if (*(float*)((nint)self + *(short*)((nint)self + 43068) * 36) + *(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 13) * 32 + 6) < x1 || *(float*)((nint)self + *(short*)((nint)self + 43068) * 36) - *(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 13) * 32 + 6) > x2 || *(float*)((nint)self + *(short*)((nint)self + 43068) * 36 + 4) + *(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 13) * 32 + 8) < y1 || *(float*)((nint)self + *(short*)((nint)self + 43068) * 36 + 4) - *(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 13) * 32 + 8) > y2)
                {
                    continue;
                }
                return *(short*)((nint)self + 43068);
            case 2:
                if (*(float*)((nint)self + *(short*)((nint)self + 43068) * 36) - *(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 13) * 32 + 6) < x1 || *(float*)((nint)self + *(short*)((nint)self + 43068) * 36) + *(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 13) * 32 + 6) > x2 || *(float*)((nint)self + *(short*)((nint)self + 43068) * 36 + 4) - *(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 13) * 32 + 8) < y1 || *(float*)((nint)self + *(short*)((nint)self + 43068) * 36 + 4) + *(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 13) * 32 + 8) > y2)
                {
                    continue;
                }
                return *(short*)((nint)self + 43068);
            case 3:
                if (!(*(float*)((nint)self + *(short*)((nint)self + 43068) * 36) - *(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 13) * 32 + 6) > x1) && !(*(float*)((nint)self + *(short*)((nint)self + 43068) * 36) + *(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 13) * 32 + 6) < x2) && !(*(float*)((nint)self + *(short*)((nint)self + 43068) * 36 + 4) - *(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 13) * 32 + 8) > y1) && !(*(float*)((nint)self + *(short*)((nint)self + 43068) * 36 + 4) + *(short*)((nint)self + 4644 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 12) * 1280 + *(sbyte*)((nint)self + *(short*)((nint)self + 43068) * 36 + 13) * 32 + 8) < y2))
                {
                    return *(short*)((nint)self + 43068);
                }
                break;
            default:
                return *(short*)((nint)self + 43068);
            }
        }
        return *(short*)((nint)self + 43068);
    }

    /// <summary>
    /// Sets the area that u_industry_update culls against while check type 3 is on; the x and y
    /// values are stored interleaved at 43052..43058.
    /// </summary>
    public unsafe static void u_industry_set_area(Cu_industry* self, short x1, short y1, short x2, short y2)
    {
        *(short*)((nint)self + 43052) = x1;
        *(short*)((nint)self + 43056) = x2;
        *(short*)((nint)self + 43054) = y1;
        *(short*)((nint)self + 43058) = y2;
    }

    /// <summary>
    /// Types 3 and 4 turn area culling on and off, 1 and 2 turn delete-on-expire on and off, and
    /// other values change nothing.
    /// </summary>
    public unsafe static void u_industry_set_check(Cu_industry* self, short check_type)
    {
        if (check_type == 3)
        {
            *(sbyte*)((nint)self + 43050) = 1;
        }
        if (check_type == 4)
        {
            *(sbyte*)((nint)self + 43050) = 0;
        }
        if (check_type == 1)
        {
            *(sbyte*)((nint)self + 43051) = 1;
        }
        if (check_type == 2)
        {
            *(sbyte*)((nint)self + 43051) = 0;
        }
    }

    /// <summary>
    /// Moves the cursor at 43046 to the next slot whose live byte is set and returns it, or returns
    /// 0 once the cursor is at 128 or runs past it. The counter at 43048 rises once per call made
    /// before the cursor reaches 128.
    /// </summary>
    public unsafe static short u_industry_search_next(Cu_industry* self)
    {
        short result;
        if (*(short*)((nint)self + 43046) >= 128)
        {
            result = 0;
        }
        else
        {
            *(short*)((nint)self + 43046) = (short)(*(short*)((nint)self + 43046) + 1);
            *(short*)((nint)self + 43048) = (short)(*(short*)((nint)self + 43048) + 1);
            while (*(byte*)((nint)self + *(short*)((nint)self + 43046) * 36 + 8) == 0)
            {
                *(short*)((nint)self + 43046) = (short)(*(short*)((nint)self + 43046) + 1);
                if (*(short*)((nint)self + 43046) > 128)
                {
                    return 0;
                }
            }
            result = *(short*)((nint)self + 43046);
        }
        return result;
    }

    /// <summary>
    /// Loads a unit's fields from its entry, 32 bytes at 4644 + type*1280 + status*32, and marks
    /// the unit live. Count is always replaced, so the in_count given to u_industry_create does not
    /// survive. Hp, sub and wait change only when the entry's value is nonzero, and speed only when
    /// either component is nonzero. Example: entry hp 0 keeps a unit's hp of 5, while entry hp 20
    /// sets it to 20.
    /// </summary>
    public unsafe static void u_industry_apply_status(Cu_industry* self, short pointa)
    {
        *(short*)((nint)self + 43070) = *(sbyte*)((nint)self + pointa * 36 + 12);
        *(short*)((nint)self + 43072) = *(sbyte*)((nint)self + pointa * 36 + 13);
        *(sbyte*)((nint)self + pointa * 36 + 8) = 1;
        *(short*)((nint)self + pointa * 36 + 24) = *(short*)((nint)self + 4644 + *(short*)((nint)self + 43070) * 1280 + *(short*)((nint)self + 43072) * 32 + 18);
        short hp = (short)(((int)*(short*)((nint)self + 4644 + *(short*)((nint)self + 43070) * 1280 + *(short*)((nint)self + 43072) * 32 + 16) != 0) ? *(short*)((nint)self + 4644 + *(short*)((nint)self + 43070) * 1280 + *(short*)((nint)self + 43072) * 32 + 16) : *(short*)((nint)self + pointa * 36 + 10));
        *(short*)((nint)self + pointa * 36 + 10) = hp;
        short sub = (short)(((int)*(short*)((nint)self + 4644 + *(short*)((nint)self + 43070) * 1280 + *(short*)((nint)self + 43072) * 32 + 10) != 0) ? *(short*)((nint)self + 4644 + *(short*)((nint)self + 43070) * 1280 + *(short*)((nint)self + 43072) * 32 + 10) : *(short*)((nint)self + pointa * 36 + 30));
        *(short*)((nint)self + pointa * 36 + 30) = sub;
        short wait = (short)(((int)*(short*)((nint)self + 4644 + *(short*)((nint)self + 43070) * 1280 + *(short*)((nint)self + 43072) * 32 + 20) != 0) ? *(short*)((nint)self + 4644 + *(short*)((nint)self + 43070) * 1280 + *(short*)((nint)self + 43072) * 32 + 20) : *(short*)((nint)self + pointa * 36 + 28));
        *(short*)((nint)self + pointa * 36 + 28) = wait;
        float move_x = *(float*)((nint)self + 4644 + *(short*)((nint)self + 43070) * 1280 + *(short*)((nint)self + 43072) * 32 + 24);
        float move_y = *(float*)((nint)self + 4644 + *(short*)((nint)self + 43070) * 1280 + *(short*)((nint)self + 43072) * 32 + 28);
        if (move_x != 0f || move_y != 0f)
        {
            *(float*)((nint)self + pointa * 36 + 16) = move_x;
            *(float*)((nint)self + pointa * 36 + 20) = move_y;
        }
    }

    /// <summary>
    /// Writes one entry: next type +0 and status +1 from in_c_type and in_c_status, spawn type +2,
    /// spawn status range +3..+4, size +6 and +8, sub1 +10, sub2 +12, hp +16, count +18, wait +20,
    /// and speed +24 and +28. Each type holds 40 entries of 32 bytes, so in_status must stay below
    /// 40.
    /// </summary>
    public unsafe static void u_industry_set_status(Cu_industry* self, sbyte in_type, sbyte in_status, sbyte in_c_type, sbyte in_c_status, short in_count, short in_hp, float in_move_x, float in_move_y, sbyte in_o_status1, sbyte in_o_status2, sbyte in_o_type, short in_size_x, short in_size_y, short in_sub1, short in_sub2, short in_wait)
    {
        *(sbyte*)((nint)self + 4644 + in_type * 1280 + in_status * 32 + 1) = in_c_status;
        *(sbyte*)((nint)self + 4644 + in_type * 1280 + in_status * 32) = in_c_type;
        *(short*)((nint)self + 4644 + in_type * 1280 + in_status * 32 + 18) = in_count;
        *(short*)((nint)self + 4644 + in_type * 1280 + in_status * 32 + 16) = in_hp;
        *(float*)((nint)self + 4644 + in_type * 1280 + in_status * 32 + 24) = in_move_x;
        *(float*)((nint)self + 4644 + in_type * 1280 + in_status * 32 + 28) = in_move_y;
        *(sbyte*)((nint)self + 4644 + in_type * 1280 + in_status * 32 + 3) = in_o_status1;
        *(sbyte*)((nint)self + 4644 + in_type * 1280 + in_status * 32 + 4) = in_o_status2;
        *(sbyte*)((nint)self + 4644 + in_type * 1280 + in_status * 32 + 2) = in_o_type;
        *(short*)((nint)self + 4644 + in_type * 1280 + in_status * 32 + 6) = in_size_x;
        *(short*)((nint)self + 4644 + in_type * 1280 + in_status * 32 + 8) = in_size_y;
        *(short*)((nint)self + 4644 + in_type * 1280 + in_status * 32 + 10) = in_sub1;
        *(short*)((nint)self + 4644 + in_type * 1280 + in_status * 32 + 12) = in_sub2;
        *(short*)((nint)self + 4644 + in_type * 1280 + in_status * 32 + 20) = in_wait;
    }
}
