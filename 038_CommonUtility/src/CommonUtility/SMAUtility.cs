/*
 * Decides whether three optional byte dates are acceptable, treating a null as 0.
 */
namespace CommonUtility
{
    public class SMAUtility
    {
        public bool Validate(byte? releaseDate, byte? SMADate, byte? warrantyDate)
        {
            var result = true;
            releaseDate = releaseDate == null ? 0 : releaseDate;
            SMADate = SMADate == null ? 0 : SMADate;
            warrantyDate = warrantyDate == null ? 0 : warrantyDate;
            // Only a strictly descending triple with release above 1 fails. For example, (5, 3,
            // null) becomes (5, 3, 0) and returns false.
            if (releaseDate > 1
                && releaseDate > SMADate
                && SMADate > warrantyDate)
            {
                result = false;
            }
            
            return result;
        }
    }
}
