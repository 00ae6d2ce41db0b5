using System.Collections.Generic;

namespace IshUpgradeUtility
{
    /// <summary>
    /// A codeplug data block described by its fields.
    /// </summary>
    public class Block
    {
        public string Name { get; set; }

        public ushort IshId { get; set; }

        public bool IshIdHasBeenUsed { get; set; }

        public bool HasBeenUpdated { get; set; }

        public List<Field> FieldList { get; set; }

        public List<Field> UpdatedFields { get; set; }
    }

    /// <summary>
    /// A field of a block; the values are kept as the hex text of the codeplug definition.
    /// </summary>
    public class Field
    {
        public string Name { get; set; }

        public string GroupName { get; set; }

        public string BitLength { get; set; }

        public string CanPreserve { get; set; }

        public string FieldValue { get; set; }

        public string MinValue { get; set; }

        public string MaxValue { get; set; }
    }
}
