using System.IO;
using MelneZa.Universal.Classes;

namespace MelneZa.Universal.Classes
{
	/// <summary>
	/// Summary description for IStorableInStream.
	/// </summary>
	public interface IStorableInStream
	{
		void WriteToStream(Stream stream);
		void ReadFromStream(Stream stream);
	}
}
