using System;
using BL.Core.Interface;

namespace BL.Core
{
    /// <summary>
    /// Makes the elements of a document's structure: a record set with its record limits, and a
    /// field of the kind named ("BoolField", "BinaryField", "IntegerField", "DecimalField",
    /// "StringField", "ListField", "ReferField").
    /// </summary>
    public class ElementFactory
    {
        public IField CreateField(string fieldType, string name)
        {
            BLNode field;
            switch (fieldType)
            {
                case "BoolField":
                    field = new BLBoolField();
                    break;
                case "BinaryField":
                    field = new BLBinaryField();
                    break;
                case "IntegerField":
                    field = new BLIntegerField();
                    break;
                case "DecimalField":
                    field = new BLDecimalField();
                    break;
                case "StringField":
                    field = new BLStringField();
                    break;
                case "ListField":
                    field = new BLListField();
                    break;
                case "ReferField":
                    field = new BLRefField();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(fieldType), fieldType, "Unknown field type");
            }

            field.Name = name;
            return (IField)field;
        }

        public IRecSet CreateRecSet(string name, int minNum, int maxNum)
        {
            return new BLRecSet(name, minNum, maxNum);
        }
    }
}

namespace BL.Core.Service
{
    /// <summary>
    /// The one element factory of the program, with which the constructor builds documents.
    /// </summary>
    public static class ElementFactorySingleton
    {
        public static BL.Core.ElementFactory Factory { get; } = new BL.Core.ElementFactory();
    }
}
