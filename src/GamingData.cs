using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class GlobalDefine
{
	public const char Data_Little_Symbol=',';
}

public class GamingData
{
	/// <summary>
	/// The lines of the named data file that ships with the game, blank lines left out.
	/// </summary>
	public static List<string> FileCSV(string fileName)
	{
		List<string> lines=new List<string>();
		foreach(string line in File.ReadAllLines(Path.Combine(Application.dataPath,fileName+".csv")))
		{
			if(line.Trim()!="")
				lines.Add(line);
		}
		return lines;
	}
}
