/*
 * Action codes for a chosen operation; the values are explicit and not in declaration order, so
 * compare by name or value, never by position.
 */
namespace Renrafen.Tool.ComModule.CommOperate.ViewEntity
{
    public enum ChooseActionEnum
    {
        /// <summary>
        /// None is 0, which is also the enum's default value.
        /// </summary>
        None = 0,
        ExportTaobao = 2,
        UploadTaobao = 4,

        ExportPaipai = 1,
        UploadPaipai = 3,

        ToRenrafenTaobao = 5,
        ToRenrafenPaipai = 6,

        ExportAlibaba = 7,

        ToLorraroTaobao = 8,
        ToLorraroPaipai = 9,
        ToLorraroAlibaba = 10,

        Taobaofenxiao = 11,
        Paipaifenxiao = 12,

        ExportJingDong = 13,

        ToLorraroJingDong = 14,

        OneKeyUpload = 15,

        UploadToPinDD = 16,

        UploadToWeidian = 17,
        UploadToQuaveZa = 18

    }
}
