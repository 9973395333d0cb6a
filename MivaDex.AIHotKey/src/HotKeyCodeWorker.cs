using System;
using System.IO;
using System.Security.Cryptography;
using MelneZa.Universal.Classes;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Checks a registration code against the user name it was issued for.
	/// </summary>
	abstract class HotKeyCodeWorker
	{
		/// <summary>
		/// A code is valid when it is the SHA-1 digest, in hex, of the user name as StreamWork
		/// stores it. An empty code is never valid.
		/// </summary>
		public static bool CodeIsValid(string userName, string code)
		{
			if (userName == null || code == null || code.Trim() == "")
				return false;

			MemoryStream stream = new MemoryStream();
			StreamWork.Create(StreamWork.Versions.MRU, stream).WriteString(userName);
			byte[] digest = new SHA1Managed().ComputeHash(stream.ToArray());
			string expected = BitConverter.ToString(digest).Replace("-", "");

			return string.Compare(expected, code.Trim(), StringComparison.OrdinalIgnoreCase) == 0;
		}
	}
}
