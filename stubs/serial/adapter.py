#!/usr/bin/env python3
"""Stand-in for the BLE adapter (BACI protocol) that LoggerReferenceTool's BLE Logger Display
(mode 3) listens to, on a pseudo-terminal linked at the port name the program is started with.

Speaks SerialControllerBLE's BACI with BACI_Message's codes. Commands from the tool are
[CMD 0x01][opcode][body length][body]; events to it are [EVT 0x04][event][total length][body].
  RESET (0x01)              -> START_UP (0x01), body [status NORMAL 0x00]; the scenario rewinds
  SET_RANDOM_ADDRESS (0x02) -> COMMAND_COMPLETE (0x0E), body [0x02][status 0][parameter length 0]
  CONFIGURE (0x03)          -> taken, no answer
  SET_ADV_SCAN (0x04)       -> taken, no answer; scanning on when body[1] == 1, off when 0
While scanning it sends one ADVERTISING_REPORT (0x0D) every --interval seconds, going once
through the scenario file in order; after the last line it keeps repeating each logger's last
reading and its settings (the tool drops a reading whose time equals the latest one and takes a
logger's settings only once, so nothing new is stored then).

Report body: [BD address, 6 bytes, low byte first][address type 0][adv data length][event type]
[RSSI][adv data][RPA_WLI 0xFF]. A reading is 27 bytes of advertising data (event type 0x02,
total length 38), a settings line 31 bytes of scan response (event type 0x04, total length 42),
at ReferenceDataControl.enOffset_AdvData / enOffset_ScanData.

Scenario file, one report per line, '#' starts a comment, fields are key=value:
  ADDRESS reading  time=2026-01-02T03:04:05 temp=23.5 hum=45 ax=0 ay=0 az=1000
                   press=101325 vdd=30 status=0 error=0 [rssi=-60]
  ADDRESS settings htel=40.0 ltel=0.0 htwl=30.0 htwl_time=600 ltwl=5.0 ltwl_time=600
                   interval=10 impact=0 [rssi=-60]
ADDRESS is 12 hex digits as the tool shows it (BDAddress.ToString("X12")). time is local
calendar time (or a raw count of seconds since 2000-01-01); temperatures are in degrees (sent
as Int16 tenths); hum in %, ax/ay/az raw Int16, press in Pa (24 bits), vdd in tenths of a volt,
status and error bytes (error is LoggerStatus.ErrorFlag), times in seconds. Omitted keys take
the values shown above; a reading needs its time.

Every command received and every event sent is printed on one line (stdout, flushed).

usage: adapter.py PORT [--scenario FILE] [--interval SECONDS]
   e.g. adapter.py /dev/ttyUSB11 --scenario stubs/serial/scenario.txt
"""

import argparse
import datetime
import os
import struct
import time

from ptylink import PtyLink, exit_on_signals, hexs, log

WHO = "adapter"

# BACI_Message codes.
CMD = 0x01
EVT = 0x04
OP_RESET = 0x01
OP_SET_RANDOM_ADDRESS = 0x02
OP_CONFIGURE = 0x03
OP_SET_ADV_SCAN = 0x04
EV_START_UP = 0x01
EV_ADVERTISING_REPORT = 0x0D
EV_COMMAND_COMPLETE = 0x0E
START_UP_NORMAL = 0x00
OPCODES = {OP_RESET: "RESET", OP_SET_RANDOM_ADDRESS: "SET_RANDOM_ADDRESS",
           OP_CONFIGURE: "CONFIGURE", OP_SET_ADV_SCAN: "SET_ADV_SCAN"}

ADV_EVENT_TYPE = 0x02    # undirected advertising
SCAN_EVENT_TYPE = 0x04   # scan response
ADDRESS_TYPE = 0x00
RPA_WLI = 0xFF
UUID = b"\x0A\x18"       # service data UUID 0x180A, low byte first
LOCAL_NAME = b"Logger"   # shortened local name in the scan response (6 bytes)

READING_DEFAULTS = {"temp": "25.0", "hum": "50", "ax": "0", "ay": "0", "az": "0",
                    "press": "101325", "vdd": "30", "status": "0", "error": "0", "rssi": "-60"}
SETTINGS_DEFAULTS = {"htel": "40.0", "ltel": "0.0", "htwl": "30.0", "htwl_time": "600",
                     "ltwl": "5.0", "ltwl_time": "600", "interval": "10", "impact": "0",
                     "rssi": "-60"}

EPOCH = datetime.datetime(2000, 1, 1)


def time_stamp(text):
    """Seconds since 2000-01-01 00:00:00, the value CommonFunc.convert_to_DateTime reads."""
    try:
        return int(text, 0)
    except ValueError:
        pass
    dt = datetime.datetime.fromisoformat(text)
    return int((dt - EPOCH).total_seconds())


