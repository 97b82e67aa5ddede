// Stand-in for the QR image service (/qr/v1/create-qr-code/?data=TEXT&size=WxH): a real QR code of the text
// (byte mode, error correction level L, versions 1-6, mask 0) drawn as a grayscale PNG. The PNG writer also
// draws the advert images the booking API stand-in serves.
using System.Buffers.Binary;
using System.IO.Compression;
using System.Text;

namespace BookingApi;

public static class Qr
{
    // Level L per version 1-6: total codewords, error-correction codewords per block, blocks.
    static readonly int[] Total = { 0, 26, 44, 70, 100, 134, 172 };
    static readonly int[] EcPerBlock = { 0, 7, 10, 15, 20, 26, 18 };
    static readonly int[] Blocks = { 0, 1, 1, 1, 1, 1, 2 };

    /// <summary>Modules of the code, [y, x], true = dark.</summary>
    public static bool[,] Encode(string text)
    {
        var data = Encoding.UTF8.GetBytes(text);
        int ver = 1;
        while (ver <= 6 && 12 + data.Length * 8 > (Total[ver] - EcPerBlock[ver] * Blocks[ver]) * 8) ver++;
        if (ver > 6) throw new ArgumentException("Text too long for a version 1-6 QR code.");
        int dataCw = Total[ver] - EcPerBlock[ver] * Blocks[ver];

        var bits = new List<bool>();
        void Put(int v, int n) { for (int i = n - 1; i >= 0; i--) bits.Add((v >> i & 1) != 0); }
        Put(4, 4); Put(data.Length, 8);
        foreach (var b in data) Put(b, 8);
        Put(0, Math.Min(4, dataCw * 8 - bits.Count));
        while (bits.Count % 8 != 0) bits.Add(false);
        for (int pad = 0xEC; bits.Count < dataCw * 8; pad ^= 0xEC ^ 0x11) Put(pad, 8);
        var cw = new byte[dataCw];
        for (int i = 0; i < bits.Count; i++) if (bits[i]) cw[i >> 3] |= (byte)(0x80 >> (i & 7));

        int nb = Blocks[ver], ec = EcPerBlock[ver], per = dataCw / nb;
        var divisor = Divisor(ec);
        var blocks = Enumerable.Range(0, nb).Select(b => cw.Skip(b * per).Take(per).ToArray()).ToList();
        var ecc = blocks.Select(b => Remainder(b, divisor)).ToList();
        var all = new List<byte>();
        for (int i = 0; i < per; i++) foreach (var b in blocks) all.Add(b[i]);
        for (int i = 0; i < ec; i++) foreach (var e in ecc) all.Add(e[i]);

        int size = 17 + 4 * ver;
        var m = new bool[size, size];
        var fn = new bool[size, size];
        void Set(int x, int y, bool dark) { m[y, x] = dark; fn[y, x] = true; }
        for (int i = 0; i < size; i++) { Set(6, i, i % 2 == 0); Set(i, 6, i % 2 == 0); }
        foreach (var (cx, cy) in new[] { (3, 3), (size - 4, 3), (3, size - 4) })
            for (int dy = -4; dy <= 4; dy++)
                for (int dx = -4; dx <= 4; dx++)
                {
                    int d = Math.Max(Math.Abs(dx), Math.Abs(dy)), x = cx + dx, y = cy + dy;
                    if (x >= 0 && x < size && y >= 0 && y < size) Set(x, y, d != 2 && d != 4);
                }
        if (ver >= 2)
            for (int dy = -2; dy <= 2; dy++)
                for (int dx = -2; dx <= 2; dx++) Set(size - 7 + dx, size - 7 + dy, Math.Max(Math.Abs(dx), Math.Abs(dy)) != 1);

        int format = 1 << 3 | 0, rem = format;   // level L (01), mask 0
        for (int i = 0; i < 10; i++) rem = (rem << 1) ^ ((rem >> 9) * 0x537);
        int fbits = (format << 10 | rem) ^ 0x5412;
        bool Bit(int i) => (fbits >> i & 1) != 0;
        for (int i = 0; i <= 5; i++) Set(8, i, Bit(i));
        Set(8, 7, Bit(6)); Set(8, 8, Bit(7)); Set(7, 8, Bit(8));
        for (int i = 9; i < 15; i++) Set(14 - i, 8, Bit(i));
        for (int i = 0; i < 8; i++) Set(size - 1 - i, 8, Bit(i));
        for (int i = 8; i < 15; i++) Set(8, size - 15 + i, Bit(i));
        Set(8, size - 8, true);

        int k = 0;
        for (int right = size - 1; right >= 1; right -= 2)
        {
            if (right == 6) right = 5;
            for (int vert = 0; vert < size; vert++)
                for (int j = 0; j < 2; j++)
                {
                    int x = right - j, y = ((right + 1) & 2) == 0 ? size - 1 - vert : vert;
                    if (fn[y, x] || k >= all.Count * 8) continue;
                    m[y, x] = (all[k >> 3] >> (7 - (k & 7)) & 1) != 0;
                    k++;
                }
        }
        for (int y = 0; y < size; y++)
            for (int x = 0; x < size; x++)
                if (!fn[y, x] && (x + y) % 2 == 0) m[y, x] = !m[y, x];
        return m;
    }

