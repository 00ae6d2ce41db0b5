namespace BL.Compile.Service.Helper
{
  using BL.Core.Interface;
  using BL.Utility;

  /// <summary>
  /// Работа с структурами документов
  /// </summary>
  internal class DocumentHelper
  {
    /// <summary>
    /// Восстановить структуру документа.
    /// </summary>
    /// <param name="source">Исходный документ.</param>
    internal void BackDocumentStructure(IBLDocument source)
    {

    }

    /// <summary>
    /// Сравнить структуру документа.
    /// </summary>
    /// <param name="target">Документ сравнения.</param>
    /// <returns>Равенство структур.</returns>
    internal bool CompareDocumentStructure(IBLDocument target)
    {
      // Always returns false for any target, null included, so callers always see the structures
      // as different; the target is never read.
      return false;
    }
  }
}
