using BL.Core.Interface;

namespace BL.Core.Service
{
    /// <summary>
    /// The one document factory of the program. Its implementation lives in BL.Core, above this
    /// part, and is set here once; callers create and handle documents through Factory.
    /// </summary>
    public static class DocumentFactorySingleTon
    {
        public static IDocumentFactory Factory { get; set; }
    }
}
