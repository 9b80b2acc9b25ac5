#!/usr/bin/env python3
"""Stand-in for the repeater device, not a part of the program: two serial Bluetooth modules,
master and slave, behind one serial line, on a pseudo-terminal linked at a path (default
/dev/ttyUSB0). Written from what Port.cs sends and reads. It prints each command it gets.

    repeater.py [--link PATH] [ADDRESS,NAME,CLASS ...]

Each ADDRESS,NAME,CLASS is a device in range of both modules' inquiry, beside the other module.
"""
import argparse
import os
import select
import signal
import sys
import time
import tty

DEFAULT_REMOTE = "000000000000"
PIO11 = 0x08


class Module:
    def __init__(self, name, address, version):
        self.name, self.address, self.version = name, address, version
        self.factory_defaults()
        self.power_on()

    def factory_defaults(self):
        self.remote, self.auth, self.baud = DEFAULT_REMOTE, 0, "0003"

    def power_on(self):
        self.pins, self.command_mode, self.connected = 0, False, False


class Repeater:
    def __init__(self, devices):
        self.master = Module("master", "0006664A1B01", "6.15")
        self.slave = Module("slave", "0006664A1B02", "6.11")
        self.devices = devices

    def on_line(self):
        """The line reaches the master while both modules' PIO11 levels are equal."""
        same = (self.master.pins & PIO11) == (self.slave.pins & PIO11)
        return self.master if same else self.slave

    def in_range(self, module):
        other = self.slave if module is self.master else self.master
        return [(other.address, "RN42-" + other.address[-4:], "1F00")] + self.devices

    def unplug(self):
        for module in (self.master, self.slave):
            module.power_on()

    def answer(self, command):
        """The lines a module answers to one command, or None where it answers nothing."""
        m = self.on_line()
        print(m.name + ": " + command, flush=True)
        if command == "$$$":
            m.command_mode = True
            return ["CMD"]
        if not m.command_mode:
            return None
        name, _, value = command.partition(",")
        if command == "---":
            m.command_mode = False
            return ["END"]
        if name == "S*" and value:
            word = int(value, 16)
            mask, levels = word >> 8, word & 0xFF
            m.pins = (m.pins & ~mask) | (levels & mask)
            return ["AOK"]
        if name == "SR" and value:
            m.remote = value
            return ["AOK"]
        if name == "SA" and value:
            m.auth = int(value)
            return ["AOK"]
        if name == "SZ" and value:
            m.baud = value
            return ["AOK"]
        if command == "SF,1":
            m.factory_defaults()
            return ["AOK"]
        if command == "T,1":
            return ["AOK"]
        if command == "GR":
            return [m.remote]
        if command == "GB":
            return [m.address]
        if command == "GK":
            return ["1,0,0" if m.connected else "0,0,0"]
        if command == "V":
            return ["Ver " + m.version + " 04/26/2013"]
        if command == "D":
            return ["***Settings***", "BTA=" + m.address, "BTName=RN42-" + m.address[-4:],
                    "Baudrt=" + m.baud, "Authen=" + str(m.auth), "Rem=" + m.remote]
        if command == "C":
            m.connected = m.remote in [d[0] for d in self.in_range(m)]
            return ["TRYING"]
        if command == "IQ":
            found = [",".join(d) for d in self.in_range(m)]
            return ["Inquiry,T=7,COD=0"] + (found + ["Inquiry Done"] if found else ["No Devices Found"])
        return ["ERR"]


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--link", default="/dev/ttyUSB0")
    parser.add_argument("devices", nargs="*", metavar="ADDRESS,NAME,CLASS")
    args = parser.parse_args()
    repeater = Repeater([tuple(d.split(",", 2)) for d in args.devices])

    master_fd, slave_fd = os.openpty()
    tty.setraw(slave_fd)
    if os.path.lexists(args.link):
        os.remove(args.link)
    os.symlink(os.ttyname(slave_fd), args.link)
    os.close(slave_fd)

    def stop(*_):
        if os.path.islink(args.link):
            os.remove(args.link)
        sys.exit(0)
    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    print("repeater on " + args.link, flush=True)

    poller = select.poll()
    poller.register(master_fd, select.POLLIN)
    received, pending = b"", []
    while True:
        events = dict(poller.poll(20)).get(master_fd, 0)
        if events & select.POLLIN:
            try:
                received += os.read(master_fd, 1024)
            except OSError:
                pass
        while True:
            if received.startswith(b"$$$"):
                command, received = "$$$", received[3:]
            elif b"\n" in received:
                line, received = received.split(b"\n", 1)
                command = line.decode("ascii", "replace").strip("\r")
            else:
                break
            lines = repeater.answer(command)
            if lines is not None:
                # A module answers about 100 ms after the command, never at once.
                pending.append((time.monotonic() + 0.1, "".join(l + "\r\n" for l in lines)))
        if events & select.POLLHUP:
            # The port is closed: the device is unplugged.
            repeater.unplug()
            received, pending = b"", []
            time.sleep(0.02)
            continue
        while pending and pending[0][0] <= time.monotonic():
            os.write(master_fd, pending.pop(0)[1].encode("ascii"))


if __name__ == "__main__":
    main()
