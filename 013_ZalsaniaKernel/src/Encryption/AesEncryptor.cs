/*
 * Encrypts and decrypts strings with AES under a key derived from a password and salt by PBKDF2
 * (Rfc2898DeriveBytes). Only the key is kept, and each call creates a fresh AesManaged with a new
 * random IV. Ciphertext is written as a four-byte IV length, the IV, then the encrypted UTF-8
 * text, all in URL-safe Base64 without padding. Decrypt reads back the same layout.
 */
#region Using

using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Zalsania.Kernel.Encoding;

#endregion

namespace Zalsania.Kernel.Encryption {
  public class AesEncryptor : IContentEncryptor {
    private readonly Aes cachedEncryptor;

    public AesEncryptor(byte[] password, byte[] salt, int iterations = 1000) {
      var deriveBytes = new Rfc2898DeriveBytes(password, salt, iterations);
      using (var dummy = new AesManaged()) {
        // The throwaway instance supplies the default key size, 256 bits for AesManaged, so 32
        // derived bytes become the key.
        cachedEncryptor = new AesManaged { Key = deriveBytes.GetBytes(dummy.KeySize / 8) };
      }
    }

    public AesEncryptor(string password, string salt, int iterations = 1000)
      : this(new UTF8Encoding(false).GetBytes(password), System.Text.Encoding.UTF8.GetBytes(salt), iterations) {}

    public AesEncryptor(AesEncryptor aesEncryptor, bool shouldCopy) {
      // With shouldCopy true the new encryptor shares the same Aes instance; with false it gets a
      // new AesManaged holding the same key.
      cachedEncryptor = shouldCopy ? aesEncryptor.cachedEncryptor : aesEncryptor.CreateCrypto();
    }

    #region IContentEncryptor Members

    public string Encrypt(string plain) {
      if (string.IsNullOrEmpty(plain)) {
        return plain;
      }
      using (var crypto = CreateCrypto()) {
        crypto.GenerateIV();
        var ivBytes = crypto.IV;
        var myStream = new MemoryStream();
        // The length prefix uses BitConverter's machine byte order, which ReadByteArray reads back
        // with the same convention.
        var iv = BitConverter.GetBytes(ivBytes.Length);
        myStream.Write(iv, 0, 4);
        myStream.Write(ivBytes, 0, ivBytes.Length);
        using (var cryptoStream = new CryptoStream(myStream, crypto.CreateEncryptor(), CryptoStreamMode.Write)) {
          var encryptData = System.Text.Encoding.UTF8.GetBytes(plain);
          cryptoStream.Write(encryptData, 0, encryptData.Length);
        }
        // Read after the CryptoStream is disposed, so the final padded block has been flushed into
        // the stream.
        var inArray = myStream.ToArray();
        return Base64Encoder.ToBase64String(inArray);
      }
    }

    public string Decrypt(string encrypted) {
      if (string.IsNullOrEmpty(encrypted)) {
        return encrypted;
      }
      try {
        using (var crypto = CreateCrypto()) {
          var inArray = Base64Encoder.FromBase64String(encrypted);
          var myStream = new MemoryStream(inArray);
          crypto.IV = ReadByteArray(myStream);
          using (var cryptoStream = new CryptoStream(myStream, crypto.CreateDecryptor(), CryptoStreamMode.Read)) {
            using (var streamReader = new StreamReader(cryptoStream, System.Text.Encoding.UTF8)) {
              return streamReader.ReadToEnd();
            }
          }
        }
      } catch {
        // Any failure, such as bad Base64, a wrong key or a truncated input, returns an empty
        // string rather than throwing.
        return "";
      }
    }

    #endregion

    private Aes CreateCrypto() {
      return new AesManaged { Key = cachedEncryptor.Key };
    }

    private static byte[] ReadByteArray(Stream s) {
      var lenBytes = new byte[4];
      if (s.Read(lenBytes, 0, 4) != 4) {
        throw new SystemException("Stream did not contain properly formatted byte array");
      }
      var buffer = new byte[BitConverter.ToInt32(lenBytes, 0)];
      if (s.Read(buffer, 0, buffer.Length) != buffer.Length) {
        throw new SystemException("Did not read byte array properly");
      }
      return buffer;
    }
  }
}
