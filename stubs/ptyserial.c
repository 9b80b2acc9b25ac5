/* Stand-in for the USB serial adapter's modem lines, not a part of the program: an LD_PRELOAD
 * library under which the modem-control ioctls (TIOCMBIS, TIOCMBIC, TIOCMSET, TIOCMGET), that a
 * pseudo-terminal refuses with ENOTTY, succeed on the lines it keeps itself. Every other call
 * passes to the real ioctl. Build: gcc -shared -fPIC -o ptyserial.so ptyserial.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    int *arg, result;

    va_start(ap, request);
    arg = va_arg(ap, int *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real(fd, request, arg);
    if (result == -1 && errno == ENOTTY) {
        switch (request) {
        case TIOCMGET: *arg = lines; return 0;
        case TIOCMSET: lines = *arg; return 0;
        case TIOCMBIS: lines |= *arg; return 0;
        case TIOCMBIC: lines &= ~*arg; return 0;
        }
    }
    return result;
}
