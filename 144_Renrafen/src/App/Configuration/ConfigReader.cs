/*
 * Reads two system settings through ConfigData.GetSysConfig and turns each result into a string
 * with DataConvert.ToString. It also keeps two static strings that callers set and get. The read
 * methods never write those fields, so a read value stays uncached until it is passed to a setter.
 */
using Resources2;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace App.Configuration
{
	internal static class ConfigReader
	{
		private static string primaryConfig;

		private static string secondaryConfig;

		internal static string ReadPrimaryConfig()
		{
			return Renrafen.CommonUtil.DataConvert.ToString(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig(StringTable.GetText2(1728), StringTable.GetText2(30654), StringTable.GetText2(30666), ""));
		}

		internal static string ReadSecondaryConfig()
		{
			// Differs from ReadPrimaryConfig only in the third key; the first two keys are shared.
			return Renrafen.CommonUtil.DataConvert.ToString(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig(StringTable.GetText2(1728), StringTable.GetText2(30654), StringTable.GetText2(30684), ""));
		}

		internal static string GetPrimaryConfig()
		{
			return primaryConfig;
		}

		internal static void SetPrimaryConfig(string value)
		{
			primaryConfig = value;
		}

		internal static string GetSecondaryConfig()
		{
			return secondaryConfig;
		}

		internal static void SetSecondaryConfig(string value)
		{
			secondaryConfig = value;
		}
	}
}
