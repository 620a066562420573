/*
 * Stand-in for a serial line's modem-control signals, loaded with LD_PRELOAD: a pty has none,
 * so Mono's SerialPort.Open fails there. The four modem-control requests that fail with ENOTTY
 * succeed instead, on a line state kept here.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lignes = 0;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*vrai_ioctl)(int, unsigned long, void *) = 0;
    va_list ap;
    void *arg;
    int r;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!vrai_ioctl)
        vrai_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    r = vrai_ioctl(fd, request, arg);
    if (r == -1 && errno == ENOTTY) {
        switch (request) {
        case TIOCMGET: *(int *)arg = lignes; return 0;
        case TIOCMSET: lignes = *(int *)arg; return 0;
        case TIOCMBIS: lignes |= *(int *)arg; return 0;
        case TIOCMBIC: lignes &= ~*(int *)arg; return 0;
        }
    }
    return r;
}
