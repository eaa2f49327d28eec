/*
 * Stand-in for user32.dll on Linux, for 008_VELTELIX and the POS program stand-in under Mono's
 * WinForms (X11). Only the two functions the code imports: PostMessage and FindWindow.
 *
 * Mono's WinForms turns an X ClientMessage of type _SWF_PostMessageAtom (format 32; l[0] the
 * target window handle, l[1] the message, l[2] wParam, l[3] lParam) sent to a form's Handle into
 * a window message that reaches the form's WndProc. A Mono form is two X windows: the outer one
 * carries the title, the inner one (its only child) is the form's Handle.
 *
 * Built by 008_VELTELIX/VELTELIX.csproj with gcc and libX11; mapped to "user32.dll " by a dllmap.
 */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int failed;

static int on_error(Display *display, XErrorEvent *error)
{
    failed = 1;
    return 0;
}

/* Posts message msg to the window hwnd; returns 0 when there is no display or no such window. */
intptr_t PostMessage(intptr_t hwnd, int msg, intptr_t wParam, intptr_t lParam)
{
    Display *display = XOpenDisplay(NULL);
    XEvent event;
    int (*previous)(Display *, XErrorEvent *);
    int sent;

    if (display == NULL || hwnd == 0)
    {
        if (display != NULL) XCloseDisplay(display);
        return 0;
    }
    memset(&event, 0, sizeof(event));
    event.xclient.type = ClientMessage;
    event.xclient.display = display;
    event.xclient.window = (Window)hwnd;
    event.xclient.message_type = XInternAtom(display, "_SWF_PostMessageAtom", False);
    event.xclient.format = 32;
    event.xclient.data.l[0] = (long)hwnd;
    event.xclient.data.l[1] = msg;
    event.xclient.data.l[2] = (long)wParam;
    event.xclient.data.l[3] = (long)lParam;

    pthread_mutex_lock(&lock);
    failed = 0;
    previous = XSetErrorHandler(on_error);
    sent = XSendEvent(display, (Window)hwnd, False, NoEventMask, &event);
    XSync(display, False);
    XSetErrorHandler(previous);
    sent = sent && !failed;
    pthread_mutex_unlock(&lock);

    XCloseDisplay(display);
    return sent;
}

/* The title of window w (UTF-8 _NET_WM_NAME, else WM_NAME) equals name. */
static int has_title(Display *display, Window w, const char *name)
{
    Atom type;
    int format, same = 0;
    unsigned long count, after;
    unsigned char *value = NULL;
    char *plain = NULL;

    if (XGetWindowProperty(display, w, XInternAtom(display, "_NET_WM_NAME", False), 0, 1024, False,
                           XInternAtom(display, "UTF8_STRING", False), &type, &format, &count, &after,
                           &value) == Success && value != NULL)
    {
        same = strcmp((char *)value, name) == 0;
        XFree(value);
        return same;
    }
    if (XFetchName(display, w, &plain) && plain != NULL)
    {
        same = strcmp(plain, name) == 0;
        XFree(plain);
    }
    return same;
}

/* Depth-first search below parent (a window manager puts each top-level window in a frame). */
static Window find_titled(Display *display, Window parent, const char *name, int depth)
{
    Window root, up, *children = NULL, found = 0;
    unsigned int count, i;

    if (!XQueryTree(display, parent, &root, &up, &children, &count)) return 0;
    for (i = 0; i < count && !found; i++)
    {
        if (has_title(display, children[i], name))
            found = children[i];
        else if (depth > 0)
            found = find_titled(display, children[i], name, depth - 1);
    }
    if (children != NULL) XFree(children);
    return found;
}

/* A top-level window whose title is lpWindowName (the class name is not kept on X: ignored);
   returns the form's Handle, the titled window's inner window, or 0 when none is found. */
intptr_t FindWindow(const char *lpClassName, const char *lpWindowName)
{
    Display *display;
    Window found, root, up, *children = NULL;
    unsigned int count;
    int (*previous)(Display *, XErrorEvent *);

    if (lpWindowName == NULL || (display = XOpenDisplay(NULL)) == NULL) return 0;
    pthread_mutex_lock(&lock);
    previous = XSetErrorHandler(on_error);
    found = find_titled(display, DefaultRootWindow(display), lpWindowName, 2);
    if (found && XQueryTree(display, found, &root, &up, &children, &count) && count == 1)
        found = children[0];
    if (children != NULL) XFree(children);
    XSetErrorHandler(previous);
    pthread_mutex_unlock(&lock);
    XCloseDisplay(display);
    return (intptr_t)found;
}
