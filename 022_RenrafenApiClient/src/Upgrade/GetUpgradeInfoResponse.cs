using System.Xml.Serialization;

namespace Renrafen.ApiClient.Upgrade
{
	/// <summary>
	/// 获取是否升级响应类型
	/// </summary>
    public class GetUpgradeInfoResponse : BaseResponseForUpgrade
	{

		/// <summary>
		/// 是否需要更新
		/// </summary>
		[XmlElement("NeedUpdate")]
		public bool NeedUpdate = false;

		/// <summary>
		/// 是否必须升级
		/// </summary>
		[XmlElement("MustUpdate")]
		public bool MustUpdate = false;

		/// <summary>
		/// 主程序版本
		/// </summary>
		[XmlElement("LatestVer")]
		public string LatestVer;

		/// <summary>
		/// 主程序名称
		/// </summary>
		[XmlElement("StartupPath")]
		public string StartupPath;

		/// <summary>
		/// 更新文件列表
		/// </summary>
		[XmlArray("UpgradeFileInfoList")]
        [XmlArrayItem("UpgradeFileInfo")]
		public FileBean[] UpgradeFileInfoList;
	}
}
