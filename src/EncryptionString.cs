/*
 * Reversible encryption of strings: AES with a key drawn from the game's passphrase, a fresh IV
 * before each cipher text, all in Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public static class EncryptionString {

	static readonly byte[] key = SHA256.HashData(Encoding.UTF8.GetBytes("splash bubl data"));

	public static string Encrypt(string text){
		using (Aes aes = Aes.Create()) {
			aes.Key = key;
			byte[] data = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
			byte[] all = new byte[aes.IV.Length + data.Length];
			aes.IV.CopyTo(all, 0);
			data.CopyTo(all, aes.IV.Length);
			return Convert.ToBase64String(all);
		}
	}

	public static string Decrypt(string text){
		byte[] all = Convert.FromBase64String(text);
		using (Aes aes = Aes.Create()) {
			aes.Key = key;
			byte[] data = aes.DecryptCbc(all.AsSpan(16), all.AsSpan(0, 16));
			return Encoding.UTF8.GetString(data);
		}
	}
}
