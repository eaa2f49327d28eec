/*
 * Stand-in piece for the radio receivers (see receiver.py): a pseudo-terminal has no modem
 * lines, so Mono's SerialPort.Open fails on TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC. Loaded with
 * LD_PRELOAD, this answers those four requests with success when the real ioctl refuses them.
 * A serial driver hands written bytes to the line before a purge of the output queue; a pty
 * keeps them until the other end reads, so that purge (tcflush TCOFLUSH) would drop a reply the
 * PC has already written. On a pty it is therefore left out.
 * Build: gcc -shared -fPIC -o libmodemlines.so modemlines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *argument;
    int result;

    va_start(args, request);
    argument = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, argument);
    if (result < 0 && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET && argument)
            *(int *)argument = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        return 0;
    }
    return result;
}

int tcflush(int fd, int queue_selector)
{
    static int (*real_tcflush)(int, int);
    char *name;

    if (!real_tcflush)
        real_tcflush = (int (*)(int, int))dlsym(RTLD_NEXT, "tcflush");
    name = ttyname(fd);
    if (queue_selector == TCOFLUSH && name && strncmp(name, "/dev/pts/", 9) == 0)
        return 0;
    return real_tcflush(fd, queue_selector);
}