    /// <summary>The code as a PNG of about the asked width (4-module quiet zone).</summary>
    public static byte[] Image(string text, int width)
    {
        var m = Encode(text);
        int n = m.GetLength(0), scale = Math.Clamp(width / (n + 8), 1, 20);
        return Png((n + 8) * scale, (n + 8) * scale, (x, y) =>
        {
            int mx = x / scale - 4, my = y / scale - 4;
            return (byte)(mx >= 0 && my >= 0 && mx < n && my < n && m[my, mx] ? 0 : 255);
        });
    }

    static byte[] Divisor(int degree)
    {
        var r = new byte[degree];
        r[degree - 1] = 1;
        int root = 1;
        for (int i = 0; i < degree; i++)
        {
            for (int j = 0; j < degree; j++)
            {
                r[j] = Mul(r[j], root);
                if (j + 1 < degree) r[j] ^= r[j + 1];
            }
            root = Mul(root, 2);
        }
        return r;
    }

    static byte[] Remainder(byte[] data, byte[] divisor)
    {
        var r = new byte[divisor.Length];
        foreach (var b in data)
        {
            int factor = b ^ r[0];
            Array.Copy(r, 1, r, 0, r.Length - 1);
            r[^1] = 0;
            for (int i = 0; i < r.Length; i++) r[i] ^= Mul(divisor[i], factor);
        }
        return r;
    }

    static byte Mul(int x, int y)
    {
        int z = 0;
        for (int i = 7; i >= 0; i--)
        {
            z = (z << 1) ^ ((z >> 7) * 0x11D);
            z ^= (y >> i & 1) * x;
        }
        return (byte)z;
    }

    /// <summary>An 8-bit grayscale PNG.</summary>
    public static byte[] Png(int w, int h, Func<int, int, byte> gray)
    {
        var raw = new byte[h * (w + 1)];
        for (int y = 0; y < h; y++)
            for (int x = 0; x < w; x++) raw[y * (w + 1) + 1 + x] = gray(x, y);
        var z = new MemoryStream();
        using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw);
        var head = new byte[13];
        BinaryPrimitives.WriteInt32BigEndian(head, w);
        BinaryPrimitives.WriteInt32BigEndian(head.AsSpan(4), h);
        head[8] = 8;   // bit depth; colour type 0 (gray), default compression, filter and interlace
        var png = new MemoryStream();
        png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
        Chunk(png, "IHDR", head);
        Chunk(png, "IDAT", z.ToArray());
        Chunk(png, "IEND", Array.Empty<byte>());
        return png.ToArray();
    }

    static void Chunk(Stream s, string type, byte[] data)
    {
        var body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
        var n = new byte[4];
        BinaryPrimitives.WriteInt32BigEndian(n, data.Length);
        s.Write(n);
        s.Write(body);
        BinaryPrimitives.WriteUInt32BigEndian(n, Crc(body));
        s.Write(n);
    }

    static uint Crc(byte[] bytes)
    {
        uint c = 0xFFFFFFFF;
        foreach (var b in bytes)
        {
            c ^= b;
            for (int i = 0; i < 8; i++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
        }
        return ~c;
    }
}
