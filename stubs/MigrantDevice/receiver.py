#!/usr/bin/env python3
"""Stand-in for a radio receiver and its handheld terminals (a device, not rebuilt here).

It speaks the receiver side of the frame protocol of 007_Migrant on a pseudo-terminal:
link (0x81), poll (0x82), download begin (0x95), data write (0x93), download end (0x94), and
passes terminal commands to the PC when polled. The memory the download writes is kept so it
can be read back.

    python3 receiver.py PATH [--monitor N]

PATH becomes a symlink to the pty's slave (e.g. COM3 in the program's folder; Mono opens a port
name as a path). The process that opens it needs LD_PRELOAD=libmodemlines.so (modemlines.c).

Control lines on stdin:
    send TERMINAL CODE HEX      a terminal sends command CODE (hex) with argument bytes HEX
    read ADDRESS LENGTH         print "memory HEX" of terminal memory (address in hex)
    quit
Without control lines (stdin at its end) it serves until it is stopped.
Events on stdout, one a line:
    ready SLAVE | link SYSTEM CODES | begin | write NUMBER ADDRESS LENGTH | end COUNT
    response TERMINAL STATUS HEX
"""
import os
import sys
import threading
import time
import tty

SYNC = b"\xc7\xa7\xc6\xd5"
MONITOR, PDA = 0x4D, 0x54
REPLY_DELAY = 0.05  # seconds between the PC's reply to a terminal and the acknowledgement
POLL_DELAY = 0.1  # seconds the receiver takes to ask its terminals when polled
RESEND = 5.0  # seconds a terminal waits for the reply before sending its command again


def crc16(data):
    """CRC-16/XMODEM: polynomial 0x1021, initial value 0."""
    crc = 0
    for byte in data:
        crc ^= byte << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021) & 0xFFFF if crc & 0x8000 else (crc << 1) & 0xFFFF
    return crc


class Receiver:
    def __init__(self, path, monitor):
        self.master, self.slave = os.openpty()
        tty.setraw(self.slave)
        tty.setraw(self.master)
        if os.path.lexists(path):
            os.remove(path)
        os.symlink(os.ttyname(self.slave), path)
        self.path = path
        self.monitor = monitor
        self.system = 0
        self.codes = b""
        self.memory = bytearray(0x100000)
        self.buffer = bytearray()
        self.pending = []          # terminal commands waiting for the PC's reply
        self.sent = {}             # terminal -> when its waiting command was last sent
        self.lock = threading.Lock()
        self.out = threading.Lock()

    def emit(self, line):
        with self.out:
            sys.stdout.write(line + "\n")
            sys.stdout.flush()

    def read_exact(self, count):
        # Reads whatever the pty holds at once: the PC discards its output queue at the start of
        # each cycle, so bytes left unread in the pty would be lost.
        while len(self.buffer) < count:
            self.buffer += os.read(self.master, 4096)
        data = bytes(self.buffer[:count])
        del self.buffer[:count]
        return data

    def read_frame(self):
        """One frame from the PC: returns (address, command, payload) after the CRC check."""
        matched = 0
        while matched < 4:
            matched = matched + 1 if self.read_exact(1)[0] == SYNC[matched] else 0
        head = self.read_exact(3)
        length = int.from_bytes(head[1:3], "big")
        rest = self.read_exact(length - 3)
        body = head + rest
        if head[0] != 0x50 or int.from_bytes(body[-2:], "big") != crc16(body[:-2]):
            return None
        return int.from_bytes(body[3:5], "big"), body[7], body[8:-2]

    def send(self, source, address, code, data=b""):
        length = 10 + len(data)
        body = bytes([source]) + length.to_bytes(2, "big") + address.to_bytes(2, "big") \
            + bytes([self.system, self.monitor, code]) + data
        os.write(self.master, SYNC + body + crc16(body).to_bytes(2, "big"))

    def answer_poll(self):
        """The poll's acknowledgement, then a waiting terminal command or an idle frame."""
        time.sleep(POLL_DELAY)
        self.send(MONITOR, 0, 0)
        with self.lock:
            # A command is sent again only when its reply is overdue, as a terminal repeats it.
            command = next((c for c in self.pending if time.time() - self.sent.get(c[0], 0) > RESEND), None)
            if command:
                self.sent[command[0]] = time.time()
        if command:
            terminal, code, arguments = command
            self.send(PDA, terminal, code, arguments)
        else:
            self.send(MONITOR, 0, 0)

    def serve(self):
        while True:
            frame = self.read_frame()
            if frame is None:
                continue
            address, command, payload = frame
            if command == 0x81:
                count = payload[0]
                self.codes = payload[1:1 + count]
                self.system = payload[1 + count + 1]
                self.send(MONITOR, 0, 0)
                self.emit("link %d %s" % (self.system, ",".join(str(c) for c in self.codes)))
            elif command == 0x82:
                self.answer_poll()
            elif command == 0x95:
                self.send(MONITOR, 0, 0)
                self.emit("begin")
            elif command == 0x93:
                number = int.from_bytes(payload[0:2], "big")
                start = int.from_bytes(payload[2:5], "big")
                length = int.from_bytes(payload[5:7], "big")
                self.memory[start:start + length] = payload[7:7 + length]
                self.send(MONITOR, 0, 0, bytes(self.codes))
                self.emit("write %d %X %d" % (number, start, length))
            elif command == 0x94:
                self.send(MONITOR, 0, 0)
                self.emit("end %d" % int.from_bytes(payload[0:2], "big"))
            elif command <= 0x03 and address != 0:
                # The PC's reply to a terminal: status bits 0x01 error, 0x02 waiting.
                content_length = int.from_bytes(payload[0:2], "big")
                with self.lock:
                    self.pending = [c for c in self.pending if c[0] != address]
                    self.sent.pop(address, None)
                self.emit("response %d %02X %s" % (address, command, payload[2:2 + content_length].hex()))
                # The radio's delay: the PC clears its input after replying and reads the
                # receiver's acknowledgement and next frame in its next cycle.
                time.sleep(REPLY_DELAY)
                self.send(MONITOR, 0, 0)
                self.send(MONITOR, 0, 0)

    def control(self):
        for line in sys.stdin:
            words = line.split()
            if not words:
                continue
            if words[0] == "send":
                arguments = bytes.fromhex(words[3]) if len(words) > 3 else b""
                with self.lock:
                    self.pending.append((int(words[1]), int(words[2], 16), arguments))
            elif words[0] == "read":
                start, length = int(words[1], 16), int(words[2])
                self.emit("memory %s" % self.memory[start:start + length].hex())
            elif words[0] == "quit":
                os.remove(self.path)
                os._exit(0)
        # Without a control input (started in the background) the receiver keeps serving.
        threading.Event().wait()


def main():
    path = sys.argv[1]
    monitor = int(sys.argv[sys.argv.index("--monitor") + 1]) if "--monitor" in sys.argv else 1
    receiver = Receiver(path, monitor)
    threading.Thread(target=receiver.serve, daemon=True).start()
    receiver.emit("ready %s" % os.ttyname(receiver.slave))
    receiver.control()


if __name__ == "__main__":
    main()
