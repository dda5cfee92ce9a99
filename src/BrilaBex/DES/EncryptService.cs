using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BrilaBex.DES
{
	/// <summary>
	/// Reversible encryption of stored passwords: AES-256-CBC with a key derived (SHA-256) from the
	/// appSettings value "EncryptionKey" (a built-in default when unset); a fixed IV so that equal
	/// texts give equal ciphers and stored passwords can be compared. Base64 text in and out.
	/// </summary>
	public class EncryptService
	{
		static Aes Create()
		{
			string secret = ConfigurationManager.AppSettings["EncryptionKey"] ?? "BrilaBex password key";
			Aes aes = Aes.Create();
			using (SHA256 sha = SHA256.Create())
			{
				byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(secret));
				aes.Key = hash;
				byte[] iv = new byte[16];
				Array.Copy(sha.ComputeHash(hash), iv, 16);
				aes.IV = iv;
			}
			return aes;
		}

		public static string Encrypt(string text)
		{
			using (Aes aes = Create())
			{
				byte[] plain = Encoding.UTF8.GetBytes(text ?? "");
				return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));
			}
		}

		public static string Decrypt(string cipher)
		{
			using (Aes aes = Create())
			{
				byte[] data = Convert.FromBase64String(cipher ?? "");
				return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
			}
		}
	}
}
