/*
 * Holds one user record as a mutable bag of auto-implemented properties with no logic, validation
 * or computed members. Callers set and read each value directly, and no property here reads or
 * updates another.
 */
namespace Renrafen.ToolBox.Business.ViewEntity
{
    /// <summary>
    /// Every member is a public get/set auto-property, so a new instance starts with defaults: 0
    /// for numbers, false for flags, null for strings and DateTime.MinValue for dates.
    /// </summary>
    public class UserInfo
    {
        public int Id
        {
            get;
            set;
        }

        public string Account
        {
            get;
            set;
        }

        public string Taobaouserid
        {
            get;
            set;
        }

        public string Subaccount
        {
            get;
            set;
        }

        public string Subtaobaouserid
        {
            get;
            set;
        }

        public string Shopname
        {
            get;
            set;
        }

        public string Shopurl
        {
            get;
            set;
        }

        public string Sellertype
        {
            get;
            set;
        }

        /// <summary>
        /// The credit and rating counts are plain ints with no range check, so negative values are
        /// accepted and Goodratenum is not bounded by Totalratenum.
        /// </summary>
        public int Creditlevel
        {
            get;
            set;
        }

        public int Creditscore
        {
            get;
            set;
        }

        public int Totalratenum
        {
            get;
            set;
        }

        public int Goodratenum
        {
            get;
            set;
        }

        public string Authcode
        {
            get;
            set;
        }

        /// <summary>
        /// Expiresin and Reexpiresin are stored as given; nothing here turns them into a point in
        /// time or compares them with the clock.
        /// </summary>
        public int Expiresin
        {
            get;
            set;
        }

        public string Refreshtoken
        {
            get;
            set;
        }

        public int Reexpiresin
        {
            get;
            set;
        }

        /// <summary>
        /// Tokenexpired is a stored flag, not derived from any expiry value, so it changes only
        /// when a caller sets it.
        /// </summary>
        public bool Tokenexpired
        {
            get;
            set;
        }

        /// <summary>
        /// Each expiresin int and the expirestime DateTime after it are separate properties, so
        /// setting one leaves the other unchanged and callers must keep each pair consistent.
        /// </summary>
        public int R1expiresin
        {
            get;
            set;
        }

        public System.DateTime R1expirestime
        {
            get;
            set;
        }

        public int R2expiresin
        {
            get;
            set;
        }

        public System.DateTime R2expirestime
        {
            get;
            set;
        }

        public int W1expiresin
        {
            get;
            set;
        }

        public System.DateTime W1expirestime
        {
            get;
            set;
        }

        public int W2expiresin
        {
            get;
            set;
        }

        public System.DateTime W2expirestime
        {
            get;
            set;
        }

        public int Visionno
        {
            get;
            set;
        }

        public string Subscribecode
        {
            get;
            set;
        }

        public bool Trial
        {
            get;
            set;
        }

        /// <summary>
        /// Nothing checks that Begindate falls before Enddate, and Expired below is set on its own
        /// rather than computed from these dates.
        /// </summary>
        public System.DateTime Begindate
        {
            get;
            set;
        }

        public System.DateTime Enddate
        {
            get;
            set;
        }

        public bool Expired
        {
            get;
            set;
        }

        public System.DateTime Created
        {
            get;
            set;
        }

        public System.DateTime Lastdownloaditemtime
        {
            get;
            set;
        }

        public System.DateTime Tokenrefleshtime
        {
            get;
            set;
        }

        public int Tableid
        {
            get;
            set;
        }

        /// <summary>
        /// Piccategoryid and Copypiccategoryid are long while Tableid is int, so only these two can
        /// hold ids beyond the int range.
        /// </summary>
        public long Piccategoryid
        {
            get;
            set;
        }

        public long Copypiccategoryid
        {
            get;
            set;
        }

        public System.DateTime Modifytime
        {
            get;
            set;
        }

        public int Usertype
        {
            get;
            set;
        }

        public bool Ispicspacefull
        {
            get;
            set;
        }

        /// <summary>
        /// Maxcount, Copyedcount and Copingcount are independent ints, so Copyedcount can exceed
        /// Maxcount without any error here.
        /// </summary>
        public int Maxcount
        {
            get;
            set;
        }

        public int Copyedcount
        {
            get;
            set;
        }

        public bool Dontautoaddshopsort
        {
            get;
            set;
        }

        public bool ReceiveNotifyMessage
        {
            get;
            set;
        }

        public bool NoAddItemPermission
        {
            get;
            set;
        }

        public int Copingcount
        {
            get;
            set;
        }

        public bool Enablecopy
        {
            get;
            set;
        }

        /// <summary>
        /// IsDel is only a stored flag; an instance with it set to true is still read and written
        /// like any other.
        /// </summary>
        public bool IsDel
        {
            get;
            set;
        }
    }
}
