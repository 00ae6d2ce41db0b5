/*
 * Base for every node in the compiled element tree, holding its name, full name, parent link,
 * layout and a free tag; subclasses supply Document and override the visitor hooks.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.CPVisitor;

namespace BL.Compile.Definitions.CPElement
{
    public abstract class AbstractCPElement : ICPElement
    {
        #region ICPElement
        public string Name { get; set; }

        public string FullName { get; set; }

        public ICPElement Parent { get; set; }

        public ILayout Layout { get; set; }

        public object Tag { get; set; }

        public abstract ICPDocument Document { get; }

        /// <summary>
        /// Both visitor hooks do nothing here, so a visitor skips any element that does not
        /// override them.
        /// </summary>
        public virtual void Accept(CPAVisitor vt, object context)
        {
        }

        public virtual void AcceptDefault(CPAVisitor vt, object context)
        {
        }

        public void Add(object obj)
        {
        }
        #endregion
    }
}
