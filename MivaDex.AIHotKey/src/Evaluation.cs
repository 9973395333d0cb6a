using System;
using Microsoft.Win32;
using System.Windows.Forms;
using MelneZa.Universal.Classes;
using System.IO;
using System.IO.IsolatedStorage;

namespace MivaDex.AIHotKey
{

	/// <summary>
	/// Summary description for Evaluation.
	/// </summary>
	public abstract class Evaluation
	{
		// Use this flag to tell is it evalutation version or not version.
		const int VersionEval = 1;
		// How many days demo version can be used?
		const int DefaultMaximumDays = 30;
		// Path to read information about usage of evaluation version.
		static string FileName
		{
			get
			{
				// The name contains VersionEval, so raising that constant starts a fresh trial
				// record under a new file name.
				return Application.CompanyName + Application.ProductName + "EvalVer"+VersionEval.ToString()+"EvalInfo.dat";
			}
		}

		public static bool IsEvaluationTimeEnded (out int timeToEndInDays)
		{
			bool MustEnded = false;
			
			IsolatedStorageFile storage =
				IsolatedStorageFile.GetStore(
				IsolatedStorageScope.User | IsolatedStorageScope.Assembly, null, null);
			// The file name is used as the search pattern. Any match is taken to mean the trial
			// record already exists.
			string [] rows = storage.GetFileNames (FileName);
			if (rows.Length>0)
			{
				IsolatedStorageFileStream fs=null;
				try
				{
					fs = new IsolatedStorageFileStream(FileName, FileMode.Open, storage);
					StreamWork s = StreamWork.Create(StreamWork.Versions.MRU,fs);
					// The three strings (company, product, version) written at first start are
					// skipped so the stream reaches the saved start date.
					s.ReadString();
					s.ReadString();
					s.ReadString();
					System.DateTime firstDate = s.ReadDateTime();
					TimeSpan currentTime = DateTime.Now - firstDate;

					// Check - may be the first date lies in the future.
					bool MustErase = false;
					int currentTimeInDays = currentTime.Days;
					// A start date later than now gives a negative day count, which is treated the
					// same as an expired trial.
					if (currentTimeInDays<0) MustErase = true;

					// Example: a start 12 days ago gives 30 - 12 = 18 days remaining. Day 31 gives
					// -1, which counts as ended.
					timeToEndInDays = DefaultMaximumDays - currentTimeInDays;
					if (timeToEndInDays <0) MustErase = true;

					if (MustErase)
					{
						// Set information about date to simple date.
						MustEnded = true;
						timeToEndInDays=0;
						// The stream is rewound and the three strings are skipped again so the
						// fixed date overwrites only the date field. A later run then measures
						// from that fixed past date and stays ended.
						s.Seek (0);
						s.ReadString();
						s.ReadString();
						s.ReadString();
						s.WriteDateTime(new DateTime(1984, 5, 7, 0, 0, 0, 0));
					}
					fs.Close();
					fs = null;
				}
				catch
				{
					try
					{
						fs.Close();
						fs = null;
					}
					catch
					{

					}
					// Any read failure reports 0 days remaining but leaves the return value false.
					timeToEndInDays = 0;
				}
			}
			else
			{
				// In this case it is first start.
				IsolatedStorageFileStream fs = new IsolatedStorageFileStream(FileName, FileMode.CreateNew, storage);
				StreamWork s = StreamWork.Create(StreamWork.Versions.MRU,fs);
				s.WriteString(Application.CompanyName );
				s.WriteString(Application.ProductName );
				s.WriteString(Application.ProductVersion);
				s.WriteDateTime (DateTime.Now);
				fs.Close();
				fs = null;
				timeToEndInDays = DefaultMaximumDays;
			}
			storage.Close();
			storage.Dispose();
			return MustEnded;
		}
	}
}
