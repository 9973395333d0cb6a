/*
 * Starts the program only when no instance with the same company, product and version key already
 * exists.
 */
namespace MivaDex.AIHotKey
{
	using MelneZa.Universal.Classes;
	using System;
	using System.Windows.Forms;
	public abstract class EntryPoint
	{
		/// <summary>
		/// Точка входа
		/// </summary>
		[STAThread]
		static void Main()
		{ 
			// If such an instance is found, Main returns at once and the process ends.
			if (DoubleLoading.IsInstanceExist(Application.CompanyName + " " + Application.ProductName + " " + Application.ProductVersion,true))
				return;
			MivaDex.AIHotKey.Main.Start();
		}
	}
}
