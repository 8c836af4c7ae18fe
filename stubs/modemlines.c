/*
 * Stand-in for a serial port's modem lines, loaded with LD_PRELOAD.
 * Mono's SerialPort.Open sets RTS and DTR through the TIOCMGET/TIOCMSET ioctls, which the
 * pseudo-terminal of the device stand-in refuses with ENOTTY. Where the real ioctl refuses one
 * of the modem-line requests, this keeps the line bits itself and lets the call succeed.
 * Every other ioctl goes to the real one unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modem_lines = 0;

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	va_start(ap, request);
	int *arg = va_arg(ap, int *);
	va_end(ap);

	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	int result = real_ioctl(fd, request, arg);
	if (result != -1 || errno != ENOTTY)
		return result;

	switch (request) {
	case TIOCMGET: *arg = modem_lines; return 0;
	case TIOCMSET: modem_lines = *arg; return 0;
	case TIOCMBIS: modem_lines |= *arg; return 0;
	case TIOCMBIC: modem_lines &= ~*arg; return 0;
	}
	return result;
}
