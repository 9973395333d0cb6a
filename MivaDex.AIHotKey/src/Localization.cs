/*
 * Holds the program's interface texts in one list, read by integer code. LoadDefaultScheme fills
 * the list from GeneratedForDefault, and LoadScheme does the same. Gets and Getl cast the entry at
 * a code to a string or to a string array. Callers pass the z fields as codes, as in
 * Main.loc.Gets(Main.loc.z12).
 */
namespace MivaDex.AIHotKey
{
using System.Collections;

/// <summary>
/// Данные для интерфейса
/// </summary>
internal class Localization
{
	/// <summary>
	/// Each z field holds the number in its own name, so passing zN reads entry N of data. The code
	/// is valid only while the list has more than N entries.
	/// </summary>
	public int z33 = 33;
	public int z0=0;
	public int z1=1;
	public int z2=2;
	public int z3=3;
	public int z97=97;
	public int z98=98;
	public int z99=99;
	public int z14=14;
	public int z22=22;

	public int z4=4;
	public int z5=5;
	public int z6=6;
	public int z7=7;
	public int z8=8;
	public int z9=9;
	public int z10=10;
	public int z11=11;
	public int z12=12;
	public int z13=13;
	public int z16=16;
	public int z17=17;
	public int z18=18;
	public int z19=19;

	public int z20=20;
	public int z52=52;
	public int z21=21;
	public int z23=23;
	public int z53=53;
	public int z24=24;
	public int z25=25;
	public int z54=54;
	public int z15=15;
	public int z26=26;

	public int z27=27;
	public int z28=28;
	public int z29=29;

	public int z30=30;
	public int z31=31;
	public int z32=32;
	public int z34=34;
	public int z35=35;
	public int z36=36;
	public int z37=37;
	public int z38=38;

	public int z39=39;

	public int z40=40;
	/// <summary>
	/// Entries keep GeneratedForDefault.List order, and an entry's position is its lookup code.
	/// </summary>
	private ArrayList data = new ArrayList();
	public int z41=41;

	public int z42=42;
	public int z43=43;
	public int z44=44;

	public int z45=45;
	public int z46=46;
	public int z47=47;
	public int z48=48;

	public int z49=49;
	public int z50=50;
	public int z51=51;

	public int z55=55;
	public int z56=56;
	public int z57=57;
	public int z58=58;
	public int z59=59;

	public int z60=60;
	public int z61=61;
	public int z62=62;

	public int z63=63;
	public int z64=64;
	public int z65=65;
	public int z66=66;

	public int z67=67;
	public int z68=68;

	public int z69=69;

	public int z70=70;
	public int z71=71;
	public int z72=72;
	public int z73=73;
	public int z74=74;

	public int z75=75;

	public int z76=76;

	public int z77=77;

	public int z78=78;
	public int z79=79;
	public int z80=80;
	public int z81=81;
	public int z82=82;
	public int z83=83;
	public int z84=84;
	public int z85=85;
	public int z86=86;
	public int z87=87;
	public int z88=88;
	public int z89=89;
	public int z90=90;

	public int z91=91;

	public int z92=92;
	public int z93=93;
	public int z94=94;
	public int z95=95;
	public int z96=96;
	#region	Функции

	/// <summary>
	/// Для неиспользуемых языков - загружается этот
	/// </summary>
	public void LoadDefaultScheme()
	{
			// Clearing first means a second load does not append after the old entries, so the
			// list length always matches GeneratedForDefault.List.
			data.Clear();
			GeneratedForDefault.Init();
			for (int i = 0; i < GeneratedForDefault.List.Count; i++)
			{
				data.Add( GeneratedForDefault.List[i]);
			}
	}


	#endregion
	#region Геттеры
	public string Gets(int code)
	{
		// Throws ArgumentOutOfRangeException for a code outside the list, and InvalidCastException
		// if that entry is a string array.
		return (string)data[code];
	}
	public string[] Getl(int code)
	{
		return (string[])data[code];
	}

	public void LoadScheme(string schemeName) {
		LoadDefaultScheme();
	}
	#endregion


}
}
