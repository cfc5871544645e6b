# The stand-in for COM activation and the control, then the tests or the example under Mono with it
# on the library path.
build/libole32.so: stubs/ole32.c
	mkdir -p build
	gcc -shared -fPIC -Wall -Wextra -O2 -o $@ $<

test: build/libole32.so
	LD_LIBRARY_PATH=$(CURDIR)/build dotnet test tests

example: build/libole32.so
	@dotnet build example -v quiet -nologo -o build/example < /dev/null > build/example.log || (cat build/example.log; exit 1)
	@LD_LIBRARY_PATH=$(CURDIR)/build mono build/example/Example.exe

.PHONY: test example
