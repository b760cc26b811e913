namespace PosCommons.Model
{
    /// <summary>
    /// Imported with "using static" by the sale screen; nothing of it is used yet.
    /// </summary>
    public static class VarietiesModel
    {
    }
}
