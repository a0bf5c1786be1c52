# Stand-in for the native audio driver DPSDriverLib.dll (issue 8), mapped by a dllmap in App.config.
all: $(OUT)/libDPSDriverLib.so

$(OUT)/libDPSDriverLib.so: dpsdriver.c
	@mkdir -p $(OUT)
	$(CC) $(CFLAGS) -shared -o $@ $< -lm
