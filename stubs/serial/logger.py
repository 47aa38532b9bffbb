#!/usr/bin/env python3
"""Stand-in for the data logger that LoggerReferenceTool sets up (modes 0, 1, 2) and updates
(mode 4), on a pseudo-terminal linked at the port name the program is started with.

Speaks SerialControllerLogger's protocol. Frames are [type][payload size][payload][checksum],
checksum = one's complement of the byte sum of the bytes before it; a request's payload is one
byte, the size of the data frame that follows. Single bytes: ACK 0x80 / NAK 0x81 from the
logger, ACK 0xC0 / NAK 0xC1 from the tool.

  * Sends Req_Connect (01 00 FE) every second until the tool ACKs.
  * Read requests: ACK, then the data frame from the store (Data_ConfigRecv 60 bytes,
    Data_BLERecv 8, Data_FirmVerRecv 3, Data_RFIDRecv1 25 and, after the tool's ACK,
    Data_RFIDRecv2 246). A NAK from the tool gets the frame once more.
  * Write requests: ACK, then the data frame (Data_ConfigSend, Data_BLESend, Data_RFIDSend1/2)
    is checked (type, size, checksum), stored and ACKed, or NAKed.
  * Req_FirmUpdate: ACK, then an XMODEM-CRC receiver: 'C' every second until the first block,
    block number and CRC-16 (poly 0x1021, init 0, high byte first) checked, ACK 0x06 / NAK 0x15,
    EOT ends it (ACK) and the image (128-byte blocks as received, EOF 0x1A fill included) is
    written to --firmware-out. Then the logger "restarts" and sends Req_Connect again.
    With --recovery it is that receiver from the start.

The store file is the logger's memory, plain text, made with defaults when missing:
    config <60 bytes as hex>    LOGGER_PARAMETERS, as in Data_ConfigRecv / Data_ConfigSend
    ble    <8 bytes as hex>     BLE_PARAMETERS
    rfid1  <25 bytes as hex>    RFID_PARAMETERS bytes 0-24
    rfid2  <246 bytes as hex>   RFID_PARAMETERS QR code
('#' starts a comment; spaces inside the hex are allowed.) It is rewritten after every
accepted write, so a test can read what the tool wrote.

Every frame sent or received is printed on one line (stdout, flushed).

usage: logger.py PORT [--store FILE] [--firmware-out FILE] [--recovery]
   e.g. logger.py /dev/ttyUSB10 --store /tmp/logger_store.txt --firmware-out /tmp/fw.bin
"""

import argparse
import datetime
import os
import struct
import time

from ptylink import PtyLink, exit_on_signals, hexs, log

WHO = "logger"

# Frame types (SerialControllerLogger.enDataType).
REQ_CONNECT = 0x01
DATA_CONFIG_RECV = 0x21
DATA_FIRMVER_RECV = 0x22
DATA_BLE_RECV = 0x23
DATA_RFID_RECV1 = 0x24
DATA_RFID_RECV2 = 0x25
REQ_CONFIG_READ = 0x41
REQ_CONFIG_WRITE = 0x42
REQ_FIRMVER_READ = 0x43
REQ_BLE_READ = 0x45
REQ_BLE_WRITE = 0x46
REQ_RFID_READ = 0x47
REQ_RFID_WRITE = 0x48
DATA_CONFIG_SEND = 0x61
DATA_BLE_SEND = 0x63
DATA_RFID_SEND1 = 0x64
DATA_RFID_SEND2 = 0x65
REQ_FIRM_UPDATE = 0x71
ACK_LOGGER = 0x80
NAK_LOGGER = 0x81
ACK_TOOL = 0xC0
NAK_TOOL = 0xC1

NAMES = {
    REQ_CONNECT: "Req_Connect",
    DATA_CONFIG_RECV: "Data_ConfigRecv",
    DATA_FIRMVER_RECV: "Data_FirmVerRecv",
    DATA_BLE_RECV: "Data_BLERecv",
    DATA_RFID_RECV1: "Data_RFIDRecv1",
    DATA_RFID_RECV2: "Data_RFIDRecv2",
    REQ_CONFIG_READ: "Req_ConfigRead",
    REQ_CONFIG_WRITE: "Req_ConfigWrite",
    REQ_FIRMVER_READ: "Req_FirmVerRead",
    REQ_BLE_READ: "Req_BLERead",
    REQ_BLE_WRITE: "Req_BLEWrite",
    REQ_RFID_READ: "Req_RFIDRead",
    REQ_RFID_WRITE: "Req_RFIDWrite",
    DATA_CONFIG_SEND: "Data_ConfigSend",
    DATA_BLE_SEND: "Data_BLESend",
    DATA_RFID_SEND1: "Data_RFIDSend1",
    DATA_RFID_SEND2: "Data_RFIDSend2",
    REQ_FIRM_UPDATE: "Req_FirmUpdate",
    ACK_LOGGER: "ACK",
    NAK_LOGGER: "NAK",
    ACK_TOOL: "ACK",
    NAK_TOOL: "NAK",
}

