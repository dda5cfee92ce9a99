/*
 * Holds the EN client's connection settings, loaded from EN.xml in the working directory the first
 * time Instance is read and shared after that. GetOptions fills the fields and throws when the
 * file is missing or names no matching server.
 */
using System;
using System.IO;
using System.Xml;

namespace EN
{
	internal class Options
	{		
		private string serverAddress_;
		public string ServerAddress
		{
			get { return serverAddress_; }
			set { serverAddress_ = value; }
		}

		private int serverPort_;
		public int ServerPort
		{
			get { return serverPort_; }
			set { serverPort_ = value; }
		}
		
		private bool checkCRC_;
		public bool CheckCRC
		{
			get { return checkCRC_; }
			set { checkCRC_ = value; }
		}

		public int			timeout_;
		public int Timeout
		{
			get { return timeout_; }
			set { timeout_ = value; }
		}

		public int			pulseInterval_;
		public int PulseInterval
		{
			get { return pulseInterval_; }
			set { pulseInterval_ = value; }
		}

		public static Options Instance
		{
			get
			{
				if (instance_ == null)
				{
					instance_ = new Options();
					instance_.GetOptions();
				}
				
				return instance_;
			}
		}

		/// <summary>
		/// 获取EN配置文件信息
		/// </summary>
		public void GetOptions()
		{
			// Only a top-level element named Meow is searched. Its default attribute picks, by
			// name attribute, the child whose address, port, check_crc, timeout and pulse_interval
			// are read, and the last match wins. A missing attribute throws
			// NullReferenceException, and non-numeric values throw FormatException.
			if (!File.Exists("EN.xml"))
				throw new FileNotFoundException("没有找到EN配置文件", "EN.xml");
			bool res = false;
			XmlDocument doc = new XmlDocument();
			doc.Load("EN.xml");
			foreach (XmlNode nod in doc.ChildNodes)
			{
				if (nod.Name == "Meow")
				{
					string server_default = nod.Attributes["default"].Value;
					foreach (XmlNode server in nod.ChildNodes)
					{
						if (server.Attributes["name"].Value == server_default)
						{
							serverAddress_ = server.Attributes["address"].Value;
							serverPort_ = Convert.ToInt32(server.Attributes["port"].Value);
							checkCRC_  = Convert.ToBoolean(server.Attributes["check_crc"].Value);
							timeout_ = Convert.ToInt32(server.Attributes["timeout"].Value);
							pulseInterval_ = Convert.ToInt32(server.Attributes["pulse_interval"].Value);
							res = true;
						}
					}
				}
			}
			
			if (!res)
				throw new FileNotFoundException("EN配置文件格式不正确", "EN.xml");
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public Options()
		{
		}

		private static Options instance_ = null;
	}
}
