# Jacinto 6 board stand-in (j6board.c): a TCP server for Jacinto6Manager, run as $(OUT)/j6board [port]
all: $(OUT)/j6board

$(OUT)/j6board: j6board.c
	mkdir -p $(OUT)
	$(CC) $(CFLAGS) -o $@ $< -lm
