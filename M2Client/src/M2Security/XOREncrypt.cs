using System.Text;

namespace M2Security
{
    /// <summary>
    /// XOR with the UTF-8 bytes of the key, repeated over the body from its first byte. The length
    /// does not change, and decrypting is the same XOR. Without a key the body stays as it is.
    /// </summary>
    public class XOREncrypt : IEncrypt
    {
        private byte[] mKey = new byte[0];

        public void SetEncryptKey(string key)
        {
            mKey = string.IsNullOrEmpty(key) ? new byte[0] : Encoding.UTF8.GetBytes(key);
        }

        public int Encrypt(ref byte[] buffer, int offset, int length)
        {
            Xor(buffer, offset, length);
            return length;
        }

        public int Decrypt(ref byte[] buffer, int offset, int length)
        {
            Xor(buffer, offset, length);
            return length;
        }

        private void Xor(byte[] buffer, int offset, int length)
        {
            if (mKey.Length == 0)
                return;

            for (int i = 0; i < length; ++i)
            {
                buffer[offset + i] ^= mKey[i % mKey.Length];
            }
        }
    }
}
