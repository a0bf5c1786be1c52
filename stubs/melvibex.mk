# Melvibex 4.1 and Melvibex CEVA stand-in boards (melvibexboard.c, melvibexcevaboard.c).
MV_SRC = melvibexcommon.c melvibexcommon.h ptyboard.c ptyboard.h
all: $(OUT)/melvibexboard $(OUT)/melvibexcevaboard

$(OUT)/melvibexboard $(OUT)/melvibexcevaboard: $(OUT)/%: %.c $(MV_SRC)
	@mkdir -p $(OUT)
	$(CC) $(CFLAGS) -o $@ $*.c melvibexcommon.c ptyboard.c -lm
