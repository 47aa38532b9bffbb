"""Stand-in for a USB serial port: a pseudo-terminal whose slave is linked at a port name.

Shared by logger.py and adapter.py. The program opens the link (e.g. /dev/ttyUSB10) with
System.IO.Ports.SerialPort; the stand-in reads and writes the pty master. A pty ignores the baud
rate. The stand-in keeps a slave descriptor of its own open, so the master sees no hangup (EIO)
while the program closes and reopens the port.
"""

import errno
import os
import pty
import select
import signal
import time
import tty


class PtyLink:
    """A raw pty whose slave is symlinked at `link_path` until close()."""

    def __init__(self, link_path):
        self.link_path = link_path
        self.master, self.slave = pty.openpty()
        self.slave_name = os.ttyname(self.slave)
        tty.setraw(self.slave)
        os.set_blocking(self.master, False)
        if os.path.islink(link_path):
            os.unlink(link_path)
        elif os.path.exists(link_path):
            raise SystemExit("%s exists and is not a symbolic link; not replacing it" % link_path)
        os.symlink(self.slave_name, link_path)

    def read(self, timeout):
        """Bytes from the program, waiting at most `timeout` seconds; b"" when none."""
        try:
            ready, _, _ = select.select([self.master], [], [], timeout)
        except InterruptedError:
            return b""
        if not ready:
            return b""
        try:
            return os.read(self.master, 4096)
        except OSError as e:
            # EIO: no slave open at this moment (should not happen, one is kept open).
            if e.errno in (errno.EIO, errno.EAGAIN, errno.EWOULDBLOCK):
                time.sleep(0.01)
                return b""
            raise

    def write(self, data, timeout=1.0):
        """Writes all of `data`; gives up (returns False) when the pty stays full for `timeout`
        seconds, which happens only while the program has the port closed."""
        view = memoryview(data)
        deadline = time.monotonic() + timeout
        while view:
            try:
                n = os.write(self.master, view)
                view = view[n:]
                continue
            except OSError as e:
                if e.errno not in (errno.EAGAIN, errno.EWOULDBLOCK, errno.EIO):
                    raise
            left = deadline - time.monotonic()
            if left <= 0:
                return False
            select.select([], [self.master], [], min(left, 0.05))
        return True

    def close(self):
        """Closes the pty; removes the link if it is still this pty's. True when removed."""
        removed = False
        try:
            if os.path.islink(self.link_path) and os.readlink(self.link_path) == self.slave_name:
                os.unlink(self.link_path)
                removed = True
        except OSError:
            pass
        for fd in (self.master, self.slave):
            try:
                os.close(fd)
            except OSError:
                pass
        return removed


def exit_on_signals():
    """SIGTERM/SIGHUP end the stand-in like Ctrl-C, so the link is removed on the way out."""
    def handler(signum, frame):
        raise SystemExit(0)
    signal.signal(signal.SIGTERM, handler)
    signal.signal(signal.SIGHUP, handler)


def hexs(data, limit=16):
    """Bytes as spaced hex; long frames are cut after `limit` bytes."""
    text = " ".join("%02X" % b for b in data[:limit])
    if len(data) > limit:
        text += " ... (%d bytes)" % len(data)
    return text


def log(who, text):
    """One line per frame on stdout, flushed, so a run can be followed."""
    now = time.time()
    stamp = "%s.%03d" % (time.strftime("%H:%M:%S", time.localtime(now)), int(now * 1000) % 1000)
    print("%s %s %s" % (stamp, who, text), flush=True)
