/*
 * STAND-IN FOR THE WINDOWS HOST, not project code: the few functions of User32.dll, Shell32.dll
 * and Kernel32.dll that the project's DllImports call, for running under Mono on Linux with X11
 * (Xvfb). Mono's dllmap (MelneZa.Universal.dll.config, aihotkey.exe.config here) points those DLL
 * names at libwin32stub.so, built by the Makefile beside this file.
 *
 * Window handles are X11 window ids. Under Mono a Form's Handle is its client window, whose
 * top-level window is the child of the root above it. No window manager is assumed: everything is
 * plain Xlib on the display named by $DISPLAY, opened on first use and kept.
 */
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/Xatom.h>
#include <X11/keysym.h>
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *dpy;
static int x_error;

static int on_x_error(Display *d, XErrorEvent *e) { (void)d; (void)e; x_error = 1; return 0; }

/* Takes the lock and the display. */
static Display *x_open(void)
{
    pthread_mutex_lock(&lock);
    if (!dpy)
        dpy = XOpenDisplay(NULL);
    if (!dpy)
        pthread_mutex_unlock(&lock);
    return dpy;
}

/* Also lets a bad window id set x_error instead of ending the process. */
static Display *x_begin(int (**old)(Display *, XErrorEvent *))
{
    if (!x_open())
        return NULL;
    x_error = 0;
    *old = XSetErrorHandler(on_x_error);
    return dpy;
}

/* Gives back the lock and the error handler; returns whether an X error came up. */
static int x_end(int (*old)(Display *, XErrorEvent *))
{
    int failed;
    XSync(dpy, False);
    failed = x_error;
    XSetErrorHandler(old);
    pthread_mutex_unlock(&lock);
    return failed;
}

/* ---- User32: GetAsyncKeyState ---- */

/* Virtual-key code -> up to two keysyms; the generic modifiers read both the left and the right key. */
static const struct { int vk; KeySym a, b; } keys[] = {
    {8, XK_BackSpace, 0}, {9, XK_Tab, 0}, {13, XK_Return, XK_KP_Enter},
    {16, XK_Shift_L, XK_Shift_R}, {17, XK_Control_L, XK_Control_R}, {18, XK_Alt_L, XK_Alt_R},
    {27, XK_Escape, 0}, {32, XK_space, 0}, {33, XK_Prior, 0}, {34, XK_Next, 0},
    {35, XK_End, 0}, {36, XK_Home, 0}, {37, XK_Left, 0}, {38, XK_Up, 0}, {39, XK_Right, 0},
    {40, XK_Down, 0}, {45, XK_Insert, 0}, {46, XK_Delete, 0},
    {160, XK_Shift_L, 0}, {161, XK_Shift_R, 0}, {162, XK_Control_L, 0}, {163, XK_Control_R, 0},
    {164, XK_Alt_L, 0}, {165, XK_Alt_R, 0},
};

static KeySym vk_keysym(int vk)
{
    if (vk >= 'A' && vk <= 'Z') return XK_a + (vk - 'A');
    if (vk >= '0' && vk <= '9') return XK_0 + (vk - '0');
    if (vk >= 112 && vk <= 123) return XK_F1 + (vk - 112);
    return 0;
}

static int keysym_down(const char map[32], KeySym ks)
{
    KeyCode kc = ks ? XKeysymToKeycode(dpy, ks) : 0;
    return kc && (map[kc / 8] & (1 << (kc % 8)));
}

EXPORT short GetAsyncKeyState(int vk)
{
    KeySym a = vk_keysym(vk), b = 0;
    char map[32];
    int down;
    size_t i;
    for (i = 0; i < sizeof keys / sizeof keys[0]; i++)
        if (keys[i].vk == vk) {
            a = keys[i].a;
            b = keys[i].b;
        }
    if (!a || !x_open())               /* a key this stand-in does not know reads as up */
        return 0;
    XQueryKeymap(dpy, map);
    down = keysym_down(map, a) || keysym_down(map, b);
    pthread_mutex_unlock(&lock);
    return down ? (short)0x8000 : 0;
}

/* ---- User32: GetWindow, IsWindowVisible, ShowWindow ---- */

/* The children of w's parent, bottom to top (free with XFree); *parent gets the parent. */
static Window *siblings(Window w, Window *parent, unsigned *n)
{
    Window root, *kids = NULL;
    *n = 0;
    *parent = 0;
    if (!w || !XQueryTree(dpy, w, &root, parent, &kids, n) || x_error)
        return NULL;
    if (kids)
        XFree(kids);
    kids = NULL;
    *n = 0;
    if (*parent)
        XQueryTree(dpy, *parent, &root, parent, &kids, n);
    return kids;
}

/* The top-level window that holds w: the child of the root above it (or w itself). */
static Window toplevel(Window w)
{
    Window root, parent, *kids;
    unsigned n;
    while (w && XQueryTree(dpy, w, &root, &parent, &kids, &n) && !x_error) {
        if (kids)
            XFree(kids);
        if (parent == root || !parent)
            return w;
        w = parent;
    }
    return 0;
}

EXPORT intptr_t GetWindow(intptr_t hwnd, unsigned cmd)
{
    int (*old)(Display *, XErrorEvent *);
    Window w = (Window)hwnd, found = 0, parent, *kids = NULL;
    unsigned n, i;
    if (!x_begin(&old))
        return 0;
    if (w && cmd == 0) {        /* GW_HWNDFIRST: the topmost top-level window */
        kids = siblings(toplevel(w), &parent, &n);
        if (n)
            found = kids[n - 1];
    } else if (w && cmd == 2) { /* GW_HWNDNEXT: the sibling just below w */
        kids = siblings(w, &parent, &n);
        for (i = 1; i < n; i++)
            if (kids[i] == w)
                found = kids[i - 1];
    } else if (w && cmd == 4) { /* GW_OWNER: the WM_TRANSIENT_FOR window */
        if (!XGetTransientForHint(dpy, w, &found))
            found = 0;
    }
    if (kids)
        XFree(kids);
    return x_end(old) ? 0 : (intptr_t)found;
}

