/*
 * Numbers the video-making steps, with None as zero and SetItem through DetailsItem as one to
 * five.
 */
namespace Renrafen.Tool.CreateVideo.DbEntity
{
    /// <summary>
    /// 步骤枚举
    /// </summary>
    public enum CreateStepEnum
    { 
        None = 0,
        SetItem = 1,
        SelectItem = 2,
        EditPicAddAudioItem = 3,
        CreateItem = 4,
        DetailsItem = 5
    }
}
