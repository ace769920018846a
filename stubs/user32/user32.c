/*
 * Stand-in for the Windows user32.dll calls VelriTro makes, over the X server (Xvfb here).
 * Mono loads it as libuser32.so from the program's folder. A window handle is an X window id.
 * Window calls share one display connection under a lock; each hotkey has its own connection
 * and thread, which turns a press into the WM_HOTKEY message that Mono's X11 driver hands to
 * the form's WndProc.
 */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <poll.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>

#define WM_HOTKEY 0x0312
#define MAX_HOTKEYS 16

typedef struct {
    int used;
    Window hwnd;
    int id;
    Display *dpy;
    volatile int stop;
    pthread_t thread;
} HotKey;

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_once_t once = PTHREAD_ONCE_INIT;
static Display *shared;
static HotKey hotkeys[MAX_HOTKEYS];
static int (*previous_handler)(Display *, XErrorEvent *);
static volatile int last_error;

static int is_own(Display *dpy)
{
    if (dpy == shared)
        return 1;
    for (int i = 0; i < MAX_HOTKEYS; i++)
        if (hotkeys[i].used && hotkeys[i].dpy == dpy)
            return 1;
    return 0;
}

/* X errors on our own connections (a window gone, a key taken) are the call's result, not fatal;
 * errors on other connections go to the handler that was there before. */
static int on_error(Display *dpy, XErrorEvent *event)
{
    if (is_own(dpy)) {
        last_error = event->error_code;
        return 0;
    }
    return previous_handler ? previous_handler(dpy, event) : 0;
}

static void init(void)
{
    previous_handler = XSetErrorHandler(on_error);
    shared = XOpenDisplay(NULL);
}

static Display *acquire(void)
{
    pthread_once(&once, init);
    pthread_mutex_lock(&lock);
    last_error = 0;
    return shared;
}

static int release(Display *dpy)
{
    if (dpy)
        XSync(dpy, False);
    int ok = dpy && last_error == 0;
    pthread_mutex_unlock(&lock);
    return ok;
}

static int has_title(Display *dpy, Window w, const char *title)
{
    XTextProperty prop;
    int same = 0;
    Atom net_wm_name = XInternAtom(dpy, "_NET_WM_NAME", False);
    if (XGetTextProperty(dpy, w, &prop, net_wm_name) && prop.value) {
        same = strcmp((const char *)prop.value, title) == 0;
        XFree(prop.value);
        return same;
    }
    char *name = NULL;
    if (XFetchName(dpy, w, &name) && name) {
        same = strcmp(name, title) == 0;
        XFree(name);
    }
    return same;
}

static Window find(Display *dpy, Window w, const char *title)
{
    if (has_title(dpy, w, title))
        return w;
    Window root, parent, *children = NULL, found = 0;
    unsigned int count = 0;
    if (!XQueryTree(dpy, w, &root, &parent, &children, &count))
        return 0;
    for (unsigned int i = 0; i < count && !found; i++)
        found = find(dpy, children[i], title);
    if (children)
        XFree(children);
    return found;
}

/* The class name is not matched: the program always passes none. */
int FindWindow(const char *class_name, const char *title)
{
    (void)class_name;
    Display *dpy = acquire();
    Window found = dpy && title ? find(dpy, DefaultRootWindow(dpy), title) : 0;
    release(dpy);
    return (int)found;
}

/* 0 (SW_HIDE) unmaps the window; any other command maps it. Returns whether it was visible. */
int ShowWindow(void *hwnd, unsigned int command)
{
    Display *dpy = acquire();
    XWindowAttributes attributes;
    int was_visible = 0;
    if (dpy) {
        Window w = (Window)hwnd;
        was_visible = XGetWindowAttributes(dpy, w, &attributes) && attributes.map_state != IsUnmapped;
        if (command == 0)
            XUnmapWindow(dpy, w);
        else
            XMapWindow(dpy, w);
    }
    release(dpy);
    return was_visible;
}