static int viewable(Window w)
{
    XWindowAttributes a;
    return XGetWindowAttributes(dpy, w, &a) && !x_error && a.map_state == IsViewable;
}

EXPORT int IsWindowVisible(intptr_t hwnd)
{
    int (*old)(Display *, XErrorEvent *);
    int v;
    if (!x_begin(&old))
        return 0;
    v = viewable((Window)hwnd);
    return x_end(old) ? 0 : v;
}

/* SW_MAXIMIZE 3 keeps the window's place in this property until SW_RESTORE 9 gives it back. */
EXPORT int ShowWindow(intptr_t hwnd, int cmd)
{
    int (*old)(Display *, XErrorEvent *);
    Window w;
    XWindowAttributes a;
    Atom place, type;
    int was, format;
    unsigned long n, after;
    unsigned char *data = NULL;
    if (!x_begin(&old))
        return 0;
    w = toplevel((Window)hwnd);
    was = w && viewable(w);
    place = XInternAtom(dpy, "_WIN32STUB_RESTORE_PLACE", False);
    if (w && cmd == 3 && XGetWindowAttributes(dpy, w, &a) && !x_error) {
        if (XGetWindowProperty(dpy, w, place, 0, 4, False, XA_CARDINAL, &type, &format, &n, &after,
                               &data) != Success || n != 4) {
            long keep[4] = {a.x, a.y, a.width, a.height};
            XChangeProperty(dpy, w, place, XA_CARDINAL, 32, PropModeReplace, (unsigned char *)keep, 4);
        }
        XMoveResizeWindow(dpy, w, 0, 0, DisplayWidth(dpy, DefaultScreen(dpy)),
                          DisplayHeight(dpy, DefaultScreen(dpy)));
        XMapRaised(dpy, w);
    } else if (w && cmd == 6) {
        XUnmapWindow(dpy, w);
    } else if (w && cmd == 9) {
        if (XGetWindowProperty(dpy, w, place, 0, 4, False, XA_CARDINAL, &type, &format, &n, &after,
                               &data) == Success && n == 4) {
            long *p = (long *)data;
            XMoveResizeWindow(dpy, w, (int)p[0], (int)p[1], (unsigned)p[2], (unsigned)p[3]);
            XDeleteProperty(dpy, w, place);
        }
        XMapRaised(dpy, w);
    }
    if (data)
        XFree(data);
    x_end(old);
    return was;
}

/* ---- Shell32: SHGetFileInfo; User32: DestroyIcon ---- */

/* An icon handle is what Mono's System.Drawing takes as one: a libgdiplus bitmap (GpBitmap). */
static int (*gdip_startup)(uintptr_t *, const void *, void *);
static int (*gdip_create)(int, int, int, int, void *, void **);
static int (*gdip_dispose)(void *);

static int gdiplus(void)
{
    void *lib;
    if (gdip_startup && gdip_create && gdip_dispose)
        return 1;
    lib = dlopen("libgdiplus.so.0", RTLD_NOW);
    if (!lib)
        return 0;
    gdip_startup = (int (*)(uintptr_t *, const void *, void *))dlsym(lib, "GdiplusStartup");
    gdip_create = (int (*)(int, int, int, int, void *, void **))dlsym(lib, "GdipCreateBitmapFromScan0");
    gdip_dispose = (int (*)(void *))dlsym(lib, "GdipDisposeImage");
    return gdip_startup && gdip_create && gdip_dispose;
}

EXPORT intptr_t SHGetFileInfo(const char *path, unsigned attrs, void *psfi, unsigned cb, unsigned flags)
{
    void *icon = NULL;
    int size = (flags & 1) ? 16 : 32;                 /* SHGFI_SMALLICON */
    (void)path;
    (void)attrs;
    if (psfi && cb)
        memset(psfi, 0, cb);
    if (!(flags & 0x100))                             /* no SHGFI_ICON: nothing to hand back */
        return 1;
    pthread_mutex_lock(&lock);
    if (gdiplus()) {
        /* PixelFormat32bppARGB; libgdiplus allocates the pixels itself, all transparent. */
        int status = gdip_create(size, size, 0, 0x26200A, NULL, &icon);
        if (status == 18) {    /* GdiplusNotInitialized: start it as System.Drawing does */
            struct { unsigned version; void *callback; int no_thread, no_codecs; } in = {1, NULL, 0, 0};
            uintptr_t token;
            gdip_startup(&token, &in, NULL);
            status = gdip_create(size, size, 0, 0x26200A, NULL, &icon);
        }
        if (status != 0)
            icon = NULL;
    }
    pthread_mutex_unlock(&lock);
    if (!icon)
        return 0;
    if (psfi)
        memcpy(psfi, &icon, sizeof icon);            /* SHFILEINFO.hIcon comes first */
    return 1;
}

EXPORT int DestroyIcon(intptr_t hicon)
{
    return hicon && gdip_dispose && gdip_dispose((void *)hicon) == 0;
}

/* ---- Kernel32: SetProcessWorkingSetSize ---- */

EXPORT int SetProcessWorkingSetSize(intptr_t process, intptr_t min, intptr_t max)
{
    (void)process;
    (void)min;
    (void)max;
    return 1;
}
