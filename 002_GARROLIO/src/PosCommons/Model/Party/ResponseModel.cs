using System.Collections.Generic;

namespace PosCommons.Model.Party
{
    /// <summary>
    /// The reply about a stored-value card: status "0" and the card rows.
    /// </summary>
    public class ResponseModel
    {
        public string status { get; set; }

        public string message { get; set; }

        public JsonOut jsonOut { get; set; }

        public class JsonOut
        {
            public List<CardData> data { get; set; }
        }

        public class CardData
        {
            public string statusId { get; set; }

            public string cashAmount { get; set; }

            public string rebateAmount { get; set; }
        }
    }
}
