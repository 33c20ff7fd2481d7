# Builds the tool stand-ins into src/Resources/, then the program and its tests, with Debian's Mono.
RES = src/Resources
export MONO_IOMAP = all

all: $(RES)/CPKPack.exe $(RES)/7z.exe $(RES)/7z.dll
	xbuild /nologo /verbosity:quiet src/DXModInstall.csproj

$(RES)/CPKPack.exe: stubs/CPKPack.cs
	mkdir -p $(RES)
	mcs -out:$@ -r:System.IO.Compression.dll -r:System.IO.Compression.FileSystem.dll $<

$(RES)/7z.exe: stubs/7z.cs
	mkdir -p $(RES)
	mcs -out:$@ $<

$(RES)/7z.dll: stubs/7z.dll
	mkdir -p $(RES)
	cp $< $@

test: all
	xbuild /nologo /verbosity:quiet tests/DXModInstall.Tests.csproj
	# A new HOME, so no file dialog opens in a folder that an earlier run remembered and deleted.
	HOME=$$(mktemp -d) xvfb-run -a nunit-console -nologo tests/bin/Debug/DXModInstall.Tests.dll

run: all
	mono src/bin/Debug/DXModInstall.exe

.PHONY: all test run
