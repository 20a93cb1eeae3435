using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

internal class AES256Cipher
{
    public string Encrypt(string aEncrypt)
    {
        if (string.IsNullOrEmpty(aEncrypt))
        {
            return null;
        }

        var rm = new RijndaelManaged();

        rm.KeySize = 256;
        rm.BlockSize = 128;
        rm.Mode = CipherMode.CBC;
        rm.Padding = PaddingMode.PKCS7;

        rm.Key = M2Constants.Instance.cryptKey;
        rm.IV = M2Constants.Instance.cryptIV;

        var encryptor = rm.CreateEncryptor(rm.Key, rm.IV);

        byte[] encrypted = null;

        using (var memoryStream = new MemoryStream())
        {
            using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
            {
                var inputBuffer = Encoding.UTF8.GetBytes(aEncrypt);
                cryptoStream.Write(inputBuffer, 0, inputBuffer.Length);
            }
            encrypted = memoryStream.ToArray();
        }

        return Convert.ToBase64String(encrypted);
    }

    public string Decrypt(string aCipherStr)
    {
        if (string.IsNullOrEmpty(aCipherStr))
        {
            return null;
        }

        //base64 변환은 padding '=' 을 붙여서 4자리가 되도록 한다.
        //에러나 너무 긴 데이터가 들어올 경우에 대한 방어 코드
        if (aCipherStr.Length % 4 != 0 && !aCipherStr.EndsWith("="))
        {
            return null;
        }

        var rm = new RijndaelManaged();

        rm.KeySize = 256;
        rm.BlockSize = 128;
        rm.Mode = CipherMode.CBC;
        rm.Padding = PaddingMode.PKCS7;

        rm.Key = M2Constants.Instance.cryptKey;
        rm.IV = M2Constants.Instance.cryptIV;

        var decryptor = rm.CreateDecryptor();

        byte[] decrypted = null;

        using (var memoryStream = new MemoryStream())
        {
            using (var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write))
            {
                try
                {
                    //가끔 (서버에서 보낸 배열 / 10) 의 나머지가 1인 배열의 데이터에서 FormatException이 발생하는 경우가 있다.
                    //서버에서 보낸 배열의 길이 / 10만큼이 Length 이므로 길이를 10으로 나누어 떨어지게 데이터를 다시 보낸다.
                    //근본적인 원인은 찾지 못했음. 다만, 클라에서 FormatException이 발생해도 문제 없이 데이터를 받아옴.
                    var inputBuffer = Convert.FromBase64String(aCipherStr);
                    cryptoStream.Write(inputBuffer, 0, inputBuffer.Length);
                    // The padding is checked here, where a wrong key or damaged text returns null.
                    cryptoStream.FlushFinalBlock();
                }
                catch(Exception)
                {
                    return null;
                }
            }

            decrypted = memoryStream.ToArray();
        }

        var ret = Encoding.UTF8.GetString(decrypted);

        return ret;
    }
}
