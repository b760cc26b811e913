/*
 * Carries a flag and a msg, both strings, so callers compare flag as text.
 */
namespace PosCommons.Model
{
    public class ReturnBaseModel
    {
        public string flag { get; set; }

        public string msg { get; set; }
    }
}
