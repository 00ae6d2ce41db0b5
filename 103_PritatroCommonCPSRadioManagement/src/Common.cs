using Pritatro.CommonCPS.RadioManagement.CommonBase;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
   using ResourceRepository = Pritatro.CommonCPS.ResourceRepository.Resources;
   public enum CompareResultsFilterOption
   {
      /// <summary>
      /// The display text comes from the named resource key. Renaming a key here without changing
      /// the resources breaks the lookup.
      /// </summary>
      [EnumDescriptionAttribute("CompareResultsFilterOption_All", typeof(ResourceRepository))]
      All,
      [EnumDescriptionAttribute("CompareResultsFilterOption_Different", typeof(ResourceRepository))]
      Different,
      [EnumDescriptionAttribute("CompareResultsFilterOption_Missing", typeof(ResourceRepository))]
      Missing,
      [EnumDescriptionAttribute("CompareResultsFilterOption_MVO", typeof(ResourceRepository))]
      MVO,
      // The compare filter (Filters) names the options so.
      Differences = Different,
      OnlyInSourceOrTarget = Missing,
      MvoDefaultValueAssigned = MVO,
   }

   public enum ChangeKeyViewPasswordMode { KeepCurrentPassword, ChangePassword, RemovePassword, Normal = KeepCurrentPassword, Change = ChangePassword, Remove = RemovePassword }

   public enum AuthenticationMethod { Certificate, Windows, UserName, JwtToken }
   
   public enum ButtonBarModeEnum { IconMode, TextMode }
   // The members after the first three are the ones the copy-and-assign commands and the editor
   // name; no file shows their numbers.
   public enum CopyAndAssignSetOption { Copy, CopyAndAssignToCurrentConfiguration, CopyAndAssignToRelatedConfigurations,
      CopyOnly, AssignOnly, CopyAsNewSet, CopyAsNewSetAnddAssign, CopyTopSet, ReplaceAndRemove, UpdateToSharedSet }

   public enum CompareMode
   {
      Configuration,
      AssignedConfiguration,
      RadioLastPBA,
      JobHistory,
      // The compare commands and results name the modes so; the batch operation that runs the
      // compare switches on the names above, so these are the same values.
      DISTINCT_CONFIG = Configuration,
      DISTINCT_RADIO = AssignedConfiguration,
      LastProgrammed = RadioLastPBA,
      LastProgrammedProfile = RadioLastPBA,
      HistoryJob = JobHistory,
      EQUIVALENT_CONFIG_JOB,         // a configuration against a job's
      EQUIVALENT_CONFIG_RO           // a configuration against a radio's read-out
   }

   /// <summary>
   /// The comments give each member's ordinal. Adding or reordering members shifts those values for
   /// any code that stores or compares them as numbers.
   /// </summary>
   public enum DockPanelNames
   {
      ConfigurationInvaildsView,     //0
      ConfigurationWarningsView,     //1
      ConfigurationSearchView,       //2
      SetInvaildsView,               //3
      SetWarningsView,               //4
      SetSearchView,                 //5
      SpellCheckView,                //6
      QueryEditorView,               //7
      TaskView,                      //8
      CompareResultView,             //9
      OutputPane,                    //10
      TeleportOutputPane,            //11
      InvalidsPane,                  //12, the set invalids pane (InvalidNodesReporter)
      CompareSummary,                //13, the compare results summary pane
      BatchProgressPanel,            //14, the batch operations progress pane
      AnalyzerResultsPanel,          //15, the analyzer results pane
      Editor,                        //16, the configuration editor (its validation pane tag)
      Default = Editor,
      SearchResultsPanel = ConfigurationSearchView,
      CompareResultsPanel = CompareSummary,
      TasksPanel = TaskView,
      TASK = TaskView,
      ValidationResultsPanel = InvalidsPane,
      WarningMessagesPanel = OutputPane,
      ValidationResults = InvalidsPane,
      WarningMessages = OutputPane,
      OutputPanel = OutputPane,
      OutputPaneWarning = OutputPane,
      Warning = OutputPane,
   }

   /// <summary>
   /// Succeeded names Success: the archive check sets Success and the archive reader tests
   /// Succeeded. The password dialog names the same states: PasswordMatching (hash made, Validating),
   /// OpeningArchive (Success), ArchivePasswordError (Invalid), IgnoreArchiveFile (Canceled).
   /// </summary>
   public enum ArchiveOpenStatus { Unknown, Success, Failed, Canceled, HashCreated, Invalid, Validating, Succeeded = Success,
      PasswordMatching = Validating, OpeningArchive = Success, ArchivePasswordError = Invalid, IgnoreArchiveFile = Canceled};

   /// <summary>
   /// Unknown is fixed at 0, so a state that was never set reads as Unknown.
   /// </summary>
   public enum ArchiveProtectionState { Unknown = 0, NoArchive, Protected, UnProtected, DefaultProtected, Lock, ProtectionAvailable, ProtectionUnlocked,
      UNCHANGED, UnlockedAndProgrammed,
      Hide = NoArchive, Disabled = Lock, Unprotected = ProtectionAvailable, Show = ProtectionUnlocked, Unlocked = ProtectionUnlocked};

   public enum ContainerStatus { NOT_START, IN_PROGRESS, COMPLETE }

   public delegate void ContentChanged();
}
