namespace PosCommons.Model
{
    public class SweepstakesAwardsNameDto
    {
        public string sweepstakesId { get; set; }

        public string sweepstakesName { get; set; }
    }
}
