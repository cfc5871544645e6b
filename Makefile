# The stand-in for COM activation and the control, then the tests under Mono with it on the library path.
build/libole32.so: stubs/ole32.c
	mkdir -p build
	gcc -shared -fPIC -Wall -Wextra -O2 -o $@ $<

test: build/libole32.so
	LD_LIBRARY_PATH=$(CURDIR)/build dotnet test tests

.PHONY: test
