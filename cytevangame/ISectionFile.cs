/*
 * INI-style store addressed by section and key. Its typed getters take a default and can also take
 * a min and max range, and its typed setters write back the same way. It also supports
 * line-indexed access within a section, deleting sections or lines, appending entries, and saving
 * to the loaded file or to a named one.
 */
using System;

namespace cytevan.game
{
	public interface ISectionFile
	{
		bool isReadOnly();
		bool exist(string section, string key);
		String get(string section, string key);
		String get(string section, string key, string def);
		float get(string section, string key, float def);
		float get(string section, string key, float def, float min, float max);
		int get(string section, string key, int def);
		int get(string section, string key, int def, int min, int max);
		bool get(string section, string key, bool def);
		void set(string section, string key, string value);
		void set(string section, string key, int value);
		void set(string section, string key, float value);
		void set(string section, string key, bool value);
		bool exist(string section);
		void delete(string section);
		int lines(string section);
		void get(string section, int line, out string key, out string value);
		void delete(string section, int line);
		void add(string section, string key, string value);
		void save();
		void save(string fileName);
	}
}
