/* Stand-in for what Windows gives the program (USER32, GDI32, KERNEL32, WINMM) on Mono away from
 * Windows: not Windows itself, only the functions that the program calls. GDI objects are small
 * integer handles, and drawing draws nothing; with WIN32_TRACE=1 each drawing call, BitBlt and
 * PlaySoundA prints one line on stderr. The window system is one window class, a message queue
 * and one frame timer; keys come from standard input, one byte a tick, and end of input closes
 * the window. Built by src/Program.csproj into libwin32.so. */
#include <ctype.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <time.h>
#include <unistd.h>

enum { WM_DESTROY = 2, WM_CLOSE = 16, WM_QUIT = 18, WM_KEYDOWN = 256, WM_KEYUP = 257, WM_TIMER = 275 };
enum { BRUSH = 1, PEN, BITMAP, DC, WINDOW };
enum { HANDLES = 65536, QUEUE = 256 };

typedef int (*WNDPROC)(intptr_t hwnd, uint32_t message, uint32_t wparam, int32_t lparam);

/* The 64-bit layouts of Windows, as src/NativeTypes.cs sizes them. */
typedef struct { intptr_t hwnd; uint32_t message; uint64_t wparam; int64_t lparam; uint32_t time; int32_t x, y, private_; } MSG;
typedef struct { uint32_t style; WNDPROC proc; int32_t class_extra, window_extra; void *instance, *icon, *cursor, *background; const char *menu, *name; } WNDCLASSA;
typedef struct { int32_t x, y; } POINT;

static char kind[HANDLES];
static intptr_t selected[HANDLES][3]; /* per DC: brush, pen, bitmap */
static intptr_t next_handle = 32;     /* 1..31: stock objects */
static WNDPROC class_proc;
static intptr_t window;
static MSG queue[QUEUE];
static int head, tail;
static char key_down[256];
static intptr_t timer_window;
static uint32_t timer_id, timer_elapse, next_tick;
static int timer_on, input_closed, byte_this_tick, key_up_due;

static intptr_t new_handle(char k)
{
    if (next_handle >= HANDLES)
        return 0;
    kind[next_handle] = k;
    return next_handle++;
}

static int tracing(void)
{
    const char *trace = getenv("WIN32_TRACE");
    return trace != NULL && trace[0] == '1';
}

static void trace_draw(const char *name, intptr_t hdc, const int *numbers, int count)
{
    if (!tracing())
        return;
    fprintf(stderr, "%s dc=%ld brush=%ld pen=%ld", name, (long)hdc, (long)selected[hdc][0], (long)selected[hdc][1]);
    for (int i = 0; i < count; i++)
        fprintf(stderr, " %d", numbers[i]);
    fputc('\n', stderr);
}

uint32_t GetTickCount(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (uint32_t)(now.tv_sec * 1000 + now.tv_nsec / 1000000);
}

intptr_t CreateSolidBrush(uint32_t color) { return new_handle(BRUSH); }

intptr_t CreatePen(int style, int width, uint32_t color) { return new_handle(PEN); }

intptr_t CreateCompatibleDC(intptr_t hdc) { return new_handle(DC); }

intptr_t CreateCompatibleBitmap(intptr_t hdc, int width, int height) { return new_handle(BITMAP); }

/* Stock objects are not deleted; a deleted handle is no longer selected or deleted again. */
int DeleteObject(intptr_t object)
{
    if (object < 32 || object >= HANDLES || kind[object] == 0)
        return 0;
    kind[object] = 0;
    return 1;
}

/* 0..5 are brushes, 6..8 pens (5 the null brush, 8 the null pen), the rest fonts and palettes. */
intptr_t GetStockObject(int object)
{
    if (object < 0 || object > 19)
        return 0;
    kind[object + 1] = object <= 5 ? BRUSH : object <= 8 ? PEN : 0;
    return object + 1;
}

intptr_t SelectObject(intptr_t hdc, intptr_t object)
{
    if (hdc <= 0 || hdc >= HANDLES || kind[hdc] != DC || object <= 0 || object >= HANDLES || kind[object] == 0 || kind[object] > BITMAP)
        return 0;
    intptr_t before = selected[hdc][kind[object] - 1];
    selected[hdc][kind[object] - 1] = object;
    return before;
}

int Rectangle(intptr_t hdc, int left, int top, int right, int bottom)
{
    int numbers[] = { left, top, right, bottom };
    trace_draw("Rectangle", hdc, numbers, 4);
    return 1;
}

int Ellipse(intptr_t hdc, int left, int top, int right, int bottom)
{
    int numbers[] = { left, top, right, bottom };
    trace_draw("Ellipse", hdc, numbers, 4);
    return 1;
}

