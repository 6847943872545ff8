#!/usr/bin/env python3
"""Stand-in for the RTU/DTU field device (not the real device): it keeps a 64 KiB parameter
memory at the device end of the serial-line stand-in, answers each read request (0x03) from it
and applies each write request (0x10) to it, in the program's frame layout:

AA H1 H2 LEN CMD ADDR_HI ADDR_LO COUNT [DATA] SUM
LEN is the index of the last byte, SUM the low 8 bits of the sum of all bytes before it.
A frame whose sum is wrong, or that reaches past the memory, gets no answer.
Usage: device.py DEVICE_END_PATH
"""
import os
import sys

HEAD = bytes((0xAA, 0x55, 0x01))
READ, WRITE = 0x03, 0x10


def answer(frame, memory):
    """The answer to one whole frame, or None when it gets none."""
    if sum(frame[:-1]) & 0xFF != frame[-1]:
        return None
    cmd, addr, count = frame[4], frame[5] << 8 | frame[6], frame[7]
    if addr + count > len(memory):
        return None
    if cmd == READ and len(frame) == 9:
        data = bytes(memory[addr:addr + count])
    elif cmd == WRITE and len(frame) == 9 + count:
        memory[addr:addr + count] = frame[8:8 + count]
        data = b""
    else:
        return None
    out = HEAD + bytes((8 + len(data), cmd, frame[5], frame[6], count)) + data
    return out + bytes((sum(out) & 0xFF,))


def main(path):
    memory = bytearray(65536)
    fd = os.open(path, os.O_RDWR | os.O_NOCTTY)
    pending = bytearray()
    while True:
        pending += os.read(fd, 4096)
        while True:
            start = pending.find(HEAD[:1])
            if start < 0:
                pending.clear()
                break
            del pending[:start]
            if len(pending) < 4:
                break
            if pending[1:3] != HEAD[1:] or pending[3] < 8:
                del pending[0]
                continue
            length = pending[3] + 1
            if len(pending) < length:
                break
            frame = bytes(pending[:length])
            del pending[:length]
            out = answer(frame, memory)
            if out:
                os.write(fd, out)


if __name__ == "__main__":
    main(sys.argv[1])
