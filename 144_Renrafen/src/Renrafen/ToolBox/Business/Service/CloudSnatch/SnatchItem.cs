/*
 * Serializable record for one item in a snatch task. TaskId links the item to its task, and the
 * item also carries an online key, a result text, an initial status and a snatch type.
 * SnatchTaskDownloadResponse returns these records in its ItemList.
 */
using System;

namespace Renrafen.ToolBox.Business.Service.CloudSnatch
{
	[Serializable]
	public class SnatchItem
	{
		private int itemId;

		private int taskId;

		private string onlineKey;

		private string snatchResult;

		private int initialStatus;

		private int snatchType;

		public int ItemId
		{
			get
			{
				return itemId;
			}
			set
			{
				itemId = value;
			}
		}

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

		public string OnlineKey
		{
			get
			{
				return onlineKey;
			}
			set
			{
				onlineKey = value;
			}
		}

		public string SnatchResult
		{
			get
			{
				return snatchResult;
			}
			set
			{
				snatchResult = value;
			}
		}

		public int InitialStatus
		{
			get
			{
				return initialStatus;
			}
			set
			{
				initialStatus = value;
			}
		}

		public int SnatchType
		{
			get
			{
				return snatchType;
			}
			set
			{
				snatchType = value;
			}
		}
	}
}
