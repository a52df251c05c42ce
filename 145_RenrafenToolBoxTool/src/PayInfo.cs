/*
 * Plain settable data describing how a service is charged: its code and title, whether it is paid,
 * whether it contains child services, and a text note on the charging scheme.
 */
namespace Renrafen.ToolBox.Tool
{
    public class PayInfo
    {
        public string ServiceCode
        {
            get;
            set;
        }

        /// <summary>
        /// 是否收费
        /// </summary>
        public bool NeedPay
        {
            get;
            set;
        }

        /// <summary>
        /// 是否有子服务（包含关系，就是父服务包含了子服务）
        /// </summary>
        public bool HasChildService
        {
            get;
            set;
        }

        /// <summary>
        /// 收费计费说明：包月、按次...
        /// </summary>
        public string ChargeInfo
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }
    }
}
