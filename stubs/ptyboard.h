/* Stand-in helper for serial boards: a pseudo-terminal linked under a serial port name. */
#ifndef PTYBOARD_H
#define PTYBOARD_H
/* Opens a pty in raw mode, (re)links link_path (e.g. /dev/ttyUSB7) to its slave and returns the
   master fd, or -1. The slave stays open here, so a client may close and reopen it freely. */
int ptyboard_open(const char *link_path);
#endif
