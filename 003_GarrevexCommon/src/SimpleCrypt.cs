/*
 * Reversible character-by-character XOR with a repeating key, stored as three-digit decimal
 * numbers. Encryption and decryption must use the same key string; an empty key throws on the
 * modulo.
 */
namespace Garrevex.Common
{
	using System;
	using System.Text;
 
	/// <summary>
    /// 簡單的加解密類別
	/// </summary>
	public class SimpleCrypt
	{
		private string _PasswordKey;
    /// <summary>
    /// 以一個字串當Key建構式
    /// </summary>
    /// <param name="Key">Key字串</param>
    public SimpleCrypt(string Key)
	{
		_PasswordKey=Key;
	}

    /// <summary>
    /// 以原始字串取得加密字串
    /// </summary>
    /// <param name="OriginalPassword">原始字串</param>
    /// <returns>被加密過的字串</returns>
    public string GetEncryptPassword(string OriginalPassword) 
	{
		int Digit;
		string EncryptPassword="";

		for(int i=0;i<OriginalPassword.Length;i++)
		{
			// Example: 'A' (65) XOR key char '1' (49) is 112, written "112"; values below 100 are
			// zero-padded, e.g. 7 becomes "007".
			Digit=OriginalPassword[i]^_PasswordKey[i%_PasswordKey.Length];
			EncryptPassword+= Digit.ToString().PadLeft(3,'0');
		}
		return EncryptPassword;
	}

    /// <summary>
    /// 以加密字串取得原字串
    /// </summary>
    /// <param name="EncryptPassword">被加密過的字串</param>
    /// <returns>原始字串</returns>
    public string GetDecryptPassword(string EncryptPassword)
	{
		if(EncryptPassword=="") { return ""; }

		StringBuilder s=new StringBuilder(EncryptPassword.Length/3); 
		int Digit; 
		int PasswordKey; 
		// Reads the text in three-digit groups; trailing characters beyond a multiple of three are
		// ignored.
		for(int i=0;i<EncryptPassword.Length/3;i++) 
		{ 
			Digit=Int16.Parse(EncryptPassword.Substring(i*3,3)); 
			PasswordKey=_PasswordKey[i%_PasswordKey.Length]; 
            PasswordKey=Digit^PasswordKey;

			s.Append(((char)PasswordKey));
		}
		return s.ToString();
	}
}
}
