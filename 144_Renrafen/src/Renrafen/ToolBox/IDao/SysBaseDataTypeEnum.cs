/*
 * Lists system base data kinds with implicit values 0 to 26 in declaration order, so Sys_address
 * is 7; inserting a member mid-list renumbers every later one.
 */
namespace Renrafen.ToolBox.IDao
{
    public enum SysBaseDataTypeEnum
    {
        Tool_ProductsInfo,
        Sys_sysConfig,
        Sys_sysInfo,
        Sys_enumType,
        Sys_enumItem,
        Sys_sysEnumItem,
        Sys_enumitemRel,
        Sys_address,
        Sys_sysAddress,
        Sys_addressRel,
        Sys_district,
        Sys_sysDistrict,
        Sys_districtRel,
        Sys_elementPropertyType,
        Sys_operateContent,
        Sys_dataOpeType,
        Sys_gatherStep,
        Sys_gatherOperate,
        Sys_uploadStep,
        Sys_uploadOperate,
        Sys_conditionMap,
        PropertyKeyName,
        Sys_sizeGroupType,
        Sys_sizeGroup,
        Sys_sizeDetail,
        Gather_keyWord,
        Sys_shipCompany
    }
}
