using System.Collections.Generic;
using System.Xml;
using z4g0Lib.Processes;

namespace z4g0Lib.XMLScript
{
	/// <summary>
	/// The XML script process: reads the alias file (Alias elements naming a Target) and keeps the
	/// locators that find the objects scripts refer to.
	/// </summary>
	public class ScriptManager : IProcess
	{
		public static readonly ScriptLocatorRegistry Locator = new ScriptLocatorRegistry();

		protected Dictionary<string, string> _aliases = new Dictionary<string, string>();

		public ScriptManager(string aliasFilePath)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(aliasFilePath);
			foreach (XmlElement alias in doc.GetElementsByTagName("Alias"))
				_aliases[alias.GetAttribute("Name")] = alias.GetAttribute("Target");
		}

		public bool ignorePause { get { return false; } }

		public void Initialize()
		{
		}

		public void Update()
		{
		}

		public void Destroy()
		{
		}
	}

	public class ScriptLocatorRegistry
	{
		protected List<ScriptApplicationManagerLocator> _locators = new List<ScriptApplicationManagerLocator>();

		public void AddExternalLocator(ScriptApplicationManagerLocator locator)
		{
			_locators.Add(locator);
		}
	}
}
