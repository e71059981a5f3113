using System;
using System.Messaging;

namespace LORVETRO.TradingBL
{
    /// <summary>
    /// Sends requests to the order gateway through its message queue.
    /// </summary>
    public static class GatewayManager
    {
        public const int ERR_SEND_FAILED = -1;

        /// <summary>
        /// A position conversion request, as it stands on the gateway's queue.
        /// </summary>
        public class PosConvRequest
        {
            public string UserId;
            public string UserCode;
            public string OCToken;
            public string ScripDet;
            public string BuySell;
            public string Quantity;
            public string FromProdType;
            public string ToProdType;
        }

        /// <summary>
        /// Puts a position conversion request on the order gateway's queue.
        /// </summary>
        /// <returns>0 when the request is sent, else an error code.</returns>
        public static int SendPosConvRequest(string scripDet, string userCode, string quantity, string toProdType, string buySell,
            string userId, string ocTransactionDBConString, string msmqPath, string ocToken, string fromProdType)
        {
            PosConvRequest request = new PosConvRequest();
            request.UserId = userId;
            request.UserCode = userCode;
            request.OCToken = ocToken;
            request.ScripDet = scripDet;
            request.BuySell = buySell;
            request.Quantity = quantity;
            request.FromProdType = fromProdType;
            request.ToProdType = toProdType;
            try
            {
                using (MessageQueue queue = new MessageQueue(msmqPath))
                {
                    queue.Send(request, "PosConv");
                }
                return 0;
            }
            catch (Exception)
            {
                return ERR_SEND_FAILED;
            }
        }
    }
}
