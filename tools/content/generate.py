#!/usr/bin/env python3
"""Builds the blank placeholders under Content/ once (run by hand, never by the build or CI).
Names: the loading steps of src/cBaseExtendida.cs (parsed here), names.txt and engine-names.txt.
Textures, sprite sheets and sounds are written as .xnb directly; the font and the vegetation
models go through mgcb (dotnet tool dotnet-mgcb 3.8.1.303; the model importer needs Debian's
libminizip1 and a libdl.so link on LD_LIBRARY_PATH, which this script makes in a temp folder)."""
import hashlib, os, re, shutil, struct, subprocess, sys, tempfile, zlib

ROOT = os.path.dirname(os.path.dirname(os.path.dirname(os.path.abspath(__file__))))
HERE = os.path.join(ROOT, 'tools', 'content')
CONTENT = os.path.join(ROOT, 'Content')
SUFIJOS = ['_en', '_es', '_fr']
MUNDOS = range(1, 7)
SIZE = 16
TEX = 'Microsoft.Xna.Framework.Content.Texture2DReader, Microsoft.Xna.Framework.Graphics, Version=4.0.0.0, Culture=neutral, PublicKeyToken=842cf8be1de50553'
SND = 'Microsoft.Xna.Framework.Content.SoundEffectReader, Microsoft.Xna.Framework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=842cf8be1de50553'
SHEET = 'SpriteSheetRuntime.SpriteSheetReader, MainGame'


def expand(path):
    """Expands {a..b} ranges and {x,y} choices."""
    m = re.search(r'\{([^}]*)\}', path)
    if not m:
        return [path]
    r = re.fullmatch(r'(\d+)\.\.(\d+)', m.group(1))
    opts = [str(i) for i in range(int(r.group(1)), int(r.group(2)) + 1)] if r else m.group(1).split(',')
    return [q for o in opts for q in expand(path[:m.start()] + o + path[m.end():])]


def parse_loads(file):
    """Walks the loading code: returns texture paths and {sheet path: [frames]}."""
    textures, sheets, actual = [], {}, {}
    depth, loop = 0, None
    for line in open(file, encoding='utf-8-sig'):
        m = re.match(r'\s*for \(int i = (\d+); i <= (\d+); i\+\+\)', line)
        if m:
            loop = (range(int(m.group(1)), int(m.group(2)) + 1), depth, False)
        depth += line.count('{') - line.count('}')
        if loop and depth > loop[1]:
            loop = (loop[0], loop[1], True)
        elif loop and loop[2] and depth <= loop[1]:
            loop = None
        m = re.search(r'(Load<SpriteSheetRuntime\.SpriteSheet>|LoadTextureInDictionary\w*|LoadTextura\w*DeNivel)\((.*)\);', line)
        if not m:
            continue
        call, args = m.group(1), re.sub(r'(\w+)\.ToString\(\)', r'str(\1)', m.group(2))
        args = re.sub(r'cPrefijo\.GetSufix\w*\(\)', 'S', args)
        for i in (loop[0] if loop and loop[2] else [0]):
            for S in (SUFIJOS if 'S' in re.findall(r'\b\w+\b', args) else ['']):
                env = dict(i=i, S=S, rutaBase='Plugemon/Texturas/', GamePrefix='Plugemon/', spritesheet=None, indiceMundoActualPlus=None)
                try:
                    v = eval('(' + args + ',)', {}, env)
                except NameError:
                    continue
                if call.startswith('Load<'):
                    actual = {s: v[0] for s in SUFIJOS} if not S else dict(actual, **{S: v[0]})
                elif call.endswith('FromSpritesheet'):
                    for s in ([S] if S else SUFIJOS):
                        frames = sheets.setdefault(actual[s], [])
                        if v[1] not in frames:
                            frames.append(v[1])
                elif call == 'LoadTextureInDictionaryDirect':
                    textures.append('Plugemon/Texturas/' + v[0])
                elif call == 'LoadTextureInDictionaryDirectConRutaConcreta':
                    textures.append(v[0] + v[1])
                elif call == 'LoadTexturaGenericaDeNivel':
                    textures.append('Plugemon/Texturas/Niveles/Generic/' + v[0])
                elif call == 'LoadTexturaDeNivel':
                    textures += ['Plugemon/Texturas/Niveles/%d/n%d_%s' % (w, w, v[1]) for w in MUNDOS]
    return textures, sheets


def color(name):
    """A flat colour from the name; invisible names are transparent, negro black, blanco white,
    the menu clouds and the managers' upper frames (drawn over whole screens) a faint white veil
    (premultiplied)."""
    base = name.split('/')[-1]
    if 'nvisible' in base:
        return bytes(4)
    if 'MenuNubes' in base or 'Superior_' in base:
        return bytes([48] * 4)
    if 'egro' in base:
        return bytes([0, 0, 0, 255])
    if 'blanco' in base:
        return bytes([255] * 4)
    return hashlib.md5(base.encode()).digest()[:3] + b'\xff'


def int_7bit(n):
    out = b''
    while n >= 0x80:
        out += bytes([n & 0x7f | 0x80])
        n >>= 7
    return out + bytes([n])


def string_7bit(t):
    b = t.encode()
    return int_7bit(len(b)) + b


def xnb(readers, body):
    h = int_7bit(len(readers)) + b''.join(string_7bit(r) + struct.pack('<i', 0) for r in readers) + int_7bit(0) + int_7bit(1) + body
    return b'XNBd\x05\x00' + struct.pack('<I', len(h) + 10) + h


def texture(w, h, px):
    return struct.pack('<iIIII', 0, w, h, 1, len(px)) + px


def write(path, data):
    f = os.path.join(CONTENT, path + '.xnb')
    os.makedirs(os.path.dirname(f), exist_ok=True)
    open(f, 'wb').write(data)


