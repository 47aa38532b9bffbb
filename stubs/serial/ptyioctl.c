/*
 * Stand-in for a serial driver's modem lines on a pseudo-terminal: an LD_PRELOAD library for
 * Mono's SerialPort on a pty (Python pty.openpty() linked as /dev/ttyUSB<n>).
 *
 * A pty has no modem lines, so TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC fail with ENOTTY and
 * SerialPort.Open() throws "Inappropriate ioctl for device". This ioctl() forwards every call
 * to the real one; only when one of those four requests fails with ENOTTY does it report
 * success (TIOCMGET then reads DSR, CTS and CD as asserted). Everything else is unchanged.
 *
 * Built by src/LoggerReferenceTool.csproj:
 *   gcc -shared -fPIC -O2 -o libptyioctl.so stubs/serial/ptyioctl.c -ldl
 * Used as: LD_PRELOAD=/path/to/libptyioctl.so mono LoggerReferenceTool.exe ...
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>
#include <termios.h>

typedef int (*ioctl_fn)(int, unsigned long, ...);

static ioctl_fn real_ioctl_fn(void)
{
    static ioctl_fn real = NULL;
    if (real == NULL)
    {
        real = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");
    }
    return real;
}

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    void *arg;
    int saved_errno = errno;
    int ret;
    ioctl_fn real = real_ioctl_fn();

    /* Every ioctl request takes at most one argument, a pointer or an integer. */
    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (real == NULL)
    {
        errno = ENOSYS;
        return -1;
    }

    ret = real(fd, request, arg);
    if (ret == -1 && errno == ENOTTY)
    {
        switch (request)
        {
        case TIOCMGET:
            if (arg != NULL)
            {
                *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD;
            }
            errno = saved_errno;
            return 0;
        case TIOCMSET:
        case TIOCMBIS:
        case TIOCMBIC:
            errno = saved_errno;
            return 0;
        default:
            break;
        }
    }
    return ret;
}
