/*
 * Stand-in for a serial port's modem lines, loaded with LD_PRELOAD.
 * Mono's SerialPort.Open sets RTS and DTR through the TIOCMGET/TIOCMSET ioctls, which the
 * pseudo-terminal of the device stand-in refuses with ENOTTY. Where the real ioctl refuses one
 * of the modem-line requests, this keeps the line bits itself and lets the call succeed.
 * Every other ioctl goes to the real one unchanged.
 * A pseudo-terminal also forces 8 data bits and no parity, and glibc's tcsetattr then fails with
 * EINVAL once it reads the attributes back, so Mono's SerialPort cannot set data bits or parity.
 * Where the real tcsetattr fails only with EINVAL, this keeps the character size and parity bits
 * that were asked for and lets the call succeed; tcgetattr puts those bits back into what it reads.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>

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

#define KEPT_BITS (CSIZE | PARENB | PARODD | CMSPAR)
static int kept_fd = -1;
static tcflag_t kept_cflag = 0;

int tcsetattr(int fd, int optional_actions, const struct termios *termios_p)
{
	static int (*real_tcsetattr)(int, int, const struct termios *);
	if (!real_tcsetattr)
		real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
	int result = real_tcsetattr(fd, optional_actions, termios_p);
	if (result == 0 && fd == kept_fd)
		kept_fd = -1;
	if (result != -1 || errno != EINVAL)
		return result;

	kept_fd = fd;
	kept_cflag = termios_p->c_cflag & KEPT_BITS;
	return 0;
}

int tcgetattr(int fd, struct termios *termios_p)
{
	static int (*real_tcgetattr)(int, struct termios *);
	if (!real_tcgetattr)
		real_tcgetattr = (int (*)(int, struct termios *))dlsym(RTLD_NEXT, "tcgetattr");
	int result = real_tcgetattr(fd, termios_p);
	if (result == 0 && fd == kept_fd)
		termios_p->c_cflag = (termios_p->c_cflag & ~KEPT_BITS) | kept_cflag;
	return result;
}
