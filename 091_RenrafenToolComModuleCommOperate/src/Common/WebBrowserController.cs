using System;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.CommOperate.Common
{
	public class WebBrowserController
	{
		public bool IsValidUrl(string url)
		{
			if (string.IsNullOrEmpty(url))
			{
				return false;
			}
			if (url.ToLower().StartsWith("www."))
			{
				url = "http://"+url;
			}
			if (!url.ToLower().StartsWith("http://") && !url.ToLower().StartsWith("https://"))
			{
				url = "http://" + url;
			}
			return DataDetect.IsValidUrl(url, false);
		}
	}
}
