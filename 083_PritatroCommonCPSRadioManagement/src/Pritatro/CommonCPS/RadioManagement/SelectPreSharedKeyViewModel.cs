/*
 * Lets the user choose one of two values for a pre-shared key and stores the choice. The context
 * supplies both candidates and the key alias, and the SelectedValue setter mirrors each choice
 * back into that context. Submit writes the choice to the matching eDES matrix key, then publishes
 * the context on SelectCpsPreSharedKeySubmited and closes the popup. If the update fails, the
 * error goes to ExceptionHandler and the popup stays open.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Events.CPS;
using Pritatro.CommonCPS.RadioManagement.Infrastructure;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement
{
    [Export]
    public class SelectPreSharedKeyViewModel : PopoupViewModelBase
    {

        private readonly CpsSelectPreSharedKeyContext cpsSelectPreSharedKeyContext;
        public string _selectedValue;

        public List<string> KeyValues { get; set; }
        public string KeyId { get; set; }

        public string SelectedValue
        {
            get { return _selectedValue; }
            set
            {
                _selectedValue = value;
                cpsSelectPreSharedKeyContext.SelectedValue = _selectedValue;
            }
        }

        [ImportingConstructor]
        public SelectPreSharedKeyViewModel(IEventAggregator eventAggregator, ICommandHandler commandHandler,
            CpsSelectPreSharedKeyContext context)
            : base(eventAggregator, commandHandler)
        {
            SubmitCommand = new DelegateCommand(Submit);

            this.cpsSelectPreSharedKeyContext = context;
            // Runs after the context field is assigned because the setter writes through to it;
            // FirstValue is the default selection.
            SelectedValue = cpsSelectPreSharedKeyContext.FirstValue;

            // Holds exactly two entries; if both values are equal, the list shows the same string
            // twice.
            KeyValues = new List<string> { cpsSelectPreSharedKeyContext.FirstValue, cpsSelectPreSharedKeyContext.SecondValue };
            KeyId = cpsSelectPreSharedKeyContext.Id;
        }

        public DelegateCommand SubmitCommand { get; private set; }

        private void Submit()
        {
            try
            {
                var sharedService = ServiceContainer.Instance.PreSharedKeyService;
                // Alias must match KeyId exactly, since string.Equals is ordinal and
                // case-sensitive; a match that isn't a MatrixPreSharedKey becomes null, the same
                // as no match.
                var preSharedKey = sharedService.ListMatrixKeys(Pritatro.CommonCPS.Server.CommonDBConstants.MatrixKeyType.eDES)
                    .Where(key => key.Alias.Equals(KeyId))
                    .Select(x => x)
                    .FirstOrDefault() as MatrixPreSharedKey;

                // With no matching key nothing is stored, yet the event is still published and the
                // popup closed.
                if (preSharedKey != null)
                {
                    var updatedKey = new MatrixPreSharedKey
                    {
                        Alias = preSharedKey.Alias,
                        Value = SelectedValue,
                        Uuid = preSharedKey.Uuid
                    };

                    CommonException errorObject;
                    // The update lists only KeyValue as the changed field; Alias and Uuid are
                    // copied from the stored key.
                    sharedService.UpdateMatrixKey(preSharedKey, updatedKey, new List<string> { "KeyValue" }, out errorObject);

                    if (errorObject != null)
                    {
                        throw errorObject;
                    }
                }

                EventAggregator.GetEvent<SelectCpsPreSharedKeySubmited>().Publish(cpsSelectPreSharedKeyContext);
                CloseCommand.Execute();
            }
            catch (Exception exception)
            {
                ExceptionHandler.Receive(exception, false, false, null);
            }
        }
    }
}
