# ARM board stand-ins (issue 9): serial board program, pty LD_PRELOAD helper, DaltazaBridge.dll.
all: $(OUT)/armboard $(OUT)/libptypreload.so $(OUT)/libDaltazaBridge.so

$(OUT)/armboard: armboard_main.c armboard.c ptyboard.c armboard.h ptyboard.h
	@mkdir -p $(OUT)
	$(CC) $(CFLAGS) -o $@ armboard_main.c armboard.c ptyboard.c -lm

$(OUT)/libptypreload.so: ptypreload.c
	@mkdir -p $(OUT)
	$(CC) $(CFLAGS) -shared -o $@ $< -ldl

$(OUT)/libDaltazaBridge.so: daltazabridge.c armboard.c armboard.h
	@mkdir -p $(OUT)
	$(CC) $(CFLAGS) -shared -o $@ daltazabridge.c armboard.c -lm
