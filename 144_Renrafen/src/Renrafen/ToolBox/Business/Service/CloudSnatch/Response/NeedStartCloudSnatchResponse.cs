/*
 * Adds a single NeedStart flag to the inherited error code and message.
 */
using System;

namespace Renrafen.ToolBox.Business.Service.CloudSnatch.Response
{
	[Serializable]
	public class NeedStartCloudSnatchResponse : BaseResponse
	{
		private bool needStart;

		public bool NeedStart
		{
			get
			{
				return needStart;
			}
			set
			{
				needStart = value;
			}
		}
	}
}
