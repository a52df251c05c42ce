using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// 接口  传入商品id集合得到详情编辑控件用的数据集
    /// </summary>
    internal  interface IDescriptionTaobaoService: ICommonServiceBase
    {
        /// <summary>
        /// 接口 传入商品id集合得到详情编辑控件用的数据集
        /// </summary>
        /// <param name="itemIds"></param>
        /// <returns></returns>
        IList<DescriptionViewEntity> GetViewEntityList(IList<int> itemIds);

        /// <summary>
        /// 接口 根据传入的list 集合进行查找批量替换 返回得到的新集合
        /// </summary>
        /// <param name="list"></param>
        /// <param name="ignoreCase"></param>
        /// <param name="ignoreBSD"></param>
        /// <param name="ignoreBlank"></param>
        /// <param name="ignoreBreakLine"></param>
        /// <param name="fragment"></param>
        /// <param name="replace"></param>
        /// <returns></returns>
        IList<DescriptionViewEntity> ExeFindReplace(IList<DescriptionViewEntity> list,
            bool ignoreCase,bool ignoreBSD,bool ignoreBlank,bool ignoreBreakLine,
            string fragment, string replace);

        /// <summary>
        /// 接口 执行截头去尾
        /// </summary>
        /// <param name="list"></param>
        /// <param name="ignoreCase"></param>
        /// <param name="ignoreBSD"></param>
        /// <param name="ignoreBlank"></param>
        /// <param name="ignoreBreakLine"></param>
        /// <param name="fragment"></param>
        /// <param name="cutHead"></param>
        /// <returns></returns>
        IList<DescriptionViewEntity> ExeCutHeadFood(IList<DescriptionViewEntity> list,
            bool ignoreCase,bool ignoreBSD,bool ignoreBlank,bool ignoreBreakLine,
            string fragment,bool cutHead);

        /// <summary>
        /// 接口 执行加头加尾
        /// </summary>
        /// <param name="list"></param>
        /// <param name="head"></param>
        /// <param name="foot"></param>
        /// <returns></returns>
        IList<DescriptionViewEntity> ExeAddHeadFood(IList<DescriptionViewEntity> list, string head, string foot);

        /// <summary>
        /// 接口 执行新建商品详情
        /// </summary>
        /// <param name="list"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        IList<DescriptionViewEntity> ExeNewDescription(IList<DescriptionViewEntity> list, string description);

        /// <summary>
        /// 接口 根据传入的list 集合进行查找批量替换 返回所有匹配的结果集
        /// </summary>
        /// <param name="list"></param>
        /// <param name="ignoreCase"></param>
        /// <param name="ignoreBSD"></param>
        /// <param name="ignoreBlank"></param>
        /// <param name="ignoreBreakLine"></param>
        /// <param name="fragment"></param>
        /// <param name="replace"></param>
        /// <returns></returns>
        IList<DescriptionViewEntity> GetMatchResultForFindReplace(IList<DescriptionViewEntity> list,
            bool ignoreCase, bool ignoreBSD, bool ignoreBlank, bool ignoreBreakLine,
            string fragment,string replace);

        /// <summary>
        /// 接口 商品详情 安全标检测 
        /// 如果检测后返回 非空 则 这个 返回结果 就是安全标
        /// </summary>
        /// <param name="spContent"></param>
        /// <returns></returns>
        string CheckSpContent(string spContent);

        /// <summary>
        /// 接口 保存
        /// </summary>
        /// <param name="list"></param>
        void Save(IList<DescriptionViewEntity> list);
    }
}
