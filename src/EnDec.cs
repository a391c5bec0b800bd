using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// AES with a key made from the salt; the random IV leads the cipher text, all as Base64 text that
/// PlayerPrefs can hold.
/// </summary>
public class EnDec {
	public string Encrypt(string _strValue, string _strSalt) {
		using (Aes objAes = CreateAes(_strSalt)) {
			byte[] arrPlain = Encoding.UTF8.GetBytes(_strValue);
			byte[] arrCipher = objAes.CreateEncryptor().TransformFinalBlock(arrPlain, 0, arrPlain.Length);
			byte[] arrResult = new byte[objAes.IV.Length + arrCipher.Length];
			objAes.IV.CopyTo(arrResult, 0);
			arrCipher.CopyTo(arrResult, objAes.IV.Length);
			return Convert.ToBase64String(arrResult);
		}
	}

	public string Decrypt(string _strValue, string _strSalt) {
		using (Aes objAes = CreateAes(_strSalt)) {
			byte[] arrInput = Convert.FromBase64String(_strValue);
			byte[] arrIv = new byte[objAes.BlockSize / 8];
			Array.Copy(arrInput, arrIv, arrIv.Length);
			objAes.IV = arrIv;
			byte[] arrPlain = objAes.CreateDecryptor().TransformFinalBlock(arrInput, arrIv.Length, arrInput.Length - arrIv.Length);
			return Encoding.UTF8.GetString(arrPlain);
		}
	}

	Aes CreateAes(string _strSalt) {
		Aes objAes = Aes.Create();
		objAes.Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(_strSalt));
		return objAes;
	}
}
