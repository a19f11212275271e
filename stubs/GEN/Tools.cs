// Stand-in for the maker's EVVETIA.GEN.Tools library, which is not available: not the maker's code.
// It holds only the members that MESSENGERNETTools calls, written from those callers.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace EVVETIA.GEN.Tools
{
	/// <summary>
	/// Display text attached to an enum member.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class StringValueAttribute : Attribute
	{
		private string m_Value;

		public StringValueAttribute(string value)
		{
			m_Value = value;
		}

		public string Value
		{
			get { return (m_Value); }
		}
	}

	public class EVVETIATools
	{
		public enum eRFIDEncodingTypes
		{
			NotSet = 0,
		}

		public enum eSymelorProductLine
		{
			KABAPRODUCTLINE_UNKNOWN = 0,
		}
	}

	/// <summary>
	/// Writes each message as one line to System.Diagnostics.Trace.
	/// </summary>
	public class LogMessages
	{
		public void LogMessage(string message)
		{
			Trace.WriteLine(message);
		}

		public void LogError(string message, Exception exception)
		{
			Trace.WriteLine(message + ": " + exception.Message);
		}
	}

	/// <summary>
	/// Shared reader of a product's string table: a ResourceManager over ProductStringResource in
	/// CallingAssembly, read in the culture of the language asked for.
	/// </summary>
	public class SymelorResourceManager
	{
		private static readonly SymelorResourceManager m_Instance = new SymelorResourceManager();

		private ResourceManager m_ResourceManager = null;
		private string m_ProductStringResource = String.Empty;
		private Assembly m_CallingAssembly = null;

		private SymelorResourceManager()
		{
		}

		public static SymelorResourceManager Instance
		{
			get { return (m_Instance); }
		}

		public string ProductStringResource
		{
			get { return (m_ProductStringResource); }
			set { m_ProductStringResource = value; m_ResourceManager = null; }
		}

		public Assembly CallingAssembly
		{
			get { return (m_CallingAssembly); }
			set { m_CallingAssembly = value; m_ResourceManager = null; }
		}

		/// <summary>
		/// English, French, Chinese and Spanish read their own culture; any other language reads
		/// the neutral resources. An unknown token gives null.
		/// </summary>
		public string GetString(string token, Enum language)
		{
			if (m_ResourceManager == null)
			{
				m_ResourceManager = new ResourceManager(m_ProductStringResource, m_CallingAssembly);
			}
			CultureInfo culture;
			switch (language.ToString())
			{
				case "English": culture = new CultureInfo("en"); break;
				case "French": culture = new CultureInfo("fr"); break;
				case "Chinese": culture = new CultureInfo("zh"); break;
				case "Spanish": culture = new CultureInfo("es"); break;
				default: culture = CultureInfo.InvariantCulture; break;
			}
			return (m_ResourceManager.GetString(token, culture));
		}
	}
}
