namespace PosCommons.Model
{
    public class SystemParam
    {
        /// <summary>
        /// Holds one REGEXP_STR string; nothing here compiles or checks it.
        /// </summary>
        public string REGEXP_STR { get; set; }
    }
}