int Polygon(intptr_t hdc, const POINT *points, int count)
{
    int numbers[16];
    for (int i = 0; i < count && i < 8; i++) {
        numbers[i * 2] = points[i].x;
        numbers[i * 2 + 1] = points[i].y;
    }
    trace_draw("Polygon", hdc, numbers, count < 8 ? count * 2 : 16);
    return 1;
}

int BitBlt(intptr_t hdc, int x, int y, int width, int height, intptr_t source, int source_x, int source_y, uint32_t rop)
{
    int numbers[] = { x, y, width, height, (int)source, source_x, source_y, (int)rop };
    trace_draw("BitBlt", hdc, numbers, 8);
    return 1;
}

int PlaySoundA(const char *sound, intptr_t module, uint32_t flags)
{
    if (tracing())
        fprintf(stderr, "PlaySoundA %s %u\n", sound, flags);
    return 1;
}

uint16_t RegisterClassA(const WNDCLASSA *window_class)
{
    class_proc = window_class->proc;
    return 1;
}

intptr_t CreateWindowExA(uint32_t ex_style, const char *class_name, const char *title, uint32_t style, int x, int y, int width, int height, intptr_t parent, intptr_t menu, intptr_t instance, void *param)
{
    window = new_handle(WINDOW);
    return window;
}

int ShowWindow(intptr_t hwnd, int show) { return 0; }

intptr_t GetDC(intptr_t hwnd) { return new_handle(DC); }

int PostMessageA(intptr_t hwnd, uint32_t message, uint32_t wparam, int32_t lparam)
{
    if ((tail + 1) % QUEUE == head)
        return 0;
    MSG msg = { hwnd, message, wparam, lparam, GetTickCount(), 0, 0, 0 };
    queue[tail] = msg;
    tail = (tail + 1) % QUEUE;
    return 1;
}

void PostQuitMessage(int code) { PostMessageA(0, WM_QUIT, (uint32_t)code, 0); }

uint32_t SetTimer(intptr_t hwnd, uint32_t id, uint32_t elapse, void *timer_proc)
{
    timer_window = hwnd;
    timer_id = id;
    timer_elapse = elapse;
    next_tick = GetTickCount() + elapse;
    timer_on = 1;
    return id;
}

int KillTimer(intptr_t hwnd, uint32_t id)
{
    timer_on = 0;
    return 1;
}

/* Waits for the next tick while reading at most one byte of standard input a tick: a byte is a key
 * pressed (WM_KEYDOWN), let go after the next WM_TIMER; end of input posts WM_CLOSE. */
static void wait_for_input_or_tick(void)
{
    uint32_t now = GetTickCount();
    int timeout = !timer_on ? -1 : (int32_t)(next_tick - now) > 0 ? (int)(next_tick - now) : 0;
    struct pollfd input = { 0, POLLIN, 0 };
    if (!input_closed && !byte_this_tick) {
        if (poll(&input, 1, timeout) > 0) {
            unsigned char byte;
            if (read(0, &byte, 1) == 1) {
                PostMessageA(window, WM_KEYDOWN, (uint32_t)toupper(byte), 0);
                byte_this_tick = 1;
                key_up_due = toupper(byte);
            } else {
                input_closed = 1;
                PostMessageA(window, WM_CLOSE, 0, 0);
            }
            return;
        }
    } else {
        poll(NULL, 0, timeout);
    }
    if (timer_on && (int32_t)(GetTickCount() - next_tick) >= 0) {
        PostMessageA(timer_window, WM_TIMER, timer_id, 0);
        next_tick = GetTickCount() + timer_elapse;
        byte_this_tick = 0;
        if (key_up_due) {
            PostMessageA(window, WM_KEYUP, (uint32_t)key_up_due, 0);
            key_up_due = 0;
        }
    }
}

int GetMessageA(MSG *msg, intptr_t hwnd, uint32_t filter_min, uint32_t filter_max)
{
    while (head == tail)
        wait_for_input_or_tick();
    *msg = queue[head];
    head = (head + 1) % QUEUE;
    if (msg->message == WM_KEYDOWN || msg->message == WM_KEYUP)
        key_down[msg->wparam & 255] = msg->message == WM_KEYDOWN;
    return msg->message != WM_QUIT;
}

short GetKeyState(int key) { return key_down[key & 255] ? (short)0x8000 : 0; }

int DispatchMessageA(const MSG *msg)
{
    if (msg->hwnd == 0 || class_proc == NULL)
        return 0;
    return class_proc(msg->hwnd, msg->message, (uint32_t)msg->wparam, (int32_t)msg->lparam);
}

int DefWindowProcA(intptr_t hwnd, uint32_t message, uint32_t wparam, int32_t lparam)
{
    if (message == WM_CLOSE)
        class_proc(hwnd, WM_DESTROY, 0, 0);
    return 0;
}
