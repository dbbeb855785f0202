/*
 * Keeps an in-memory list of file entries, each a path with a selected flag, and stores it as
 * UpdateFiles.xml in the application's startup folder. Read refills the list from the File
 * elements of that file, and Write rewrites the whole file from the list under a Setup root.
 * Instance creates one shared object on first access.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using MIDETORUtility;
namespace JaldaVia
{
	internal class ConfigItem
	{
		private string m_FullName;

		private bool m_Selected;

		public bool Selected
		{
			get
			{
				return this.m_Selected;
			}
			set
			{
				this.m_Selected = value;
			}
		}

		public string FullName
		{
			get
			{
				return this.m_FullName;
			}
		}

		public ConfigItem(string fileName, bool select)
		{
			this.m_FullName = fileName;
			this.m_Selected = select;
		}
	}

	internal class UpdateConfig
	{
		private List<ConfigItem> m_Configs;

		private static UpdateConfig m_Instance;

		public ConfigItem this[int index]
		{
			get
			{
				return this.m_Configs[index];
			}
		}

		public int Count
		{
			get
			{
				return this.m_Configs.Count;
			}
		}

		public static UpdateConfig Instance
		{
			get
			{
				if (UpdateConfig.m_Instance == null)
				{
					UpdateConfig.m_Instance = new UpdateConfig();
				}
				return UpdateConfig.m_Instance;
			}
		}

		public UpdateConfig()
		{
			this.m_Configs = new List<ConfigItem>();
		}

		/// <summary>
		/// Names are matched with case-sensitive string.Compare, so a repeated name is ignored and
		/// the first entry keeps its selected flag.
		/// </summary>
		public void Add(string name, bool select)
		{
			for (int i = 0; i < this.m_Configs.Count; i++)
			{
				if (string.Compare(this[i].FullName, name) == 0)
				{
					return;
				}
			}
			ConfigItem configItem = new ConfigItem(name, select);
			this.m_Configs.Add(configItem);
		}

		public void Clear()
		{
			this.m_Configs.Clear();
		}

		public bool Read(out string infoMessage)
		{
			infoMessage = null;
			try
			{
				string fileName = Path.Combine(Application.StartupPath, "UpdateFiles.xml");
				// A missing file counts as success and leaves the current list as it was.
				if (!File.Exists(fileName))
				{
					return true;
				}
				if (this.m_Configs == null)
				{
					this.m_Configs = new List<ConfigItem>();
				}
				else
				{
					// Existing entries are dropped first; unlike Add, duplicate names in the file
					// are all kept.
					this.m_Configs.Clear();
				}
				using (XmlTextReader reader = new XmlTextReader(fileName))
				{
					// DTDs are ignored and, with no resolver, external references in the file are
					// not fetched.
					reader.DtdProcessing = DtdProcessing.Ignore;
					reader.XmlResolver = null;
					while (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Element && (reader.Name == "File"))
						{
							string strFileName = reader.GetAttribute("Name");
							string strSelected = reader.GetAttribute("Selected");
							// True is passed to ConvertValue.ToBool as its fallback for the
							// Selected attribute.
							ConfigItem item = new ConfigItem(strFileName, ConvertValue.ToBool(strSelected, true));
							this.m_Configs.Add(item);
						}
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				// Any failure returns false with its message, and the list may hold only the
				// entries read before the error.
				infoMessage = ex.Message;
			}
			return false;
		}

		public bool Write(out string infoMessage)
		{
			infoMessage = null;
			string fileName = Path.Combine(Application.StartupPath, "UpdateFiles.xml");
			using (XmlTextWriter writer = new XmlTextWriter(fileName, null))
			{
				writer.Formatting = Formatting.Indented;
				writer.WriteStartDocument(true);
				writer.WriteStartElement("Setup");
				foreach (ConfigItem item in this.m_Configs)
				{
					writer.WriteStartElement("File");
					writer.WriteAttributeString("Name", item.FullName);
					// Booleans are written as "True" or "False", the strings Read passes on to
					// ConvertValue.ToBool.
					writer.WriteAttributeString("Selected", item.Selected.ToString());
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
			return true;
		}

		/// <summary>
		/// Returns the first matching entry, or null when none matches.
		/// </summary>
		internal ConfigItem Find(Predicate<ConfigItem> match)
		{
			return this.m_Configs.Find(match);
		}
	}
}
