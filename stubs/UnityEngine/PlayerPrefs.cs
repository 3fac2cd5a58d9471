// 替身：Unity 引擎的 PlayerPrefs，存档放在工作目录的 PlayerPrefs.txt 里，下次运行仍在
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string _file = "PlayerPrefs.txt";
		static Dictionary<string, string> _values;

		//第一次用时读入存档，每行“键\t值”
		static Dictionary<string, string> Values
		{
			get
			{
				if (_values == null)
				{
					_values = new Dictionary<string, string>();
					if (File.Exists(_file))
					{
						foreach (string line in File.ReadAllLines(_file))
						{
							int tab = line.IndexOf('\t');
							_values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}
				return _values;
			}
		}

		public static int GetInt(string key)
		{
			return Values.TryGetValue(key, out string value) ? int.Parse(value) : 0;
		}

		public static string GetString(string key)
		{
			return Values.TryGetValue(key, out string value) ? value : string.Empty;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			// Writes the file on every change; Unity keeps changes in memory until Save or quit.
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save()
		{
			File.WriteAllLines(_file, Values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}
}
