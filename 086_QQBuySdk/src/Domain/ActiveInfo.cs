using System;
using System.Xml.Serialization;

namespace QQBuySdk.Domain
{
	/// <summary>
	/// ActiveInfo Data Structure.
	/// </summary>
	[Serializable]
	
	public class ActiveInfo
	{
		/// <summary>
		/// 活动ID
		/// </summary>
		[XmlElement("activeId")]
		public long ActiveId { get; set; }

		/// <summary>
		/// 活动类型，维护在字典表中： 1 - 返券 2 - 随机立减 3 - 满赠 4 - 满减 5 - 优惠券引导 7 - 优惠券 16 - 积分 18 - 换购 19 - 折扣（百分比） 20 - 返现 21 - 随机返券 23 - 随机积分 27 - 随机返现 29 - 赠品 35 - N件X折 49 - N件M减
		/// </summary>
		[XmlElement("activeType")]
		public string ActiveType { get; set; }

		/// <summary>
		/// 活动规则编码：例如限时特价下是专场类型
		/// </summary>
		[XmlElement("activeRuleId")]
		public long ActiveRuleId { get; set; }

		/// <summary>
		/// 活动描述
		/// </summary>
		[XmlElement("activeDesc")]
		public string ActiveDesc { get; set; }

		/// <summary>
		/// 折扣价格
		/// </summary>
		[XmlElement("preActivePrice")]
		public string PreActivePrice { get; set; }

		/// <summary>
		/// 非折扣价格
		/// </summary>
		[XmlElement("favorFee")]
		public string FavorFee { get; set; }

		/// <summary>
		/// 活动参数1，根据活动类型区别： 1 - 代表发多少张优惠券，小于5 2 - 代表减现规则，如8-2【满8减2】或89-15【满89减15】 3 - 代表赠品SKU和数量，如30032591_1,64647898_1（商品编码_赠品数量） 4 - 为满减的具体降额，如50-12，根据活动描述，为满50减去12块角 5 - 抵扣券SKU 7 - 发优惠券數量 18 - 换购满赠促销规则 20 - 现金红包面额，如11-5【满11减5】 21 - 发优惠券数量 28 -团购活动开团ID 29 - 赠品编码 35 - 单品促销 36 - 组合促销 37 - 单品赠送团1级 38 - 组合赠送团1级 39 - 单品赠送团2级 40 - 组合赠送团2级 41 - 单品赠送团3级 42 - 组合赠送团3级 49 - N件X折-N 50 - 活动内容（用于页面展示针对免邮场景）
		/// </summary>
		[XmlElement("activeParam1")]
		public string ActiveParam1 { get; set; }

		/// <summary>
		/// 活动参数2，根据活动类型区别： 3 - 代表赠品编码，可以是多个（网关处理时需要拆分 ） 4 - 为满多少钱，如满50元的满50 5 - 抵扣券数量 11 - 优惠券SKU 28 -团购活动missionID 35 - 单品信息 36 - 组合信息 37 - 单品赠送团1级 38 - 组合赠送团1级 39 - 单品赠送团2级 40 - 组合赠送团2级 41 - 单品赠送团3级 42 - 组合赠送团3级 49 - N件X折-X
		/// </summary>
		[XmlElement("activeParam2")]
		public string ActiveParam2 { get; set; }

		/// <summary>
		/// 活动参数3，根据不同的活动类型而不同。如在团购活动中是该梯度活动列表：如果是单品团，单品访问量，如果是组合，则为组合访问量 在N件X折活动中，该参数表示M，其余类型没有该参数
		/// </summary>
		[XmlElement("activeParam3")]
		public string ActiveParam3 { get; set; }

		/// <summary>
		/// 活动参数4，根据不同的活动类型而不同。 在团购活动中，该参数表示该梯度活动人数 在赠品活动中，该参数表示不同的赠送方式
		/// </summary>
		[XmlElement("activeParam4")]
		public string ActiveParam4 { get; set; }

		/// <summary>
		/// 活动参数5，根据具体活动类型不同。在团购活动中，该参数表示活动商品的编码SKU
		/// </summary>
		[XmlElement("activeParam5")]
		public string ActiveParam5 { get; set; }

	}
}
