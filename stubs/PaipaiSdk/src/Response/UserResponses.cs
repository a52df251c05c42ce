// Stand-in for the Paipai open-platform SDK (Open.Paipai.Response): the user calls' replies.
using System.Collections.Generic;

namespace Open.Paipai.Response
{
    public class ReceiverAddress
    {
        public string Name { get; set; }

        public string Phone { get; set; }

        public string Address { get; set; }

        public string PostCode { get; set; }
    }

    public class GetUserInfoResponse : PaiPaiResponse
    {
        public long Uin { get; set; }

        public string Nick { get; set; }
    }

    public class GetUserDetailInfoResponse : PaiPaiResponse
    {
        public long Uin { get; set; }

        public string Nick { get; set; }
    }

    public class ReceiverAddressListResponse : PaiPaiResponse
    {
        public List<ReceiverAddress> AddressList { get; set; }
    }
}
