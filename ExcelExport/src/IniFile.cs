/*
 * Loads an INI-style text file into a hashtable keyed by section and key, lets callers read,
 * change or remove entries, and writes them back. Every lookup upper-cases its arguments as the
 * parser does, so names match regardless of case. SaveTo regroups entries by section in hashtable
 * enumeration order, so the saved order may differ from the file's, names come out upper-cased and
 * blank lines are dropped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace ExcelExport
{
	public class IniFile
	{
        /// <summary>
        /// Struct equality compares both fields by value, so two IniKey instances with the same
        /// section and key find the same hashtable entry.
        /// </summary>
        private struct IniKey
        {
            public string Section;
            public string Key;

        }

        public IniFile(string path)
		{
			TextReader textreader = null;
			String line = null;
			String currentSection = null;

            iniFilePath = path;
			// A missing file throws FileNotFoundException, so this class cannot start from an
			// empty file.
			if(File.Exists(path)) {
				try {
					// Read up the file content
					textreader = new StreamReader(path);
					line = textreader.ReadLine();
					while(line != null) {
						// Trim the white spaces
						line = line.Trim();

						if(line != "") {
							// This is a section
							if(line.StartsWith("[") && line.EndsWith("]")) {
								// "[Data]" becomes section "DATA"; the text inside the brackets is
								// not trimmed, so "[ a ]" gives " A ".
								currentSection = line.Substring(1, line.Length-2).ToUpper();
							}
							// This is a key
							else {
								string[] keyPair = line.Split(new char[] {'='}, 2);
								string value = null;

								// Keys that appear before any section header are filed under
								// section ROOT.
								if(currentSection == null)
									currentSection = "ROOT";

                                IniKey key;

                                key.Section = currentSection;

                                // Key and value are trimmed, so "A = 1" stores key "A" and value "1".
                                key.Key = keyPair[0].Trim().ToUpper();
								// Split with a count of 2 keeps later '=' in the value, so "a=b=c"
								// stores "b=c"; a line without '=' stores a null value.
								if(keyPair.Length > 1)
									value = keyPair[1].Trim();

								// A key repeated in the same section keeps its last value.
								keyPairs[key] = value;

							}

						}

						line = textreader.ReadLine();
					}

					textreader.Close();
				}
				catch(Exception) {
					throw;
				}
				finally {
					if(textreader != null)
						textreader.Close();
				}
			} else {
				throw new FileNotFoundException("Unable to locate " + path);
            }
		}

        public string GetValue(string section, string key)
        {
            IniKey iniKey;
            iniKey.Section = section.ToUpper();
            iniKey.Key = key.ToUpper();

            // The Hashtable indexer returns null for a missing entry, so an absent key and a key
            // stored with a null value both give null.
            return (string)keyPairs[iniKey];                        
        }

        public string[] GetSectionKeys(string sectionName)
        {
            ArrayList tmpArray = new ArrayList();

            foreach(IniKey key in keyPairs.Keys) {
                if(key.Section == sectionName.ToUpper())
                    tmpArray.Add(key.Key);
            }

            return (string[])tmpArray.ToArray(typeof(string));
        }

       public void SetValue(string section, string key, string value)
        {
            // Remove the value if existed
            IniKey iniKey;
            iniKey.Section = section.ToUpper();
            iniKey.Key = key.ToUpper();

            // Remove first because Hashtable.Add throws on a duplicate key.
            if (keyPairs.ContainsKey(iniKey))
                keyPairs.Remove(iniKey);

            keyPairs.Add(iniKey, value);
        }

        public void ResetValue(string section, string key)
        {
            // The key stays present with a null value, which SaveTo writes as the bare key name.
            SetValue(section, key, null);
        }

        public void RemoveKey(string section, string key)
        {
            IniKey iniKey;
            iniKey.Section = section.ToUpper();
            iniKey.Key = key.ToUpper();

            if(keyPairs.ContainsKey(iniKey))
                keyPairs.Remove(iniKey);
        }

        public void SaveTo(string path)
        {
            ArrayList sections = new ArrayList();
            String tmpValue = "";
            String strToSave = null;

            foreach(IniKey key in keyPairs.Keys) {
                if(!sections.Contains(key.Section))
                    sections.Add(key.Section);
            }

            strToSave = "";

            foreach(string section in sections) {
                strToSave += ("[" + section + "]" + Environment.NewLine);

                foreach(IniKey skey in keyPairs.Keys) {
                    if(skey.Section == section) {
                        tmpValue = (string)keyPairs[skey];

                        // Null values are written without '=', so a bare "KEY" line reads back
                        // through the parser as a null value.
                        if(tmpValue != null)
                            tmpValue = "=" + tmpValue;

                        strToSave += (skey.Key + tmpValue + Environment.NewLine);
                    }
                }

                strToSave += Environment.NewLine;
            }

            try {
                using (TextWriter tw = new StreamWriter(path, false))
                    tw.Write(strToSave);
            } catch (Exception e) {
                throw e;
            } 
        }

        public void Save()
        {
            SaveTo(iniFilePath);
        }
		
		private Hashtable keyPairs = new Hashtable();
        private String iniFilePath;
	}
}
