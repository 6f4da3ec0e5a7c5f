/* Part of the reader stand-in: loaded with LD_PRELOAD into the program, it lets Mono's SerialPort
   open the stand-in's pty. A pty has no modem lines and answers their ioctls with ENOTTY, which
   Mono does not accept; here those four calls succeed instead, reporting DTR, RTS, CTS, DSR, CD.
   A pty here also refuses a parity bit (EINVAL), which the boot loader dialog asks for: its
   settings are then taken without it, as a pty carries bytes without parity anyway. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET) *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        return 0;
    }
    return result;
}

int tcsetattr(int fd, int action, const struct termios *tio)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    if (!real_tcsetattr) real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    int result = real_tcsetattr(fd, action, tio);
    if (result == -1 && errno == EINVAL && (tio->c_cflag & PARENB))
    {
        struct termios noparity = *tio;
        noparity.c_cflag &= ~(PARENB | PARODD);
        result = real_tcsetattr(fd, action, &noparity);
    }
    return result;
}
