/*
 * Adds nothing to BaseResponse, so it carries only the error fields.
 */
using System;

namespace Renrafen.ToolBox.Business.Service.CloudSnatch
{
	[Serializable]
	public class SnatchItemUploadResponse : BaseResponse
	{
	}
}
