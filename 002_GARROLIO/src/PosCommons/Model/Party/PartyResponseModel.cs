/*
 * Nests PartyIntegral inside the reply, so status and message sit beside an integral block. Every
 * value, including totalIntegral, is a string.
 */
namespace PosCommons.Model.Party
{
    /// <summary>
    /// The reply of the member points service (consumer/integralpos).
    /// </summary>
    public class PartyResponseModel
    {
        public string status { get; set; }

        public string message { get; set; }

        /// <summary>
        /// Stays null unless it is set, so check it before reading partyId or totalIntegral.
        /// </summary>
        public PartyIntegral integral { get; set; }

        public class PartyIntegral
        {
            public string partyId { get; set; }

            public string partyName { get; set; }

            public string levelId { get; set; }

            public string totalIntegral { get; set; }
        }
    }
}
