/*
 * Adds the accepted task's integer TaskId to the inherited error fields.
 */
using System;

namespace Renrafen.ToolBox.Business.Service.CloudSnatch
{
	[Serializable]
	public class SnatchTaskAcceptResponse : BaseResponse
	{
		private int taskId;

		public int TaskId
		{
			get
			{
				return taskId;
			}
			set
			{
				taskId = value;
			}
		}
	}
}