# Store entries and their sizes.
STORE_SIZES = {"config": 60, "ble": 8, "rfid1": 25, "rfid2": 246}

# Requests from the tool -> the size byte they carry (Req_FirmUpdate carries 0).
REQUESTS = {
    REQ_CONFIG_READ: 60, REQ_CONFIG_WRITE: 60, REQ_FIRMVER_READ: 3, REQ_BLE_READ: 8,
    REQ_BLE_WRITE: 8, REQ_RFID_READ: 25, REQ_RFID_WRITE: 25, REQ_FIRM_UPDATE: 0,
}
# Read requests -> (data frame sent, store entry).
READS = {
    REQ_CONFIG_READ: (DATA_CONFIG_RECV, "config"),
    REQ_BLE_READ: (DATA_BLE_RECV, "ble"),
    REQ_RFID_READ: (DATA_RFID_RECV1, "rfid1"),
}
# Write requests -> the data frame that must follow.
WRITES = {REQ_CONFIG_WRITE: DATA_CONFIG_SEND, REQ_BLE_WRITE: DATA_BLE_SEND,
          REQ_RFID_WRITE: DATA_RFID_SEND1}
# Data frames from the tool -> (payload size, store entry, data frame expected next).
DATA_IN = {
    DATA_CONFIG_SEND: (60, "config", None),
    DATA_BLE_SEND: (8, "ble", None),
    DATA_RFID_SEND1: (25, "rfid1", DATA_RFID_SEND2),
    DATA_RFID_SEND2: (246, "rfid2", None),
}
FIRM_VERSION = bytes([1, 0, 0])

# XMODEM.
SOH, EOT, ACK, NAK, CAN, C = 0x01, 0x04, 0x06, 0x15, 0x18, 0x43
BLOCK_FRAME = 3 + 128 + 2
XMODEM_MAX_ERRORS = 10

# A partial frame that gets no more bytes for this long is dropped.
STALE_SECONDS = 1.0


def checksum(data):
    return (~sum(data)) & 0xFF


def make_frame(ftype, payload):
    head = bytes([ftype, len(payload)]) + bytes(payload)
    return head + bytes([checksum(head)])


def frame_length(first):
    """Length of the frame from the tool that starts with `first`, None when unknown."""
    if first in (ACK_TOOL, NAK_TOOL):
        return 1
    if first in REQUESTS:
        return 4
    if first in DATA_IN:
        return 3 + DATA_IN[first][0]
    return None


def crc16(data):
    crc = 0
    for b in data:
        crc ^= b << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021) if crc & 0x8000 else (crc << 1)
            crc &= 0xFFFF
    return crc


def time_stamp(dt):
    """Seconds since 2000-01-01 00:00:00 (CommonFunc.convert_to_time_stamp)."""
    return int((dt - datetime.datetime(2000, 1, 1)).total_seconds())