int SetForegroundWindow(void *hwnd)
{
    Display *dpy = acquire();
    if (dpy) {
        XRaiseWindow(dpy, (Window)hwnd);
        XSetInputFocus(dpy, (Window)hwnd, RevertToParent, CurrentTime);
    }
    return release(dpy);
}

static void *hotkey_loop(void *arg)
{
    HotKey *hotkey = arg;
    Display *dpy = hotkey->dpy;
    struct pollfd fd = { ConnectionNumber(dpy), POLLIN, 0 };
    Atom message = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
    while (!hotkey->stop) {
        while (XPending(dpy)) {
            XEvent event;
            XNextEvent(dpy, &event);
            if (event.type != KeyPress)
                continue;
            XEvent post;
            memset(&post, 0, sizeof post);
            post.xclient.type = ClientMessage;
            post.xclient.window = hotkey->hwnd;
            post.xclient.message_type = message;
            post.xclient.format = 32;
            post.xclient.data.l[0] = (long)hotkey->hwnd;
            post.xclient.data.l[1] = WM_HOTKEY;
            post.xclient.data.l[2] = hotkey->id;
            post.xclient.data.l[3] = 0;
            XSendEvent(dpy, hotkey->hwnd, False, NoEventMask, &post);
            XFlush(dpy);
        }
        poll(&fd, 1, 200);
    }
    XUngrabKey(dpy, AnyKey, AnyModifier, DefaultRootWindow(dpy));
    XCloseDisplay(dpy);
    return NULL;
}

/* modifiers: Alt 1, Ctrl 2, Shift 4, Windows key 8. vk is the Keys value, which for digits and
 * letters is the X keysym. */
int RegisterHotKey(void *hwnd, int id, unsigned int modifiers, unsigned int vk)
{
    pthread_once(&once, init);
    unsigned int mask = (modifiers & 1 ? Mod1Mask : 0) | (modifiers & 2 ? ControlMask : 0)
                      | (modifiers & 4 ? ShiftMask : 0) | (modifiers & 8 ? Mod4Mask : 0);
    pthread_mutex_lock(&lock);
    HotKey *hotkey = NULL;
    for (int i = 0; i < MAX_HOTKEYS && !hotkey; i++)
        if (!hotkeys[i].used)
            hotkey = &hotkeys[i];
    Display *dpy = hotkey ? XOpenDisplay(NULL) : NULL;
    int ok = 0;
    if (dpy) {
        KeyCode code = XKeysymToKeycode(dpy, vk);
        hotkey->used = 1;
        hotkey->dpy = dpy;
        last_error = 0;
        XGrabKey(dpy, code, mask, DefaultRootWindow(dpy), False, GrabModeAsync, GrabModeAsync);
        XSync(dpy, False);
        ok = code != 0 && last_error == 0;
        if (ok) {
            hotkey->hwnd = (Window)hwnd;
            hotkey->id = id;
            hotkey->stop = 0;
            ok = pthread_create(&hotkey->thread, NULL, hotkey_loop, hotkey) == 0;
        }
        if (!ok) {
            XCloseDisplay(dpy);
            hotkey->used = 0;
        }
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

int UnregisterHotKey(void *hwnd, int id)
{
    pthread_mutex_lock(&lock);
    HotKey *hotkey = NULL;
    for (int i = 0; i < MAX_HOTKEYS && !hotkey; i++)
        if (hotkeys[i].used && hotkeys[i].hwnd == (Window)hwnd && hotkeys[i].id == id)
            hotkey = &hotkeys[i];
    pthread_mutex_unlock(&lock);
    if (!hotkey)
        return 0;
    hotkey->stop = 1;
    pthread_join(hotkey->thread, NULL);
    pthread_mutex_lock(&lock);
    hotkey->used = 0;
    pthread_mutex_unlock(&lock);
    return 1;
}
