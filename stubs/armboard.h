/* Stand-in ARM DSP board protocol (armboard.c), shared by the serial board and the bridge library. */
#ifndef ARMBOARD_H
#define ARMBOARD_H
void arm_rx(const unsigned char *p, int n);  /* bytes from the host */
int arm_tx(unsigned char *p, int max);       /* takes up to max reply bytes, returns the count */
void arm_flush(int output);                  /* drops a partial command, and pending replies if output */
void arm_show(void);                         /* prints the board's info and parameter table */
#endif
