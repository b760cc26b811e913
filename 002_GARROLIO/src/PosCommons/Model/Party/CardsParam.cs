namespace PosCommons.Model.Party
{
    /// <summary>
    /// The stored-value card asked about.
    /// </summary>
    public class CardsParam
    {
        public string cardId { get; set; }
    }
}
