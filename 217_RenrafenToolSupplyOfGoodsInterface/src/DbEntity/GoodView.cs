using System.Collections.Generic;

namespace Renrafen.Tool.SupplyOfGoods.DbEntity
{
    /// <summary>
    /// 货源平台搜索结果中的一个商品（接口 search / searchByIds 返回的 goods 列表中的一项）
    /// </summary>
    public class GoodView
    {
        public Goods Goods { get; set; }
    }

    /// <summary>
    /// 货源商品（接口 searchById 另外返回描述 desc 和图片 pics）
    /// </summary>
    public class Goods
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public decimal Price { get; set; }

        public int Num { get; set; }

        public string ShopName { get; set; }

        public string ClassName { get; set; }

        public string PicUrl { get; set; }

        public string Desc { get; set; }

        public List<string> Pics { get; set; }
    }
}
