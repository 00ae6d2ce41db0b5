using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Operations.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.Classifier
{
  /// <summary>
  /// Arguments for classifying a CP structure by its identifiers.
  /// </summary>
  internal class ClassifyCpStructureByIdentifiersArguments
  {
    /// <summary>Gets or sets the BL record.</summary>
    public IRecord BlRec { get; set; }

    /// <summary>Gets or sets the CP record.</summary>
    public ICPFieldContainer CpRec { get; set; }

    /// <summary>Gets or sets the CP version.</summary>
    public PCRVersion CpVer { get; set; }

    /// <summary>Gets or sets the RX frequency.</summary>
    public IDecimalField RxFreq { get; set; }

    /// <summary>Gets or sets the TX frequency.</summary>
    public IDecimalField TxFreq { get; set; }

    /// <summary>Gets or sets the color code.</summary>
    public IIntegerField ColorCode { get; set; }

    /// <summary>Gets or sets the mode of operation.</summary>
    public IListField ModeOfOperation { get; set; }

    /// <summary>Gets or sets the alias.</summary>
    public IStrField Alias { get; set; }

    /// <summary>Gets or sets the slot1.</summary>
    public IBoolField Slot1 { get; set; }

    /// <summary>Gets or sets the slot2.</summary>
    public IBoolField Slot2 { get; set; }

    /// <summary>Gets or sets the channel Id.</summary>
    public IIntegerField ChannelID { get; set; }

    /// <summary>Gets or sets a value indicating whether this instance is fixed.</summary>
    /// <value><c>true</c> if this instance is fixed; otherwise, <c>false</c>.</value>
    public IBoolField IsFixed { get; set; }

    /// <summary>Gets or sets the slot number.</summary>
    public int? Slotnum { get; set; }

    /// <summary>
    /// Gets or sets the CP record UUID.
    /// </summary>
    /// <value>
    /// The UUID.
    /// </value>
    public string Uuid { get; set; }

    /// <summary>
    /// Gets or sets the name of the LP block.
    /// </summary>
    /// <value>
    /// The name of the LP block.
    /// </value>
    public string BlkName { get; set; }
  }
}
