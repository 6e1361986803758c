// Stand-in for Z.ExtensionMethods, which is not served: the two string extensions this project calls,
// done with RSACryptoServiceProvider on the key container that the key names, giving Base64 text.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Z.ExtensionMethods
{
}

public static class StringRsaExtensions
{
    public static string EncryptRSA(this string text, string key)
    {
        using (RSACryptoServiceProvider rsa = Container(key))
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
    }

    public static string DecryptRSA(this string text, string key)
    {
        using (RSACryptoServiceProvider rsa = Container(key))
            return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), false));
    }

    private static RSACryptoServiceProvider Container(string key)
    {
        return new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key }) { PersistKeyInCsp = true };
    }
}
