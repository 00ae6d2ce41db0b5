using BL.Constructor.ModelTiering;

namespace TALVINOR.ModelTiering.Special
{
    /// <summary>
    /// Visitor initialize defaults for virtual fields.
    /// </summary>
    public class VirtualFieldInitVisitor : BL.Core.Interface.Visitor
    {
        /// <summary>
        /// Virtual field processor to set default value
        /// </summary>
        private readonly VirtualFieldProcessDelegate processor;

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualFieldInitVisitor"/> class.
        /// </summary>
        /// <param name="processer">virtual field processor</param>
        public VirtualFieldInitVisitor(VirtualFieldProcessDelegate processer)
        {
           this.processor = processer;
        }

        /// <summary>
        /// Visit Field.
        /// </summary>
        /// <param name="field">field node.</param>
        public override void VisitField(BL.Core.Interface.IField field)
        {
            // Every field the visitor reaches goes to the delegate given at construction.
            this.processor(field);
        }
    }
}
