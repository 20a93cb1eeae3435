// Stand-in for Unity's engine: the JPEG writer behind Texture2D.EncodeToJPG (baseline, 4:4:4, a flat
// quantisation table from the quality, and plain Huffman tables: every symbol gets a fixed-length code).
using System;
using System.IO;

namespace UnityEngine
{
    internal static class JpegWriter
    {
        static readonly int[] s_ZigZag = {
            0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5, 12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28,
            35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51, 58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63 };

        sealed class Bits
        {
            readonly Stream m_Out;
            int m_Acc, m_Count;
            public Bits(Stream o) { m_Out = o; }
            public void Put(int value, int length)
            {
                for (int i = length - 1; i >= 0; i--)
                {
                    m_Acc = (m_Acc << 1) | ((value >> i) & 1);
                    if (++m_Count == 8)
                    {
                        m_Out.WriteByte((byte)m_Acc);
                        if (m_Acc == 0xFF) m_Out.WriteByte(0);
                        m_Acc = m_Count = 0;
                    }
                }
            }
            public void Flush() { while (m_Count != 0) Put(1, 1); }
        }

        static void Segment(Stream s, int marker, byte[] data)
        {
            s.WriteByte(0xFF); s.WriteByte((byte)marker);
            s.WriteByte((byte)((data.Length + 2) >> 8)); s.WriteByte((byte)(data.Length + 2));
            s.Write(data, 0, data.Length);
        }

        static int Category(int v)
        {
            v = Math.Abs(v);
            int n = 0;
            while (v > 0) { n++; v >>= 1; }
            return n;
        }

        public static byte[] Encode(Color32[] pixels, int width, int height, int quality)
        {
            quality = Mathf.Clamp(quality, 1, 100);
            int quantStep = Mathf.Clamp((101 - quality) / 3, 1, 255);
            // DC symbols 0..11 get 4-bit codes; AC symbols (EOB, ZRL, run/size) get 8-bit codes, in this order.
            byte[] acSymbols = new byte[162];
            acSymbols[0] = 0x00; acSymbols[1] = 0xF0;
            for (int run = 0, k = 2; run < 16; run++)
                for (int size = 1; size <= 10; size++) acSymbols[k++] = (byte)((run << 4) | size);
            int[] acCode = new int[256];
            for (int i = 0; i < acSymbols.Length; i++) acCode[acSymbols[i]] = i;

            MemoryStream jpeg = new MemoryStream();
            jpeg.WriteByte(0xFF); jpeg.WriteByte(0xD8);
            Segment(jpeg, 0xE0, new byte[] { (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 });
            byte[] dqt = new byte[65];
            for (int i = 1; i < 65; i++) dqt[i] = (byte)quantStep;
            Segment(jpeg, 0xDB, dqt);
            Segment(jpeg, 0xC0, new byte[] { 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 3, 1, 0x11, 0, 2, 0x11, 0, 3, 0x11, 0 });
            MemoryStream dht = new MemoryStream();
            dht.WriteByte(0x00);
            for (int i = 1; i <= 16; i++) dht.WriteByte((byte)(i == 4 ? 12 : 0));
            for (int i = 0; i < 12; i++) dht.WriteByte((byte)i);
            dht.WriteByte(0x10);
            for (int i = 1; i <= 16; i++) dht.WriteByte((byte)(i == 8 ? acSymbols.Length : 0));
            dht.Write(acSymbols, 0, acSymbols.Length);
            Segment(jpeg, 0xC4, dht.ToArray());
            Segment(jpeg, 0xDA, new byte[] { 3, 1, 0x00, 2, 0x00, 3, 0x00, 0, 63, 0 });

            float[,] cos = new float[8, 8];
            for (int x = 0; x < 8; x++)
                for (int u = 0; u < 8; u++) cos[x, u] = (float)Math.Cos((2 * x + 1) * u * Math.PI / 16);
            Bits bits = new Bits(jpeg);
            int[] prevDc = new int[3];
            float[,] block = new float[8, 8];
            int[] coef = new int[64];
            for (int by = 0; by < height; by += 8)
                for (int bx = 0; bx < width; bx += 8)
                    for (int c = 0; c < 3; c++)
                    {
                        for (int y = 0; y < 8; y++)
                            for (int x = 0; x < 8; x++)
                            {
                                // Unity's rows go bottom-up, JPEG's top-down.
                                Color32 p = pixels[(height - 1 - Math.Min(by + y, height - 1)) * width + Math.Min(bx + x, width - 1)];
                                float v = c == 0 ? 0.299f * p.r + 0.587f * p.g + 0.114f * p.b
                                    : c == 1 ? -0.168736f * p.r - 0.331264f * p.g + 0.5f * p.b + 128f
                                    : 0.5f * p.r - 0.418688f * p.g - 0.081312f * p.b + 128f;
                                block[y, x] = v - 128f;
                            }
                        for (int v = 0; v < 8; v++)
                            for (int u = 0; u < 8; u++)
                            {
                                float sum = 0f;
                                for (int y = 0; y < 8; y++)
                                    for (int x = 0; x < 8; x++) sum += block[y, x] * cos[x, u] * cos[y, v];
                                float cu = u == 0 ? 0.70710678f : 1f, cv = v == 0 ? 0.70710678f : 1f;
                                coef[v * 8 + u] = (int)Math.Round(0.25f * cu * cv * sum / quantStep);
                            }
                        int dc = coef[0], diff = dc - prevDc[c], n = Category(diff);
                        prevDc[c] = dc;
                        bits.Put(n, 4);
                        if (n > 0) bits.Put(diff > 0 ? diff : diff + (1 << n) - 1, n);
                        int zeros = 0;
                        for (int i = 1; i < 64; i++)
                        {
                            int a = coef[s_ZigZag[i]];
                            if (a == 0) { zeros++; continue; }
                            while (zeros > 15) { bits.Put(acCode[0xF0], 8); zeros -= 16; }
                            a = Math.Clamp(a, -1023, 1023);
                            int size = Category(a);
                            bits.Put(acCode[(zeros << 4) | size], 8);
                            bits.Put(a > 0 ? a : a + (1 << size) - 1, size);
                            zeros = 0;
                        }
                        if (zeros > 0) bits.Put(acCode[0x00], 8);
                    }
            bits.Flush();
            jpeg.WriteByte(0xFF); jpeg.WriteByte(0xD9);
            return jpeg.ToArray();
        }
    }
}
