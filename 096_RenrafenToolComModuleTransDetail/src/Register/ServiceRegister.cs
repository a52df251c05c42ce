/*
 * Registers the module's services by interface. It also registers a set of named
 * ICommonTransDetailService implementations, one per transfer type, and the converting service is
 * chosen by the text of a TransDetailTypeEnum value. Each service constructor asks for DAO
 * interfaces, so DaoRegister must register those for the services to resolve.
 */
using Autofac.Builder;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.TransDetail.Register
{
    /// <summary>
    /// 转换详情模块的Service注册
    /// </summary>
    public class ServiceRegister : IRegisterBase
    {
        public void AddRegister(ContainerBuilder builder)
        {
            // These unnamed registrations are one implementation per interface, resolved by the
            // interface alone.
            builder.Register<TransDetailService>().As<ITransDetailService>();
            builder.Register<TransDetailResultService>().As<ITransDetailResultService>();
            builder.Register<PictureWaterMarkService>().As<IPictureWaterMarkService>();
            builder.Register<ProgressBarWithCancelService>().As<IProgressBarWithCancelService>();
            builder.Register<QuickCheckPictureService>().As<IQuickCheckPictureService>();
            builder.Register<BatchRemoveService>().As<IBatchRemoveService>();
            builder.Register<ShowMobileDescService>().As<IShowMobileDescService>();
            builder.Register<ShieldQuickCheckService>().As<IShieldQuickCheckService>();

            // TransDetailPresenter takes the converting service by the name of the record's
            // TransDetailType; a record that names no type (New) is a Taobao item going to Paipai.
            builder.Register<TransTaobaoToPaipaiService>().As<ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.New.ToString());
            // The name is the enum member's ToString() text, so renaming an enum member changes
            // the key. A record whose type has no name registered here finds no converting
            // service.
            builder.Register<TransTaobaoToPaipaiService>().As<ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.TaobaoToPaipai.ToString());
            // 料花花商品 goes to the same service as PaipaiToPaipai. Registering one class under two
            // names lets both record types resolve to it.
            builder.Register<TransPaipaiToPaipaiService>().As<ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.PaipaiToPaipai.ToString());
            builder.Register<TransPaipaiToPaipaiService>().As<ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.料花花商品.ToString());
            builder.Register<TransJingdongToPaipaiService>().As<ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.JingdongToPaipai.ToString());
            // JingdongToPaipai and JingDongToPaiPai are two distinct enum members that differ only
            // in case. Both are registered so that records carrying either spelling find
            // TransJingdongToPaipaiService.
            builder.Register<TransJingdongToPaipaiService>().As<ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.JingDongToPaiPai.ToString());
            builder.Register<TransOtherToPaipaiService>().As<ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.Other2Paipai.ToString());
            builder.Register<TransJingdongToTaobaoService>().As<ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.TAOBAO.ToString());
            builder.Register<TransTaobaoToAlibabaService>().As<ICommonTransDetailService>().Named(Sp_transferRecord.TransDetailTypeEnum.Taobao2Alibaba.ToString());
        }
    }
}
