# Builds MinoVia.exe, its config, the word lists and the stand-in game server into bin/.
MCS = mcs -sdk:4.8 -nologo -warn:0
OUT = bin
REFS = -r:System.Windows.Forms.dll -r:System.Drawing.dll -r:System.Web.Services.dll -r:System.Web.dll -r:System.Management.dll -r:System.Xml.dll
DICT = /usr/share/dict/american-english
WORDS = $(OUT)/Word3.dat $(OUT)/Word4.dat $(OUT)/Word5.dat $(OUT)/Word6.dat $(OUT)/Word7.dat $(OUT)/Word8.dat
NUNIT = /usr/lib/cli/nunit-console-runner-2.6.3/nunit-console-runner.dll
URL = http://127.0.0.1:8093/

all: $(OUT)/MinoVia.exe $(OUT)/MinoVia.exe.config $(WORDS) $(OUT)/MinoViaServer.exe

$(OUT):
	mkdir -p $(OUT)

$(OUT)/MinoVia.Game.resources: src/Game.resx src/Images/*.png | $(OUT)
	resgen src/Game.resx $@

$(OUT)/MinoVia.exe: src/*.cs src/localhost/*.cs src/FishRed.ico $(OUT)/MinoVia.Game.resources
	$(MCS) -target:winexe -out:$@ $(REFS) -resource:$(OUT)/MinoVia.Game.resources -resource:src/FishRed.ico,MinoVia.FishRed.ico src/*.cs src/localhost/*.cs

$(OUT)/MinoVia.exe.config: src/MinoVia.exe.config | $(OUT)
	cp $< $@

# The fixed-width records DBTextClass reads: the N-letter words, upper-cased and sorted, end to end.
$(OUT)/Word%.dat: $(DICT) | $(OUT)
	LC_ALL=C grep -E '^[a-z]{$*}$$' $(DICT) | tr a-z A-Z | LC_ALL=C sort -u | tr -d '\n' > $@

$(OUT)/MinoViaServer.exe: stubs/*.cs | $(OUT)
	$(MCS) -out:$@ -r:System.Xml.dll stubs/*.cs

$(OUT)/MinoViaTests.exe: tests/*.cs $(OUT)/MinoVia.exe $(OUT)/MinoViaServer.exe
	$(MCS) -out:$@ $(REFS) -r:$(OUT)/MinoVia.exe -r:$(OUT)/MinoViaServer.exe -r:$(NUNIT) -r:/usr/lib/cli/nunit.framework-2.6.3/nunit.framework.dll -resource:tests/tests.beep.wav,tests.beep.wav -resource:src/Images/picStart.png,tests.Start.png -resource:src/FishRed.ico,tests.FishRed.ico tests/*.cs
	sed s/8093/8094/ src/MinoVia.exe.config > $(OUT)/MinoViaTests.exe.config

test: all $(OUT)/MinoViaTests.exe
	cp $(NUNIT) /usr/lib/cli/nunit.*-2.6.3/*.dll $(OUT)/
	cd $(OUT) && MONO_IOMAP=all xvfb-run -a mono MinoViaTests.exe

# Starts the stand-in server unless one is already listening, then the program.
run: all
	(cd $(OUT) && mono MinoViaServer.exe $(URL) >/dev/null 2>&1 &) ; sleep 1
	cd $(OUT) && MONO_IOMAP=all mono MinoVia.exe

clean:
	rm -rf $(OUT)

.PHONY: all test run clean
