/*
 * Serves as the abstract base for commands that sit in a set's field list as fields and also act
 * as WPF ICommand objects. The field has no record node, because it passes null to the base. It
 * can't be copied or pasted. Each property-change refresh also raises CanExecuteChanged, so bound
 * buttons query CanExecute again whenever the field refreshes.
 */
namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    using System;
    using System.Windows.Input;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;

    internal abstract class CommandField : FieldBase, ICommand
    {
        /// <summary>
        /// No record node backs a command, so the base gets null.
        /// </summary>
        public CommandField()
            : base(null)
        {

        }

        public override bool IsPasteable
        {
            get
            {
                return false;
            }
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// The default is always executable; subclasses add their own conditions after calling
        /// this.
        /// </summary>
        public virtual bool CanExecute(object parameter)
        {
            if (this.CanExecuteChanged != null)
            {
                this.ToString();
            }

            return true;
        }

        public abstract void Execute(object parameter);

        /// <summary>
        /// Hooking CanExecuteChanged onto every property refresh keeps a bound control's enabled
        /// state in step with the field without a separate notification path.
        /// </summary>
        public override void RaisePropertyChanged(
            RefreshPropertiesOperations refreshPropertiesOperations = RefreshPropertiesOperations.None)
        {
            base.RaisePropertyChanged(refreshPropertiesOperations);
            if (this.CanExecuteChanged != null)
            {
                this.CanExecuteChanged(this, EventArgs.Empty);
            }
        }

        public override bool IsCopyable
        {
            get
            {
                return false;
            }
        }

    }
}
