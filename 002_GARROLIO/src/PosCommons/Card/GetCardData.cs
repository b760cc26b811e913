using System;
using Newtonsoft.Json;
using NLog;
using PosCommons.CommonMethod;
using PosCommons.Model.Party;
using PosCommons.NetWork;

namespace PosCommons.Card
{
    /// <summary>
    /// Stored-value card lookups at the member service (system parameter VIP_MEMBER_URL).
    /// </summary>
    public class GetCardData
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The card's status and amounts. A reply that is not the service's JSON (the service
        /// unreachable, an error page) comes back as status "1" with the reply as message.
        /// </summary>
        public static ResponseModel queryCardStatus(CardsParam cardsParam)
        {
            string url = SystemCommon.getStringSystemParam("VIP_MEMBER_URL") + "member/queryCardStatus";
            string reply = RestClient.post(url, "cardId=" + Uri.EscapeDataString(cardsParam.cardId ?? ""));
            ResponseModel response = null;
            try
            {
                response = JsonConvert.DeserializeObject<ResponseModel>(reply);
            }
            catch (JsonException ex)
            {
                logger.Error("GetCardData queryCardStatus " + url + ": " + ex.Message);
            }
            if (response == null || response.status == null)
            {
                response = new ResponseModel { status = "1", message = reply };
            }
            return response;
        }
    }
}