def default_store():
    """Plain values the tool's controls accept: temperatures in tenths of a degree inside both
    slider ranges (-20..75 and -10..60), humidity limits ordered inside 0..100 %, warning times
    of 10 min (the time boxes take 1..1000 of a unit), sensing interval 10 s, impact value 10,
    clock 2026-01-01 00:00, unique ID 1, BLE intervals inside the sliders
    (fast 100..1000, slow 1000..10240, fast-to-slow 0..18000 sent in tens), RFID all zero with
    QR magnification 1 (UserControl6's own defaults)."""
    config = b"".join([
        struct.pack("<I", time_stamp(datetime.datetime(2026, 1, 1))),  # InitialTimeStamp
        struct.pack("<H", 0),       # TempUnit
        struct.pack("<h", 400),     # HTEL 40.0
        struct.pack("<h", 0),       # LTEL 0.0
        struct.pack("<h", 300),     # HTWL 30.0
        struct.pack("<I", 600),     # HTWLTime 600 s
        struct.pack("<h", 50),      # LTWL 5.0
        bytes(2),
        struct.pack("<I", 600),     # LTWLTime 600 s
        struct.pack("<H", 10),      # SensingInterval 10 s
        bytes([10]),                # ImpactDetectingValue 10
        bytes(2),                   # LigMode, StartOption
        bytes(3),
        struct.pack("<Q", 1)[:6],   # UniqID
        bytes(2),
        bytes(2),
        struct.pack("<H", 80),      # HHumdyEL 80 %
        struct.pack("<H", 20),      # LHumdyEL 20 %
        struct.pack("<H", 70),      # HHumdyWL 70 %
        struct.pack("<I", 600),     # HHumdyWLTime 600 s
        struct.pack("<H", 30),      # LHumdyWL 30 %
        bytes(2),
        struct.pack("<I", 600),     # LHumdyWLTime 600 s
    ])
    ble = struct.pack("<HHH", 200, 2000, 6) + bytes(2)  # fast 200, slow 2000, 60 (sent as 6)
    rfid1 = bytes([0]) + bytes(12) + struct.pack("<IIH", 0, 0, 0) + bytes([0, 1])
    rfid2 = bytes(246)
    store = {"config": config, "ble": ble, "rfid1": rfid1, "rfid2": rfid2}
    for key, size in STORE_SIZES.items():
        assert len(store[key]) == size, key
    return store


class Store:
    """The logger's memory, kept in a plain text file (see the module text)."""

    def __init__(self, path):
        self.path = path
        self.data = default_store()
        if os.path.exists(path):
            self.load()
        else:
            self.save()
            log(WHO, "store %s created with defaults" % path)

    def load(self):
        with open(self.path) as f:
            for lineno, line in enumerate(f, 1):
                line = line.split("#", 1)[0].strip()
                if not line:
                    continue
                parts = line.split()
                key = parts[0].lower()
                if key not in STORE_SIZES:
                    raise SystemExit("%s:%d: unknown entry %r" % (self.path, lineno, parts[0]))
                try:
                    value = bytes.fromhex("".join(parts[1:]))
                except ValueError:
                    raise SystemExit("%s:%d: %s is not hex" % (self.path, lineno, key))
                if len(value) != STORE_SIZES[key]:
                    raise SystemExit("%s:%d: %s has %d bytes, not %d"
                                     % (self.path, lineno, key, len(value), STORE_SIZES[key]))
                self.data[key] = value

    def save(self):
        lines = ["# logger stand-in store (stubs/serial/logger.py): payload bytes as hex",
                 "# config = LOGGER_PARAMETERS (60), ble = BLE_PARAMETERS (8),",
                 "# rfid1 = RFID_PARAMETERS bytes 0-24 (25), rfid2 = QR code (246)"]
        for key in STORE_SIZES:
            lines.append("%s %s" % (key, self.data[key].hex().upper()))
        tmp = self.path + ".tmp"
        with open(tmp, "w") as f:
            f.write("\n".join(lines) + "\n")
        os.replace(tmp, self.path)

    def __getitem__(self, key):
        return self.data[key]

    def __setitem__(self, key, value):
        self.data[key] = bytes(value)


