using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using BL.RFHooks;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using RMCBLL;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The configuration editor's special operations over a PCR configuration, the business logic
    /// started as the configuration service starts it (see PcrConfigurationTests).
    /// </summary>
    [Collection(nameof(PcrConfigurationTests))]
    public class PcrConfigSpecialOperationTests
    {
        private readonly RMCBLL.Interfaces.IEditorOperations editor;
        private readonly IBLDocument doc;

        public PcrConfigSpecialOperationTests()
        {
            RuntimeInfo.OperationMode = OperationMode.MainApp;
            RuntimeInfo.PACIdentifier = PACIdentifier.PCR;
            ProgramStart.BusinessLogic();
            editor = RMCBLLFactory.Get_EditorOperations_SingleInstance();
            var mvo = new PCRMVOEntry { Productfamily = ProductFamily.PCR, ModelNumber = "PCRP01", Region = RegionName.NA, Version = new BLVersion("01.00.00") };
            doc = editor.CreateDefaultConfiguration(ProductFamily.PCR, mvo);
        }

        /// <summary>
        /// A receive group list refers to contacts: the editor offers a contact whose call is a group
        /// call and refuses one whose call is a private call.
        /// </summary>
        [Fact]
        public void AReceiveGroupListTakesOnlyGroupCallContacts()
        {
            IRecord groupContact = editor.AddOneRecord(doc.Root.GetRecSetOfTopLevel("PCRContacts"));
            IRecord privateContact = editor.AddOneRecord(doc.Root.GetRecSetOfTopLevel("PCRContacts"));
            var callType = groupContact.GetChildNotNull<IRecSet>("DigitalCalls")[0].GetFieldNotNull<IListField>("DU_CALLTYPE");
            editor.BatchSetFieldsValueInOneOperation(doc, new List<KeyValuePair<IField, object>> { new KeyValuePair<IField, object>(callType, "GRPCALL") });

            IRecord groupList = editor.AddOneRecord(doc.Root.GetRecSetOfTopLevel("DigitalRXGroupList"));
            IRecSet items = groupList.GetChildNotNull<IRecSet>("DigitalRXGroupListItems");
            var list = new MultiSelectionList_SingleRefField(items, false, "RXTG_DGUCLCOMP");
            list.RefreshItemList();
            Assert.Equal(new[] { groupContact.UUID }, list.Items.Select(item => item.BLStrValue));

            list.AddAllCommand.Execute(null);
            Assert.Equal(1, items.TotalNum);
            Assert.Equal(groupContact.UUID, items[0].GetFieldNotNull<IRefField>("RXTG_DGUCLCOMP").Value);
        }

        /// <summary>
        /// Resetting the invalid fields of a top set that has no BL record still puts each field
        /// back to its default.
        /// </summary>
        [Fact]
        public void ResetInvalidFieldsOfASetWithoutABLRecord()
        {
            IRecord contact = editor.AddOneRecord(doc.Root.GetRecSetOfTopLevel("PCRContacts"));
            var callType = contact.GetChildNotNull<IRecSet>("DigitalCalls")[0].GetFieldNotNull<IListField>("DU_CALLTYPE");
            string defaultValue = callType.StrValue();
            editor.BatchSetFieldsValueInOneOperation(doc, new List<KeyValuePair<IField, object>> { new KeyValuePair<IField, object>(callType, "GRPCALL") });
            Assert.NotEqual(defaultValue, callType.StrValue());

            var set = new Set(null) { SetType = "PCRContacts" };
            bool changed = new ConfigEditorService().BatchResetInvaildFields(new List<InvalidResultItem> { new InvalidResultItem(callType) }, set, out _);

            Assert.True(changed);
            Assert.Equal(defaultValue, callType.StrValue());
        }

        /// <summary>
        /// The editor's category adds a contact and hands it to the special operations' post-add step.
        /// </summary>
        [Fact]
        public void TheEditorAddsAContact()
        {
            IRecSet contacts = doc.Root.GetRecSetOfTopLevel("PCRContacts");
            int count = contacts.TotalNum;
            new SetCategorNormal(contacts).AddOneSet(new AddSetsContext { UpdateActiveSet = false });
            Assert.Equal(count + 1, contacts.TotalNum);
        }

        /// <summary>
        /// Adding a set without a context, the method's default, adds the contact and makes the new
        /// set the active one.
        /// </summary>
        [Fact]
        public void TheEditorAddsAContactWithoutAContext()
        {
            IRecSet contacts = doc.Root.GetRecSetOfTopLevel("PCRContacts");
            int count = contacts.TotalNum;
            // The program's aggregator where a test started the program, else one of its own.
            InteractionFactory.CreateInstance(ServiceLocator.IsLocationProviderSet ? ServiceLocator.Current.GetInstance<IEventAggregator>() : new EventAggregator());
            var category = new SetCategorNormal(contacts);
            category.AddOneSet();
            Assert.Equal(count + 1, contacts.TotalNum);
            Assert.Same(category.Sets.Last(), category.ActiveSet);
        }

        /// <summary>
        /// A weak type category whose record set has no type field adds the set it prepared.
        /// </summary>
        [Fact]
        public void AWeakTypeCategoryWithoutATypeFieldAddsASet()
        {
            IRecSet contacts = doc.Root.GetRecSetOfTopLevel("PCRContacts");
            Assert.True(string.IsNullOrEmpty(contacts.WeakTypeFieldName));
            int count = contacts.TotalNum;
            var category = new SetCategoryWeakTypeNormal(contacts);
            var context = (AddSetWithWeakTypeContext)category.PreAddOneSet();
            context.SetCount = 1;
            context.UpdateActiveSet = false;
            category.AddOneSet(context);
            Assert.Equal(count + 1, contacts.TotalNum);
        }
    }
}
