# Stand-in for user32 (user32.c, issue 7), mapped by a dllmap in App.config.
all: $(OUT)/libuser32stub.so

$(OUT)/libuser32stub.so: user32.c
	@mkdir -p $(OUT)
	$(CC) $(CFLAGS) -shared -o $@ $<
