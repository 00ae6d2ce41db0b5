/*
 * Carries an offset and a page size for paged queries; the size is 100 unless a caller sets it.
 */
namespace Pritatro.CommonCPS.Server.RMServerContract.DataQueryObjects
{
    public class PaginationQTO
    {
        public int Offset { get; set; }

        public int Size { get; set; } = 100;
    }
}
