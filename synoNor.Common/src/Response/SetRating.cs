/*
 * Holds a FromMarks to ToMarks band with its symbol and rank text.
 */
namespace synoNor.Common.Models.Response
{
    public class SetRating
    {
        public int FromMarks { get; set; }
        public string Symbol { get; set; }
        public int ToMarks { get; set; }
        public string Rank { get; set; }

    }
}
