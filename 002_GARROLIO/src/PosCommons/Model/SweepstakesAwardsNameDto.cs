namespace PosCommons.Model
{
    /// <summary>
    /// A receipt-lottery campaign row; the sale only counts them.
    /// </summary>
    public class SweepstakesAwardsNameDto
    {
    }
}
