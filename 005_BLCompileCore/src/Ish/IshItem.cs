/*
 * Base for every item read from or written into a partition. It records the item's IshType, an
 * IshItemName built from the type's numeric value and the id, and the StructureLayout that
 * describes the item's fields. Id and Type are read back from that name, and subclasses supply
 * Length, the item's size in bytes.
 */
namespace BL.Compile.Core.Ish
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using BL.Compile.Core.Ish.Layouts;
    using BL.Compile.Interface;

    public abstract class IshItem : IIshItemName
    {
        private StructureLayout layout;

        protected IshItem(IshType ishType, int id, StructureLayout layout)
        {
            if (ishType == null)
            {
                throw new ArgumentNullException(nameof(ishType));
            }

            // The name uses the type's numeric Value, so two different IshType objects with the
            // same Value give items equal type numbers.
            this.Name = new IshItemName(ishType.Value, id);

            this.IshType = ishType;
            // The constructor stores the layout without checking it; only the Layout setter checks
            // it against the item's type.
            this.layout = layout;
        }

        public IshType IshType { get; }

        public StructureLayout Layout
        {
            get
            {
                return this.layout;
            }

            set
            {
                // Null clears the layout. Any other layout must list this item's IshType object
                // itself, matched by reference and not by value, or ArgumentException is thrown.
                if (value != null)
                {
                    var found = false;
                    foreach (var ishType in value.IshTypes)
                    {
                        if (ReferenceEquals(ishType, this.IshType))
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        throw new ArgumentException(nameof(value));
                    }
                }

                this.layout = value;
            }
        }

        public int Id
        {
            get { return this.Name.Id; }
        }

        public int Type
        {
            get { return this.Name.Type; }
        }

        public IshItemName Name {get;}

        [SuppressMessage(
          "Microsoft.Design",
          "CA1033:InterfaceMethodsShouldBeCallableByChildTypes",
          Justification = "Discussed: no better implementation in this scenario.")]
        public abstract int Length { get; }
    }
}