def tenths(text):
    return int(round(float(text) * 10))


def adv_data(f):
    """27 bytes at enOffset_AdvData: Flags 0-2, Service Data from 3 (length, type 0x16, UUID,
    status 7, error 8, time 9, temperature 13, acceleration 15, humidity 21, pressure 23,
    VDD 26)."""
    press = int(f["press"], 0)
    if not 0 <= press < 1 << 24:
        raise ValueError("press must fit 24 bits")
    data = (bytes([0x02, 0x01, 0x06, 23, 0x16]) + UUID
            + bytes([int(f["status"], 0), int(f["error"], 0)])
            + struct.pack("<I", time_stamp(f["time"]))
            + struct.pack("<h", tenths(f["temp"]))
            + struct.pack("<hhh", int(f["ax"], 0), int(f["ay"], 0), int(f["az"], 0))
            + struct.pack("<h", int(f["hum"], 0))
            + press.to_bytes(3, "little")
            + bytes([int(f["vdd"], 0)]))
    assert len(data) == 27
    return data


def scan_data(f):
    """31 bytes at enOffset_ScanData: Shortened Local Name 0-7, Service Data from 8 (length,
    type 0x16, UUID, HTEL 12, LTEL 14, HTWL 16, HTWL time 18, LTWL 22, LTWL time 24, sensing
    interval 28, impact 30)."""
    data = (bytes([1 + len(LOCAL_NAME), 0x08]) + LOCAL_NAME
            + bytes([22, 0x16]) + UUID
            + struct.pack("<hhh", tenths(f["htel"]), tenths(f["ltel"]), tenths(f["htwl"]))
            + struct.pack("<i", int(f["htwl_time"], 0))
            + struct.pack("<h", tenths(f["ltwl"]))
            + struct.pack("<i", int(f["ltwl_time"], 0))
            + struct.pack("<h", int(f["interval"], 0))
            + bytes([int(f["impact"], 0)]))
    assert len(data) == 31
    return data


def report(address, event_type, rssi, data):
    """ADVERTISING_REPORT event: total length = 11 + adv data length."""
    body = (address.to_bytes(6, "little") + bytes([ADDRESS_TYPE, len(data), event_type,
                                                   rssi & 0xFF]) + data + bytes([RPA_WLI]))
    return bytes([EVT, EV_ADVERTISING_REPORT, len(body)]) + body


def load_scenario(path):
    """[(address, kind, packet, text)] in file order."""
    entries = []
    with open(path) as f:
        for lineno, line in enumerate(f, 1):
            line = line.split("#", 1)[0].strip()
            if not line:
                continue
            parts = line.split()
            where = "%s:%d" % (path, lineno)
            if len(parts) < 2 or parts[1] not in ("reading", "settings"):
                raise SystemExit("%s: expected ADDRESS reading|settings key=value ..." % where)
            addr_text, kind = parts[0], parts[1]
            if len(addr_text) != 12:
                raise SystemExit("%s: address must be 12 hex digits" % where)
            try:
                address = int(addr_text, 16)
            except ValueError:
                raise SystemExit("%s: address must be 12 hex digits" % where)
            fields = dict(READING_DEFAULTS if kind == "reading" else SETTINGS_DEFAULTS)
            for item in parts[2:]:
                key, sep, value = item.partition("=")
                if not sep or key not in fields and not (kind == "reading" and key == "time"):
                    raise SystemExit("%s: unknown field %r for %s" % (where, item, kind))
                fields[key] = value
            if kind == "reading" and "time" not in fields:
                raise SystemExit("%s: a reading needs time=" % where)
            try:
                if kind == "reading":
                    packet = report(address, ADV_EVENT_TYPE, int(fields["rssi"], 0),
                                    adv_data(fields))
                    text = "reading %s" % " ".join(p for p in parts[2:])
                else:
                    packet = report(address, SCAN_EVENT_TYPE, int(fields["rssi"], 0),
                                    scan_data(fields))
                    text = "settings %s" % " ".join(p for p in parts[2:])
            except (ValueError, struct.error, OverflowError) as e:
                raise SystemExit("%s: %s" % (where, e))
            entries.append((address, kind, packet, text))
    if not entries:
        raise SystemExit("%s: no reports" % path)
    return entries


