// Stand-in of the engine's section files (mission, config and scenario files): "[Section]" headers
// followed by "key value" (or "key=value") lines, kept in order, read, edited and saved.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using cytevan.game;

namespace engine
{
	public class SectionFile : MarshalByRefObject, ISectionFile
	{
		public string FileName;
		public bool ReadOnly;
		readonly List<string> names = new List<string>();
		readonly Dictionary<string, List<KeyValuePair<string, string>>> sections = new Dictionary<string, List<KeyValuePair<string, string>>>();

		public SectionFile()
		{
		}

		public SectionFile(string fileName) : this()
		{
			FileName = fileName;
			List<KeyValuePair<string, string>> cur = null;
			foreach (string raw in File.ReadAllLines(fileName))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("//"))
					continue;
				if (line.StartsWith("[") && line.EndsWith("]"))
					cur = Section(line.Substring(1, line.Length - 2).Trim(), true);
				else if (cur != null)
				{
					int n = line.IndexOfAny(new char[] { ' ', '\t', '=' });
					cur.Add(n < 0 ? new KeyValuePair<string, string>(line, "")
						: new KeyValuePair<string, string>(line.Substring(0, n), line.Substring(n + 1).TrimStart(' ', '\t', '=').Trim()));
				}
			}
		}

		public override object InitializeLifetimeService() { return null; }

		/// <summary>The section names in file order.</summary>
		public string[] Sections() { return names.ToArray(); }

		List<KeyValuePair<string, string>> Section(string section, bool create)
		{
			List<KeyValuePair<string, string>> s;
			if (!sections.TryGetValue(section, out s) && create)
			{
				s = new List<KeyValuePair<string, string>>();
				sections.Add(section, s);
				names.Add(section);
			}
			return s;
		}

		int Find(List<KeyValuePair<string, string>> s, string key)
		{
			return s == null ? -1 : s.FindIndex(e => e.Key == key);
		}

		public bool isReadOnly() { return ReadOnly; }
		public bool exist(string section) { return sections.ContainsKey(section); }
		public bool exist(string section, string key) { return Find(Section(section, false), key) >= 0; }
		public string get(string section, string key) { return get(section, key, (string)null); }

		public string get(string section, string key, string def)
		{
			List<KeyValuePair<string, string>> s = Section(section, false);
			int i = Find(s, key);
			return i < 0 ? def : s[i].Value;
		}

		public float get(string section, string key, float def)
		{
			float v;
			return float.TryParse(get(section, key), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : def;
		}

		public float get(string section, string key, float def, float min, float max)
		{
			return Math.Max(min, Math.Min(max, get(section, key, def)));
		}

		public int get(string section, string key, int def)
		{
			int v;
			return int.TryParse(get(section, key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : def;
		}

		public int get(string section, string key, int def, int min, int max)
		{
			return Math.Max(min, Math.Min(max, get(section, key, def)));
		}

		public bool get(string section, string key, bool def)
		{
			string v = get(section, key);
			if (v == null)
				return def;
			v = v.Trim().ToLowerInvariant();
			return v == "1" || v == "true" || (v != "0" && v != "false" && def);
		}

		public void set(string section, string key, string value)
		{
			List<KeyValuePair<string, string>> s = Section(section, true);
			int i = Find(s, key);
			KeyValuePair<string, string> e = new KeyValuePair<string, string>(key, value ?? "");
			if (i < 0) s.Add(e); else s[i] = e;
		}

		public void set(string section, string key, int value) { set(section, key, value.ToString(CultureInfo.InvariantCulture)); }
		public void set(string section, string key, float value) { set(section, key, value.ToString(CultureInfo.InvariantCulture)); }
		public void set(string section, string key, bool value) { set(section, key, value ? "1" : "0"); }

		public void delete(string section)
		{
			if (sections.Remove(section))
				names.Remove(section);
		}

		public int lines(string section)
		{
			List<KeyValuePair<string, string>> s = Section(section, false);
			return s == null ? 0 : s.Count;
		}

		public void get(string section, int line, out string key, out string value)
		{
			KeyValuePair<string, string> e = Section(section, false)[line];
			key = e.Key;
			value = e.Value;
		}

		public void delete(string section, int line) { Section(section, false).RemoveAt(line); }
		public void add(string section, string key, string value) { Section(section, true).Add(new KeyValuePair<string, string>(key, value ?? "")); }
		public void save() { save(FileName); }

		public void save(string fileName)
		{
			using (StreamWriter w = new StreamWriter(fileName))
			{
				foreach (string n in names)
				{
					w.WriteLine("[" + n + "]");
					foreach (KeyValuePair<string, string> e in sections[n])
						w.WriteLine(e.Value.Length == 0 ? "  " + e.Key : "  " + e.Key + " " + e.Value);
				}
			}
			FileName = fileName;
		}
	}
}
