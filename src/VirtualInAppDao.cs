/*
 * Checks Google Play purchase signatures. getRSAKeyInfo turns the base64 Android public key from
 * the current build settings into RSAParameters. verify imports those into an RSA provider and
 * checks a SHA1 signature over the ASCII bytes of the signed data. The App Store class has no
 * members.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;
using UnityEngine;

public class VirtualInAppVerifyReceiptAppStore
{
   
}

public class VirtualInAppVerifyReceiptGooglePlay
{
    private RSAParameters getRSAKeyInfo()
    {
        string base64EncodedKey = AppSettings.Instance.CurrentBuild.GetPublicKeyAndroid(); 
        
        var rsaKeyParam = ((RsaKeyParameters) PublicKeyFactory.CreateKey(Convert.FromBase64String(base64EncodedKey)));
        byte[] exp = rsaKeyParam.Exponent.ToByteArray();
        byte[] mod = rsaKeyParam.Modulus.ToByteArray();

        int index = 0;
        // BouncyCastle's ToByteArray gives a signed big-endian value, so a modulus with its top
        // bit set starts with an extra zero byte. Counting leading zeros lets them be dropped: for
        // example, 257 bytes starting with 0x00 become the 256-byte unsigned modulus.
        for (int i = 0; i < mod.Length; i++)
        {
            if (mod[i] == 0)
            {
                index++;
            }
            else
            {
                break;
            }
        }

        byte[] modulus = new byte[mod.Length - index];
        Array.Copy(mod, index, modulus, 0, mod.Length - index);
        
        var rsaKeyInfo = new RSAParameters
        {
            Exponent = exp,
            Modulus = modulus
        };

        return rsaKeyInfo;
    }
    
    public bool verify(string signedData, string signature)
    {
        using (var rsaCryptoServiceProvider = new RSACryptoServiceProvider())
        {
            var rsaKeyInfo = getRSAKeyInfo();
                
            rsaCryptoServiceProvider.ImportParameters(rsaKeyInfo);
            return rsaCryptoServiceProvider.VerifyData(Encoding.ASCII.GetBytes(signedData), "SHA1", Convert.FromBase64String(signature));
        }
    }
}
