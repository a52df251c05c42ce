/*
 * Serializable base that gives every cloud snatch response an integer error code and an error
 * message.
 */
using System;

namespace Renrafen.ToolBox.Business.Service.CloudSnatch
{
	[Serializable]
	public class BaseResponse
	{
		private int errorCode;

		private string errorMessage;

		public int ErrorCode
		{
			get
			{
				return errorCode;
			}
			set
			{
				errorCode = value;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return errorMessage;
			}
			set
			{
				errorMessage = value;
			}
		}
	}
}
