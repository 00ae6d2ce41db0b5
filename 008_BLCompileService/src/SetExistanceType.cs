namespace BL.Compile.Service
{
  /// <summary>
  /// Тип существования множества.
  /// </summary>
  internal enum SetExistanceType
  {
    /// <summary>
    /// Не существует.
    /// </summary>
    NotExist = 0,

    /// <summary>
    /// Верхнего уровня.
    /// </summary>
    TopSet = 1,

    /// <summary>
    /// Вложенное.
    /// </summary>
    EmbeddedSet = 2,
  }
}