def sheet(frames):
    """Frames as SIZE x SIZE cells in a grid, each its own colour."""
    cols = int(len(frames) ** 0.5 + 0.999)
    rows = (len(frames) + cols - 1) // cols
    w, h = cols * SIZE, rows * SIZE
    px = bytearray(w * h * 4)
    body = b''
    for k, f in enumerate(frames):
        x, y = k % cols * SIZE, k // cols * SIZE
        for r in range(SIZE):
            o = ((y + r) * w + x) * 4
            px[o:o + SIZE * 4] = color(f) * SIZE
        body += string_7bit(f) + struct.pack('<4i', x, y, SIZE, SIZE)
    return int_7bit(2) + texture(w, h, bytes(px)) + struct.pack('<i', len(frames)) + body


def png(path, rgba, size=SIZE):
    raw = b''.join(b'\x00' + rgba * size for _ in range(size))
    chunk = lambda t, d: struct.pack('>I', len(d)) + t + d + struct.pack('>I', zlib.crc32(t + d))
    open(path, 'wb').write(b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', size, size, 8, 6, 0, 0, 0))
                           + chunk(b'IDAT', zlib.compress(raw)) + chunk(b'IEND', b''))


def mgcb(fonts, models):
    """Builds the font and the vegetation models with the content pipeline."""
    tmp = tempfile.mkdtemp()
    os.symlink('/usr/lib/x86_64-linux-gnu/libdl.so.2', os.path.join(tmp, 'libdl.so'))
    for m in models:
        os.makedirs(os.path.dirname(os.path.join(tmp, m)), exist_ok=True)
        open(os.path.join(tmp, m + '.obj'), 'w').write(
            'mtllib vegetacion.mtl\nv -0.5 -0.5 0\nv 0.5 -0.5 0\nv 0.5 0.5 0\nv -0.5 0.5 0\n'
            'vt 0 0\nvt 1 0\nvt 1 1\nvt 0 1\nvn 0 0 1\nusemtl vegetacion\nf 1/1/1 2/2/1 3/3/1 4/4/1\n')
        open(os.path.join(tmp, os.path.dirname(m), 'vegetacion.mtl'), 'w').write('newmtl vegetacion\nKd 1 1 1\nmap_Kd vegetacion.png\n')
        png(os.path.join(tmp, os.path.dirname(m), 'vegetacion.png'), color('vegetacion'))
    open(os.path.join(tmp, 'font.spritefont'), 'w').write(
        '<?xml version="1.0" encoding="utf-8"?><XnaContent xmlns:Graphics="Microsoft.Xna.Framework.Content.Pipeline.Graphics">'
        '<Asset Type="Graphics:FontDescription"><FontName>/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf</FontName>'
        '<Size>24</Size><Spacing>0</Spacing><UseKerning>true</UseKerning><Style>Regular</Style><DefaultCharacter>?</DefaultCharacter>'
        '<CharacterRegions><CharacterRegion><Start>&#32;</Start><End>&#126;</End></CharacterRegion>'
        '<CharacterRegion><Start>&#160;</Start><End>&#255;</End></CharacterRegion></CharacterRegions></Asset></XnaContent>')
    rsp = ['/outputDir:' + CONTENT, '/intermediateDir:' + tmp + '/obj', '/platform:DesktopGL', '/profile:HiDef']
    for f in fonts:
        rsp += ['/importer:FontDescriptionImporter', '/processor:FontDescriptionProcessor', '/processorParam:TextureFormat=Color', '/build:font.spritefont;' + f]
    for m in models:
        rsp += ['/importer:FbxImporter', '/processor:ModelProcessor', '/processorParam:TextureFormat=Color', '/build:' + m + '.obj']
    open(os.path.join(tmp, 'build.rsp'), 'w').write('\n'.join(rsp) + '\n')
    env = dict(os.environ, LD_LIBRARY_PATH=tmp + ':' + os.environ.get('LD_LIBRARY_PATH', ''))
    subprocess.run([os.path.expanduser('~/.dotnet/tools/mgcb'), '/@:build.rsp'], cwd=tmp, env=env, check=True)
    shutil.rmtree(tmp)


def main():
    textures, sheets = parse_loads(os.path.join(ROOT, 'src', 'cBaseExtendida.cs'))
    kinds = {}
    for file in ('names.txt', 'engine-names.txt'):
        for line in open(os.path.join(HERE, file)):
            if line.strip() and not line.startswith('#'):
                k, p = line.split()[:2]
                k = {'Texture2D': 'texture', 'SoundEffect': 'sound'}.get(line.split()[-1], k)
                kinds.setdefault(k, []).extend(expand(p))
    textures += kinds.get('texture', [])
    silencio = struct.pack('<hhIIhhh', 1, 1, 8000, 16000, 2, 16, 0)
    for p in sorted(set(textures)):
        write(p, xnb([TEX], texture(SIZE, SIZE, color(p) * SIZE * SIZE)))
    for p, frames in sheets.items():
        write(p, xnb([SHEET, TEX], sheet(frames)))
    for p in sorted(set(kinds.get('sound', []))):
        write(p, xnb([SND], struct.pack('<i', len(silencio)) + silencio + struct.pack('<i', 1600) + bytes(1600) + struct.pack('<3i', 0, 800, 100)))
    if '--no-mgcb' not in sys.argv:
        mgcb(kinds.get('font', []), kinds.get('model', []))
    print(len(set(textures)), 'textures,', len(sheets), 'sheets,', sum(map(len, sheets.values())), 'frames,',
          len(set(kinds.get('sound', []))), 'sounds,', len(kinds.get('font', [])), 'fonts,', len(kinds.get('model', [])), 'models')


main()