class Logger:
    def __init__(self, link, store, firmware_out, recovery):
        self.link = link
        self.store = store
        self.firmware_out = firmware_out
        self.rx = bytearray()
        self.last_rx = 0.0
        # Setting mode.
        self.connected = False
        self.next_connect = 0.0
        self.expect = None       # data frame the tool must send next (after a write request)
        self.last_data = None    # last data frame sent, resent once on the tool's NAK
        self.resent = False
        self.follow = None       # (frame type, store entry) to send on the tool's next ACK
        # XMODEM mode.
        self.mode = "setting"
        if recovery:
            self.enter_xmodem("recovery")

    # ---- output ----
    def send(self, data, name):
        ok = self.link.write(data)
        log(WHO, "-> %s %s%s" % (name, hexs(data), "" if ok else "  (not delivered, port full)"))

    def send_data(self, ftype, payload):
        frame = make_frame(ftype, payload)
        self.send(frame, NAMES[ftype])
        self.last_data = frame
        self.resent = False
        self.follow = (DATA_RFID_RECV2, "rfid2") if ftype == DATA_RFID_RECV1 else None

    # ---- main loop ----
    def run(self):
        while True:
            now = time.monotonic()
            if self.mode == "setting":
                if not self.connected and now >= self.next_connect:
                    self.send(make_frame(REQ_CONNECT, b""), NAMES[REQ_CONNECT])
                    self.next_connect = now + 1.0
            else:
                self.tick_xmodem(now)
            data = self.link.read(0.05)
            now = time.monotonic()
            if data:
                self.rx += data
                self.last_rx = now
            elif self.rx and now - self.last_rx > STALE_SECONDS:
                self.drop_stale()
            self.process()

    def process(self):
        while self.rx:
            before = (self.mode, len(self.rx))
            if self.mode == "setting":
                self.process_setting()
            else:
                self.process_xmodem()
            if (self.mode, len(self.rx)) == before:
                return  # waiting for the rest of a frame

    def drop_stale(self):
        log(WHO, "<- incomplete frame dropped: %s" % hexs(self.rx))
        self.rx.clear()
        if self.mode == "xmodem" and self.xm_started:
            self.xmodem_error("incomplete block")

    # ---- setting mode ----
    def process_setting(self):
        while self.rx and self.mode == "setting":
            first = self.rx[0]
            n = frame_length(first)
            if n is None:
                log(WHO, "<- unknown byte %02X dropped" % first)
                del self.rx[0]
                continue
            if len(self.rx) < n:
                return
            frame = bytes(self.rx[:n])
            del self.rx[:n]
            self.handle_frame(frame)

    def handle_frame(self, frame):
        first = frame[0]
        if first == ACK_TOOL:
            log(WHO, "<- ACK %s" % hexs(frame))
            self.on_tool_ack()
            return
        if first == NAK_TOOL:
            log(WHO, "<- NAK %s" % hexs(frame))
            self.on_tool_nak()
            return
        name = NAMES[first]
        if checksum(frame[:-1]) != frame[-1]:
            log(WHO, "<- %s %s  bad checksum (%02X expected)"
                % (name, hexs(frame), checksum(frame[:-1])))
            self.send(bytes([NAK_LOGGER]), "NAK")
            return
        if first in REQUESTS:
            if frame[1] != 1 or frame[2] != REQUESTS[first]:
                log(WHO, "<- %s %s  bad size" % (name, hexs(frame)))
                self.send(bytes([NAK_LOGGER]), "NAK")
                return
            log(WHO, "<- %s %s" % (name, hexs(frame)))
            self.connected = True
            self.send(bytes([ACK_LOGGER]), "ACK")
            if first in READS:
                ftype, key = READS[first]
                self.send_data(ftype, self.store[key])
            elif first == REQ_FIRMVER_READ:
                self.send_data(DATA_FIRMVER_RECV, FIRM_VERSION)
            elif first in WRITES:
                self.expect = WRITES[first]
            elif first == REQ_FIRM_UPDATE:
                self.enter_xmodem("firmware update")
            return
        # A data frame from the tool.
        size, key, after = DATA_IN[first]
        if frame[1] != size:
            log(WHO, "<- %s %s  bad size" % (name, hexs(frame)))
            self.send(bytes([NAK_LOGGER]), "NAK")
            return
        if self.expect != first:
            log(WHO, "<- %s %s  not expected now (%s)"
                % (name, hexs(frame), NAMES.get(self.expect, "no write pending")))
            self.send(bytes([NAK_LOGGER]), "NAK")
            return
        log(WHO, "<- %s %s" % (name, hexs(frame)))
        self.store[key] = frame[2:-1]
        self.store.save()
        self.expect = after
        self.send(bytes([ACK_LOGGER]), "ACK")
        log(WHO, "stored %s in %s" % (key, self.store.path))

    def on_tool_ack(self):
        if not self.connected:
            self.connected = True
            log(WHO, "connected")
        elif self.follow is not None:
            ftype, key = self.follow
            self.send_data(ftype, self.store[key])
        else:
            self.last_data = None

    def on_tool_nak(self):
        if self.last_data is not None and not self.resent:
            self.resent = True
            self.send(self.last_data, NAMES[self.last_data[0]] + " (again)")

    # ---- XMODEM-CRC receiver ----
    def enter_xmodem(self, why):
        self.mode = "xmodem"
        self.xm_expected = 1
        self.xm_blocks = 0
        self.xm_image = bytearray()
        self.xm_started = False
        self.xm_next_c = 0.0
        self.xm_errors = 0
        log(WHO, "XMODEM-CRC receiver (%s): 'C' every second until the first block" % why)

    def tick_xmodem(self, now):
        if not self.xm_started and now >= self.xm_next_c:
            self.send(bytes([C]), "C")
            self.xm_next_c = now + 1.0

    def process_xmodem(self):
        while self.rx and self.mode == "xmodem":
            first = self.rx[0]
            if first == SOH:
                self.xm_started = True
                if len(self.rx) < BLOCK_FRAME:
                    return
                block = bytes(self.rx[:BLOCK_FRAME])
                del self.rx[:BLOCK_FRAME]
                self.handle_block(block)
            elif first == EOT:
                del self.rx[0]
                log(WHO, "<- EOT 04")
                self.send(bytes([ACK]), "ACK")
                self.finish_xmodem()
            elif first == CAN:
                del self.rx[0]
                log(WHO, "<- CAN 18: transfer cancelled by the tool")
                self.enter_xmodem("restarted after CAN")
            else:
                del self.rx[0]
                log(WHO, "<- unexpected byte %02X in XMODEM, dropped" % first)

    def handle_block(self, block):
        n, n_inv = block[1], block[2]
        data = block[3:131]
        crc = (block[131] << 8) | block[132]
        expected = self.xm_expected & 0xFF
        if (n ^ n_inv) != 0xFF:
            log(WHO, "<- block %02X %02X: bad block number complement" % (n, n_inv))
            self.xmodem_error("bad block number")
        elif crc16(data) != crc:
            log(WHO, "<- block %d: bad CRC %04X (%04X computed)" % (n, crc, crc16(data)))
            self.xmodem_error("bad CRC")
        elif n == expected:
            self.xm_image += data
            self.xm_blocks += 1
            self.xm_expected += 1
            self.xm_errors = 0
            log(WHO, "<- block %d ok (%d bytes received)" % (n, len(self.xm_image)))
            self.send(bytes([ACK]), "ACK")
        elif n == (expected - 1) & 0xFF and self.xm_blocks > 0:
            log(WHO, "<- block %d again (duplicate, not stored)" % n)
            self.send(bytes([ACK]), "ACK")
        else:
            log(WHO, "<- block %d out of sequence (%d expected)" % (n, expected))
            self.xmodem_error("out of sequence")

    def xmodem_error(self, why):
        self.xm_errors += 1
        if self.xm_errors >= XMODEM_MAX_ERRORS:
            self.send(bytes([CAN]), "CAN (%d errors in a row)" % self.xm_errors)
            self.enter_xmodem("restarted after errors")
            return
        self.send(bytes([NAK]), "NAK (%s)" % why)

    def finish_xmodem(self):
        tmp = self.firmware_out + ".tmp"
        with open(tmp, "wb") as f:
            f.write(self.xm_image)
        os.replace(tmp, self.firmware_out)
        log(WHO, "image saved: %d bytes in %d blocks to %s"
            % (len(self.xm_image), self.xm_blocks, self.firmware_out))
        # The updated logger restarts and announces itself again.
        self.mode = "setting"
        self.connected = False
        self.expect = None
        self.follow = None
        self.last_data = None
        self.next_connect = time.monotonic() + 1.0


def main():
    ap = argparse.ArgumentParser(
        description="Data logger stand-in for LoggerReferenceTool on a pseudo-terminal.")
    ap.add_argument("port", help="port name to link the pty at, e.g. /dev/ttyUSB10")
    ap.add_argument("--store", default="logger_store.txt",
                    help="the logger's memory (text, hex payloads); made with defaults when "
                         "missing (default: %(default)s)")
    ap.add_argument("--firmware-out", default="firmware_received.bin",
                    help="where a received firmware image is written (default: %(default)s)")
    ap.add_argument("--recovery", action="store_true",
                    help="be the XMODEM-CRC receiver from the start (the tool's Recovery)")
    args = ap.parse_args()

    exit_on_signals()
    store = Store(args.store)
    link = PtyLink(args.port)
    log(WHO, "%s -> %s, store %s, firmware out %s%s"
        % (args.port, link.slave_name, args.store, args.firmware_out,
           ", recovery" if args.recovery else ""))
    try:
        Logger(link, store, args.firmware_out, args.recovery).run()
    except KeyboardInterrupt:
        pass
    finally:
        removed = link.close()
        log(WHO, "stopped" + (", %s removed" % args.port if removed else ""))


if __name__ == "__main__":
    main()
