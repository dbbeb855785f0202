using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Diagnostics;
using System.Windows.Forms;
namespace JaldaVia
{
	[Serializable]
	public class UpdateSettings
	{
		private static UpdateSettings m_Instance = new UpdateSettings();

		private int m_Interval;

		private bool m_Slient;

		private string m_UpdateServer;

		private string m_ConfigServer;

		private int m_ConfigServerPort;

		private int m_UpdateServerPort;

		private bool m_Dirty;

		public static UpdateSettings Instance
		{
			get
			{
				return UpdateSettings.m_Instance;
			}
			set
			{
				UpdateSettings.m_Instance = value;
			}
		}

		public bool Dirty
		{
			get
			{
				return this.m_Dirty;
			}
		}

		public int Interval
		{
			get
			{
				return this.m_Interval;
			}
			set
			{
				if (this.m_Interval != value)
				{
					this.m_Interval = value;
					this.m_Dirty = true;
				}
			}
		}

		public bool Slient
		{
			get
			{
				return this.m_Slient;
			}
			set
			{
				if (this.m_Slient != value)
				{
					this.m_Slient = value;
					this.m_Dirty = true;
				}
			}
		}

		public string UpdateServer
		{
			get
			{
				return this.m_UpdateServer;
			}
			set
			{
				if (this.m_UpdateServer != value)
				{
					this.m_UpdateServer = value;
					this.m_Dirty = true;
				}
			}
		}

		public string ConfigServer
		{
			get
			{
				return this.m_ConfigServer;
			}
			set
			{
				if (this.m_ConfigServer != value)
				{
					this.m_ConfigServer = value;
					this.m_Dirty = true;
				}
			}
		}

		public int ConfigServerPort
		{
			get
			{
				return this.m_ConfigServerPort;
			}
			set
			{
				if (this.m_ConfigServerPort != value)
				{
					this.m_ConfigServerPort = value;
					this.m_Dirty = true;
				}
			}
		}

		public int UpdateServerPort
		{
			get
			{
				return this.m_UpdateServerPort;
			}
			set
			{
				if (this.m_UpdateServerPort != value)
				{
					this.m_UpdateServerPort = value;
					this.m_Dirty = true;
				}
			}
		}

		public UpdateSettings()
		{
			this.m_Interval = 10000;
			this.m_ConfigServer = "download.updates.example";
			this.m_UpdateServer = null;
			this.m_Slient = true;
			this.m_UpdateServerPort = 8080;
			this.m_ConfigServerPort = 8080;
			this.m_Dirty = false;
		}
	}
}

namespace JaldaVia.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(Resources.resourceMan, null))
				{
					ResourceManager resourceManager = new ResourceManager("JaldaVia.Properties.Resources", typeof(Resources).Assembly);
					Resources.resourceMan = resourceManager;
				}
				return Resources.resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return Resources.resourceCulture;
			}
			set
			{
				Resources.resourceCulture = value;
			}
		}

		internal Resources()
		{
		}
	}
}
