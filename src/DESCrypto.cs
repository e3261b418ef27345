/*
 * DES encryption and decryption of byte arrays, plus creation of a fresh random DES key returned
 * as a string. Encrypt and Decrypt mirror each other: each uses the given bytes as both key and
 * IV, writes the whole input through a CryptoStream into a MemoryStream, and returns the buffered
 * result, so Decrypt with the same key reverses Encrypt.
 */
using System.IO;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
public class DESCrypto
{
    /// <summary>
    /// 解密
    /// </summary>
    public static byte[] Decrypt(byte[] toDecrypt, byte[] key)
    {
        // DES needs an 8-byte key and an 8-byte IV, so a key of any other length throws when it is
        // assigned.
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        des.Key = key;
        des.IV = key;
        using (MemoryStream ms = new MemoryStream())
        {
            using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
            {
                cs.Write(toDecrypt, 0, toDecrypt.Length);
                // FlushFinalBlock processes the last block and removes the padding; without it the
                // returned array would be missing its final bytes.
                cs.FlushFinalBlock();
                return ms.ToArray();
            }
        }
    }

    /// <summary>
    /// 加密
    /// </summary>
    public static byte[] Encrypt(byte[] toEncrypt, byte[] key)
    {
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        des.Key = key;
        des.IV = key;
        using (MemoryStream ms = new MemoryStream())
        {
            using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
            {
                cs.Write(toEncrypt, 0, toEncrypt.Length);
                // Here FlushFinalBlock pads the last block, so with the default PKCS7 padding 10
                // input bytes become 16 output bytes.
                cs.FlushFinalBlock();
                return ms.ToArray();
            }
        }
    }

    /// <summary>
    /// 获取密钥
    /// </summary>
    public static string GenerateKey()
    {
        DES des = DES.Create();
        string key = Encoding.ASCII.GetString(des.Key);
        return key;
    }
}
