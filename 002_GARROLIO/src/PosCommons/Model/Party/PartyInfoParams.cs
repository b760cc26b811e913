/*
 * Carries three string identifiers for looking up a party; nothing here checks which ones are set.
 */
namespace PosCommons.Model.Party
{
    public class PartyInfoParams
    {
        public string valueCardId { get; set; }

        public string openId { get; set; }

        public string phoneNumber { get; set; }
    }
}
