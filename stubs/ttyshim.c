/* Stand-in for a serial line's modem-control lines on a pseudo-terminal.
 * Mono's SerialPort.Open sets RTS/DTR with TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, which a
 * pseudo-terminal refuses with ENOTTY. Loaded with LD_PRELOAD by lab.sh, this answers those
 * requests as a serial line would, only where the real call fails with ENOTTY. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modem_lines = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    void *arg;
    int result;

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY) {
        int *lines = (int *)arg;
        switch (request) {
        case TIOCMGET: *lines = modem_lines; return 0;
        case TIOCMSET: modem_lines = *lines; return 0;
        case TIOCMBIS: modem_lines |= *lines; return 0;
        case TIOCMBIC: modem_lines &= ~*lines; return 0;
        }
    }
    return result;
}
