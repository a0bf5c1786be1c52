/* LD_PRELOAD stand-in for a serial port's modem-control lines: Mono's SerialPort.Open sets DTR/RTS
   with TIOCM* ioctls, which a pseudo-terminal (the stand-in boards' ports) refuses. When the real
   call fails, the lines are kept here instead, so the port opens and bytes flow as usual. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int fLines = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, req);
    int *arg = va_arg(ap, int *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, req, arg);
    if (r < 0 && arg) {
        switch (req) {
        case TIOCMGET: *arg = fLines; return 0;
        case TIOCMSET: fLines = *arg; return 0;
        case TIOCMBIS: fLines |= *arg; return 0;
        case TIOCMBIC: fLines &= ~*arg; return 0;
        }
    }
    return r;
}