class Adapter:
    def __init__(self, link, entries, interval):
        self.link = link
        self.entries = entries
        self.interval = interval
        # After one pass: each logger's last reading and its last settings, in first-seen order.
        last = {}
        for address, kind, packet, text in entries:
            last.setdefault(address, {})[kind] = (address, kind, packet, text)
        self.tail = [e for per in last.values() for e in (per.get("reading"), per.get("settings"))
                     if e is not None]
        self.rx = bytearray()
        self.scanning = False
        self.rewind()

    def rewind(self):
        self.position = 0
        self.tail_position = 0
        self.next_report = 0.0

    def send(self, data, text):
        ok = self.link.write(data)
        log(WHO, "-> %s %s%s" % (text, hexs(data), "" if ok else "  (not delivered, port full)"))

    def run(self):
        while True:
            now = time.monotonic()
            if self.scanning and now >= self.next_report:
                self.send_next_report()
                self.next_report = now + self.interval
            wait = max(0.0, min(0.05, self.next_report - now)) if self.scanning else 0.05
            data = self.link.read(wait)
            if data:
                self.rx += data
                self.process()

    def send_next_report(self):
        if self.position < len(self.entries):
            address, kind, packet, text = self.entries[self.position]
            self.position += 1
        else:
            address, kind, packet, text = self.tail[self.tail_position % len(self.tail)]
            self.tail_position += 1
        self.send(packet, "ADVERTISING_REPORT %012X %s |" % (address, text))
        if self.position == len(self.entries) and self.tail_position == 0:
            log(WHO, "scenario done; now repeating each logger's last reading and settings")

    def process(self):
        while self.rx:
            if self.rx[0] != CMD:
                log(WHO, "<- byte %02X is not a command, dropped" % self.rx[0])
                del self.rx[0]
                continue
            if len(self.rx) < 3 or len(self.rx) < 3 + self.rx[2]:
                return
            n = 3 + self.rx[2]
            command = bytes(self.rx[:n])
            del self.rx[:n]
            self.handle(command)

    def handle(self, command):
        opcode, body = command[1], command[3:]
        name = OPCODES.get(opcode, "opcode %02X" % opcode)
        if opcode == OP_RESET:
            log(WHO, "<- RESET %s" % hexs(command))
            self.scanning = False
            self.rewind()
            self.send(bytes([EVT, EV_START_UP, 1, START_UP_NORMAL]), "START_UP NORMAL")
        elif opcode == OP_SET_RANDOM_ADDRESS:
            log(WHO, "<- SET_RANDOM_ADDRESS %s" % hexs(command))
            self.send(bytes([EVT, EV_COMMAND_COMPLETE, 3, OP_SET_RANDOM_ADDRESS, 0x00, 0x00]),
                      "COMMAND_COMPLETE SET_RANDOM_ADDRESS status 0")
        elif opcode == OP_CONFIGURE:
            detail = ""
            if len(body) >= 7:
                scan_type, interval, window, own, policy = struct.unpack("<BHHBB", body[:7])
                detail = (" (scan type %d, interval %d, window %d, own address type %d, "
                          "filter policy %d)" % (scan_type, interval, window, own, policy))
            log(WHO, "<- CONFIGURE %s%s" % (hexs(command, 8), detail))
        elif opcode == OP_SET_ADV_SCAN:
            if len(body) >= 2 and body[1] == 1:
                log(WHO, "<- SET_ADV_SCAN %s (scan on)" % hexs(command))
                if not self.scanning:
                    self.next_report = time.monotonic() + self.interval
                self.scanning = True
            elif len(body) >= 2 and body[1] == 0:
                log(WHO, "<- SET_ADV_SCAN %s (scan off)" % hexs(command))
                self.scanning = False
            else:
                log(WHO, "<- SET_ADV_SCAN %s (not understood, ignored)" % hexs(command))
        else:
            log(WHO, "<- %s %s (unknown, ignored)" % (name, hexs(command)))


def main():
    here = os.path.dirname(os.path.abspath(__file__))
    ap = argparse.ArgumentParser(
        description="BLE adapter (BACI) stand-in for LoggerReferenceTool on a pseudo-terminal.")
    ap.add_argument("port", help="port name to link the pty at, e.g. /dev/ttyUSB11")
    ap.add_argument("--scenario", default=os.path.join(here, "scenario.txt"),
                    help="advertising reports to send (default: %(default)s)")
    ap.add_argument("--interval", type=float, default=0.2,
                    help="seconds between reports while scanning (default: %(default)s)")
    args = ap.parse_args()

    exit_on_signals()
    entries = load_scenario(args.scenario)
    link = PtyLink(args.port)
    log(WHO, "%s -> %s, scenario %s (%d reports, %d loggers), one every %g s"
        % (args.port, link.slave_name, args.scenario, len(entries),
           len({e[0] for e in entries}), args.interval))
    try:
        Adapter(link, entries, args.interval).run()
    except KeyboardInterrupt:
        pass
    finally:
        removed = link.close()
        log(WHO, "stopped" + (", %s removed" % args.port if removed else ""))


if __name__ == "__main__":
    main()
