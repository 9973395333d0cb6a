/*
 * Describes one launch request as a path plus a window style. Clone's shallow copy is independent
 * because a string and an enum are its only fields.
 */
namespace MivaDex.AIHotKey
{
	using System;
	using System.Diagnostics;
	public class RunParamsElement : ICloneable
	{
		public string PathToFile;
		public ProcessWindowStyle processWindowStyle;

		public RunParamsElement()
		{
		}

		public object Clone()
		{
			return base.MemberwiseClone();
		}
	}
}
