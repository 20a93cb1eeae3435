namespace M2Security
{
    /// <summary>
    /// 패킷 암호화기
    /// Encrypts and decrypts packet bodies in place. Both calls work on buffer[offset ..
    /// offset + length), may hand back another buffer through the ref, and return the new body
    /// length. The server side must use the same algorithm and key.
    /// </summary>
    public interface IEncrypt
    {
        void SetEncryptKey(string key);
        int Encrypt(ref byte[] buffer, int offset, int length);
        int Decrypt(ref byte[] buffer, int offset, int length);
    }
}
