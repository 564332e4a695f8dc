#!/usr/bin/env python3
"""Writes the placeholder symbol pictures of the customizable logic editor (plain 2-colour GIFs:
white with a black frame). Run from this folder; the files are committed as data."""
import struct, os

def gif(path, width, height, pixel):
    # Uncompressed LZW: a clear code before every 2 pixels keeps the code size at 3 bits.
    codes = []
    pixels = [pixel(x, y) for y in range(height) for x in range(width)]
    for i in range(0, len(pixels), 2):
        codes.append(4)
        codes.extend(pixels[i:i + 2])
    codes.append(5)
    bits = 0
    nbits = 0
    data = bytearray()
    for c in codes:
        bits |= c << nbits
        nbits += 3
        while nbits >= 8:
            data.append(bits & 0xFF)
            bits >>= 8
            nbits -= 8
    if nbits:
        data.append(bits & 0xFF)
    out = bytearray(b"GIF89a")
    out += struct.pack("<HHBBB", width, height, 0x81, 0, 0)
    out += bytes([255, 255, 255, 0, 0, 0, 255, 255, 255, 255, 255, 255])
    out += b"," + struct.pack("<HHHHB", 0, 0, width, height, 0)
    out.append(2)
    for i in range(0, len(data), 255):
        chunk = data[i:i + 255]
        out.append(len(chunk))
        out += chunk
    out += b"\x00;"
    with open(path, "wb") as f:
        f.write(out)

def frame(width, height, left=True, right=True):
    def p(x, y):
        if y == 0 or y == height - 1:
            return 1
        if left and x == 0:
            return 1
        if right and x == width - 1:
            return 1
        return 0
    return p

here = os.path.dirname(os.path.abspath(__file__))
pic = os.path.join(here, "LogicPic")
for name in ["01_IN", "02_OUT", "03_TAB_IN", "04_TAB_OUT", "05_LINK_FB_IN", "06_LINK_FB_OUT"]:
    gif(os.path.join(pic, "InOut", name + ".gif"), 20, 20, frame(20, 20))
for name in ["01_UR", "02_DR", "03_UDR"]:
    gif(os.path.join(pic, "Branch", name + ".gif"), 40, 20, lambda x, y: 0)
for no in ["0001", "0002", "0003", "0010", "0020", "0030"]:
    gif(os.path.join(pic, "Logic", no + "_L.gif"), 50, 60, frame(50, 60, True, False))
    gif(os.path.join(pic, "Logic", no + "_R.gif"), 50, 60, frame(50, 60, False, True))
