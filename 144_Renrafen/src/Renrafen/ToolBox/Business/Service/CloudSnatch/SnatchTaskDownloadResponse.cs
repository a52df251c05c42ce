/*
 * Download result: the inherited error fields, a flag for whether the task is finished, the time
 * of this download, and the SnatchItem records.
 */
using System;
using System.Collections.ObjectModel;

namespace Renrafen.ToolBox.Business.Service.CloudSnatch
{
	[Serializable]
	public class SnatchTaskDownloadResponse : BaseResponse
	{
		private bool taskFinish;

		private DateTime curDownloadTime;

		/// <summary>
		/// Nothing initializes this field here, so ItemList stays null until it is set.
		/// </summary>
		private Collection<SnatchItem> itemList;

		public bool TaskFinish
		{
			get
			{
				return taskFinish;
			}
			set
			{
				taskFinish = value;
			}
		}

		public DateTime CurDownloadTime
		{
			get
			{
				return curDownloadTime;
			}
			set
			{
				curDownloadTime = value;
			}
		}

		public Collection<SnatchItem> ItemList
		{
			get
			{
				return itemList;
			}
			set
			{
				itemList = value;
			}
		}
	}
}
