/*
 * Converts between business-layer (BL) documents and binary codeplug images for one product
 * family, and reads single fields or bit ranges out of PBA images. The constructor resolves the
 * family's layout, layout standard and byte order once, and every later method reads those cached
 * values. Pack, PackCPDocument, Unpack and ExportPBA2CPDoc share one chain: build per-partition
 * byte buffers, turn them into a Codeplug through CreateCodeplug, CreatePartitionLayout and
 * CreateBlockLayout, register each block layout in the CP document with CreateCPDocument, then
 * hand off to a Packer or Unpacker. CreateCPDocument has to populate the CP document before any
 * packer or unpacker runs. The pre/post handlers convert field values between BL and CP form by
 * visiting the input document.
 */
namespace BL.Compile.Service
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using Pritatro.Common.Communication.CommonUtil;
	using Pritatro.Common.Communication.Pba;
	using Pritatro.Common.LegacyCustomException;
	using Pritatro.CommonCPS.Server.EntityModel;
	using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
	using BL.Compile.Core;
	using BL.Compile.Core.Ish;
	using BL.Compile.Core.Ish.Collections;
	using BL.Compile.Core.Ish.Layouts;
	using BL.Compile.Core.Utility;
	using BL.Compile.Data;
	using BL.Compile.Definitions;
	using BL.Compile.Definitions.CPElement;
	using BL.Compile.Interface;
	using BL.Compile.Metadata.Service;
	using BL.Compile.Service.CPVisitor;
	using BL.Compile.Service.Visitors;
	using BL.Compile.Service.Interface;
	using BL.Compile.Service.Utility;
	using BL.Core.Interface;
	using BL.Compile.Core.Interface;
	using BL.RFHooksInterfaces;
	using CompileTypes = BL.Compile.Interface;
	using IshItemCollection = Pritatro.Common.Communication.CommonUtil.IshItemCollection;
	using Codeplug = BL.Compile.Core.Ish.Codeplug;

	/// <summary>
	/// Defines the <see cref="CompileExecutor" />
	/// </summary>
	public class CompileExecutor
	{
		/// <summary>
		/// Defines the assembly path to load
		/// </summary>
		internal static readonly string AssPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);

		/// <summary>
		/// Defines the CompileManager to use
		/// </summary>
		private readonly CompileManager compileManager;

		/// <summary>
		/// Defines the CompileContext
		/// </summary>
		private readonly CompileContext compileContext;

		/// <summary>
		/// Defines the CPLayout
		/// </summary>
		private readonly CPLayout cpLayout;

		/// <summary>
		/// Defines the _cpLayoutStd
		/// </summary>
		private readonly CPLayout_Standard _cpLayoutStd;

		/// <summary>
		/// Defines if the use BigEndian
		/// </summary>
		private readonly bool isBigEndian;

		/// <summary>
		/// Defines the compileMetadataServiceSingleton
		/// </summary>
		private readonly ICompileMetadataServiceSingleton compileMetadataServiceSingleton = CompileMetadataServiceSingleton.Instance;

		/// <summary>
		/// Initializes a new instance of the <see cref="CompileExecutor"/> class.
		/// </summary>
		/// <param name="cmpContext">The CompileContext.</param>
		public CompileExecutor(CompileContext cmpContext)
		{
			// Every family-specific question goes through this manager: partition numbering, byte
			// order, checksum use and the ISH indicator.
			this.compileManager = cmpContext.RFHandlerService.GetCompileManager();
			this.compileContext = cmpContext;

			// A context without an MVOEntry looks up the layout with an empty id.
			// ConvertCPValue2BLValue and ConvertBLValue2CPValue, however, read MVOEntry.IDString
			// directly and so need it set.
			this.cpLayout = this.compileMetadataServiceSingleton.CPLayout.GetCPLayout(this.compileContext.ProductFamily, this.compileContext.CPLayoutVersion, this.compileContext.MVOEntry == null ? string.Empty : this.compileContext.MVOEntry.IDString);

			// The layout standard is kept as an enum value. FieldsSkipIshIndicator compares it
			// with V3, and it is passed to the Unpacker, new Codeplugs and every FieldParameters.
			this._cpLayoutStd = (CPLayout_Standard)this.compileManager.GetCPLayoutStdByProductFamilty(this.compileContext.ProductFamily);

			// The byte order is cached once and passed to the packer, the unpacker, the format
			// converter and the field parser, so they all agree on it.
			this.isBigEndian = this.compileManager.IsBigEndian(this.compileContext.ProductFamily);
		}

		/// <summary>
		/// convert Codeplug to the bytestream map
		/// </summary>
		/// <param name="codeplug">The Codeplug<see cref="Core.Ish.Codeplug"/></param>
		/// <returns>The <see cref="Dictionary{int, MemoryStream}"/></returns>
		internal Dictionary<int, System.IO.MemoryStream> ConvertCP2StreamMap(BL.Compile.Core.Ish.Codeplug codeplug)
		{
			// The map is keyed by the family's numeric partition value rather than the
			// PartitionType enum, because that is the form the legacy consumers expect.
			Dictionary<int, System.IO.MemoryStream> map = new Dictionary<int, System.IO.MemoryStream>();
			System.IO.MemoryStream ms = null;

			List<System.IO.MemoryStream> disposeList = new List<System.IO.MemoryStream>();
			foreach (Partition p in codeplug.Partitions)
			{
				try
				{
					// MemoryStream(byte[]) wraps the partition's buffer without copying it, so the
					// map's streams share bytes with the codeplug images. SetLength trims the view
					// to the image's Length so spare buffer capacity is not exposed.
					ms = new System.IO.MemoryStream(p.Image.GetBuffer());
					ms.SetLength(p.Image.Length);

					// The enum name is translated to the family's partition number. If two
					// partitions map to the same number, Add throws ArgumentException.
					int partitionValue = this.compileManager.GetPartitionValueByName(this.compileContext.ProductFamily, p.PartitionType.ToString());

					map.Add(partitionValue, ms);
					// Clearing ms after the Add marks that the stream now belongs to the map, so
					// the finally block closes only a stream that never made it in.
					ms = null;
				}
				finally
				{
					if (ms != null)
					{
						ms.Close();

						foreach (var list in disposeList)
						{
							list.Close();
						}
					}
					else
					{
						disposeList.Add(ms);
					}
				}
			}

			return map;
		}

		/// <summary>
		/// speical handling on compile result
		/// </summary>
		/// <param name="codeplug">The Codeplug<see cref="Core.Ish.Codeplug"/></param>
		/// <param name="pba">The PbaObject<see cref="PbaObject"/></param>
		/// <returns>True if the special handling was applied.</returns>
		internal bool SpecialHandlingOnCompileResult(Core.Ish.Codeplug codeplug, PbaObject pba)
		{
			// Families that do not need this step return false before any stream map is built.
			if (!this.compileManager.RequireSpecialHandlingOnCompileResult(this.compileContext.ProductFamily))
			{
				return false;
			}

			// The map's streams wrap the codeplug's partition buffers, so any writes the manager
			// makes through them land in the codeplug's images.
			Dictionary<int, MemoryStream> map = this.ConvertCP2StreamMap(codeplug);
			this.compileManager.SpecialHandlingOnCompileResult(this.compileContext.ProductFamily, pba, map);
			return true;
		}

		/// <summary>
		/// convet codeplug to IshItemCollection
		/// Note: No file dump at this time
		/// </summary>
		/// <param name="codeplug">The indirect codeplug.</param>
		/// <returns>The <see cref="IshItemCollection"/></returns>
		internal IshItemCollection ConvertImage2IshItemCollection(Core.Ish.Codeplug codeplug)
		{
			// convert to Dictionary<int, MemoryStream> for Legacy integration
			Dictionary<int, MemoryStream> map = this.ConvertCP2StreamMap(codeplug);

			// The converter is given the cached byte order so the item collection is decoded the
			// same way the packer encoded it.
			return new CodeplugFormatConverter().Convert(map, this.isBigEndian);
		}

		/// <summary>
		/// Convert the partition stream buffer to codeplug seg
		/// </summary>
		/// <returns>The <see cref="Codeplug"/></returns>
		public Core.Ish.Codeplug Pack()
		{
			// Whether a source PBA is present decides the starting bytes: its current partition
			// contents, or blank buffers.
			var pba = this.compileContext.SourcePBA;

			Dictionary<CompileTypes.PartitionType, ByteBufferStream> partitions;
			// With a source PBA, every partition it holds becomes a buffer. Its number is
			// translated to the family's PartitionType before CreateCodeplug matches it against
			// the layout.
			if (pba != null)
			{
				// The image keys its partitions by number, which the family maps to a type (as Unpack does).
				partitions = new CodeplugFormatConverter().Convert(pba.GetCodeplugInIshItemCollection()).ToDictionary(p => (CompileTypes.PartitionType)this.compileManager.GetPartitionNameByValue(this.compileContext.ProductFamily, (int)p.Key), p => p.Value);
			}
			else
			{
				// Without a PBA, the four base partitions always get empty buffers. The layout's
				// own partition list can add more types after them.
				partitions = new Dictionary<CompileTypes.PartitionType, ByteBufferStream>()
				{
					{ CompileTypes.PartitionType.Flash, new ByteBufferStream() },
					{ CompileTypes.PartitionType.NVRAM, new ByteBufferStream() },
					{ CompileTypes.PartitionType.Code, new ByteBufferStream() },
					{ CompileTypes.PartitionType.eFlash, new ByteBufferStream() }
				};
				// and the partitions that the family's layout names (PCR's CP_CODEPLUG).
				foreach (CPLPartition cplPartition in this.cpLayout.PartitionList)
				{
					// The ContainsKey check stops Add from throwing when the layout names one of
					// the four base partitions again.
					if (!partitions.ContainsKey(cplPartition.Type))
					{
						partitions.Add(cplPartition.Type, new ByteBufferStream());
					}
				}
			}

			// CreateCodeplug keeps only partitions whose layout yields at least one block, so an
			// unused empty buffer never reaches the packer.
			Codeplug codeplug = this.CreateCodeplug(partitions);
			// The CP document must hold the block types before the packer runs. The returned map
			// is stored on the context for later stages.
			this.compileContext.FieldBlkMap = this.CreateCPDocument(codeplug, this.compileContext.CPDOC);
			// The Packer writes the input BL document's values into the codeplug's partition
			// images. The ContextFinder gives it access to the compile context and manager.
			this.CreatePacker(this.compileContext.CPDOC, new ContextFinder(this.compileContext, this.compileManager)).PackBLDoc2PBA(codeplug, this.compileContext.InputBLDOC);

			return codeplug;
		}

		/// <summary>
		/// Fill BLDocument with codeplug.
		/// </summary>
		/// <param name="rawPartitions">The rawPartitions<see cref="Dictionary{int, byte[]}"/></param>
		/// <param name="checkFieldExistence">The checkFieldExistence<see cref="bool"/></param>
		public void Unpack(Dictionary<int, byte[]> rawPartitions, bool checkFieldExistence)
		{
			// Partitions are re-keyed from the family's numbers to PartitionType, the form
			// CreateCodeplug expects.
			Dictionary<CompileTypes.PartitionType, ByteBufferStream> bufferedPartitions = new Dictionary<CompileTypes.PartitionType, ByteBufferStream>();
			foreach (var partition in rawPartitions)
			{
				// The cast assumes the manager returns a PartitionType value. A number the family
				// does not know is expected to come back as NotValid.
				var partitionType = (CompileTypes.PartitionType)this.compileManager.GetPartitionNameByValue(this.compileContext.ProductFamily, partition.Key);
				// An unknown partition number throws ArgumentException here, before any buffer or
				// layout is built.
				this.ValiadtePartitionType(partitionType);

				// Reference, NS-codeplug and region partitions are dropped silently, so they never
				// reach the unpacker or the BL document.
				if (IsUnpackSupportedForGivenPartition(partitionType))
				{
					bufferedPartitions.Add(partitionType, new ByteBufferStream(partition.Value));
				}
			}

			// The codeplug and CP document are rebuilt from the incoming bytes for every call,
			// then the Unpacker fills InputBLDOC from them.
			Codeplug codeplug = this.CreateCodeplug(bufferedPartitions);
			this.CreateCPDocument(codeplug, this.compileContext.CPDOC);
			this.CreateUnpacker(this.compileContext.CPDOC, new ContextFinder(this.compileContext, this.compileManager)).Unpack(codeplug, this.compileContext.InputBLDOC, checkFieldExistence);
			// The document is stamped with the layout version used here, so a later Pack reads it
			// back with the same version.
			this.compileContext.InputBLDOC.CodeplugVersion = this.compileContext.CPLayoutVersion;
		}

		/// <summary>
		/// The IsUnpackSupportedForGivenPartition
		/// </summary>
		/// <param name="pt">The pt<see cref="CompileTypes.PartitionType"/></param>
		/// <returns>The <see cref="bool"/></returns>
		private static bool IsUnpackSupportedForGivenPartition(CompileTypes.PartitionType pt)
		{
			// Only the three partition types listed below are excluded; every other type,
			// including any added to the enum later, counts as unpackable.
			switch (pt)
			{
				case CompileTypes.PartitionType.RefCodeplug:
				case CompileTypes.PartitionType.NSCodeplug:
				{
					return false;
				}
				case CompileTypes.PartitionType.Region:
				{
					return false;
				}
				default:
				{
					return true;
				}
			}
		}

		/// <summary>
		/// Generates an entire codeplug from CPDocument
		/// </summary>
		/// <param name="bldoc_onlyMVO">The bldoc_onlyMVO<see cref="IBLDocument"/></param>
		/// <returns>The <see cref="Codeplug"/></returns>
		public Core.Ish.Codeplug PackCPDocument(IBLDocument bldoc_onlyMVO)
		{
			// Unlike Pack, this always starts from the four blank base partitions. It ignores any
			// source PBA and any extra partitions the layout names.
			var partitions = new Dictionary<CompileTypes.PartitionType, ByteBufferStream> { { CompileTypes.PartitionType.Flash, new ByteBufferStream() }, { CompileTypes.PartitionType.NVRAM, new ByteBufferStream() }, { CompileTypes.PartitionType.Code, new ByteBufferStream() }, { CompileTypes.PartitionType.eFlash, new ByteBufferStream() } };
			Codeplug codeplug = this.CreateCodeplug(partitions);
			// A CP document that is already ready is reused, and FieldBlkMap is then left as it
			// was. The cast throws InvalidCastException if CPDOC is another ICPDocument
			// implementation.
			if (!((CPDocument)this.compileContext.CPDOC).IsReady())
			{
				this.compileContext.FieldBlkMap = this.CreateCPDocument(codeplug, this.compileContext.CPDOC);
			}

			// Values come from the CP document's records and from a BL document that carries only
			// the MVO data.
			this.CreatePacker(this.compileContext.CPDOC, new ContextFinder(this.compileContext, this.compileManager)).PackCPDoc2PBA(codeplug, bldoc_onlyMVO);

			return codeplug;
		}

		/// <summary>
		/// ExportPBA2CPDoc
		/// </summary>
		/// <param name="rawPartitions">The rawPartitions<see cref="Dictionary{int, byte[]}"/></param>
		/// <returns>The <see cref="ICPDocument"/></returns>
		public ICPDocument ExportPBA2CPDoc(Dictionary<int, byte[]> rawPartitions)
		{
			// Unlike Unpack, every valid partition is kept here, including reference and region
			// partitions.
			Dictionary<CompileTypes.PartitionType, ByteBufferStream> bufferedPartitions = new Dictionary<CompileTypes.PartitionType, ByteBufferStream>();
			foreach (var partition in rawPartitions)
			{
				var partitionType = (CompileTypes.PartitionType)this.compileManager.GetPartitionNameByValue(this.compileContext.ProductFamily, partition.Key);
				// A NotValid type throws here, just as in Unpack.
				this.ValiadtePartitionType(partitionType);
				bufferedPartitions.Add(partitionType, new ByteBufferStream(partition.Value));
			}

			Codeplug codeplug = this.CreateCodeplug(bufferedPartitions);
			this.CreateCPDocument(codeplug, this.compileContext.CPDOC);
			// No context finder is passed: exporting to a CP document relies only on the layouts
			// and the codeplug.
			return this.CreateUnpacker(this.compileContext.CPDOC, null).ExportCPDocument(codeplug);
		}

		/// <summary>
		/// CreatePacker
		/// </summary>
		/// <param name="cpD">The cpD<see cref="ICPDocument"/></param>
		/// <param name="fieldFinder">The fieldFinder<see cref="IContextHelper"/></param>
		/// <returns>The <see cref="Packer"/></returns>
		private Packer CreatePacker(ICPDocument cpD, IContextHelper fieldFinder)
		{
			// The packer gets a CRC-16 generator and the family's checksum flag. Unlike the
			// unpacker, it is not given the layout standard.
			return new Packer(new Crc16Generator(), cpD, fieldFinder, this.isBigEndian, this.compileManager.ChecksumValidation(this.compileContext.ProductFamily), this.compileMetadataServiceSingleton);
		}

		/// <summary>
		/// The CreateUnpacker
		/// </summary>
		/// <param name="cpd">The cpd<see cref="ICPDocument"/></param>
		/// <param name="finder">The finder<see cref="ContextFinder"/></param>
		/// <returns>The <see cref="Unpacker"/></returns>
		private Unpacker CreateUnpacker(ICPDocument cpd, ContextFinder finder)
		{
			// The finder may be null, as ExportPBA2CPDoc passes it.
			return new Unpacker(cpd, finder, this._cpLayoutStd, this.isBigEndian, this.compileManager.ChecksumValidation(this.compileContext.ProductFamily), this.compileMetadataServiceSingleton);
		}

		/// <summary>
		/// The CreateCodeplug from memory stream
		/// </summary>
		/// <param name="bufferedPartitions">The bufferedPartitions<see cref="Dictionary{PartitionType, ByteBufferStream}"/></param>
		/// <returns>The <see cref="Codeplug"/></returns>
		private Core.Ish.Codeplug CreateCodeplug(Dictionary<CompileTypes.PartitionType, ByteBufferStream> bufferedPartitions)
		{
			// The codeplug is built inside try/finally so that it is disposed if partition
			// building throws before it is handed to result.
			Core.Ish.Codeplug codeplug = null;
			Core.Ish.Codeplug result;
			try
			{
				codeplug = new Core.Ish.Codeplug(this._cpLayoutStd);
				// Passing null gives an empty codeplug with no partitions. ConvertPBA2Codeplug
				// relies on this and then adds its own partitions.
				if (bufferedPartitions != null)
				{
					foreach (KeyValuePair<CompileTypes.PartitionType, ByteBufferStream> pair in bufferedPartitions)
					{
						var partition = this.CreatePartitionLayout(pair.Key, pair.Value);
						// A partition type absent from the layout, or whose blocks all lack
						// fields, yields no usable partition and is left out.
						if ((partition != null) && (partition.Layouts != null) && (partition.Layouts.Count > 0))
						{
							codeplug.Partitions.Add(partition);
						}
					}
				}

				result = codeplug;
				// Clearing the local after result is assigned stops the finally block from
				// disposing the codeplug being returned.
				codeplug = null;
			}
			finally
			{
				if (codeplug != null)
				{
					codeplug.Dispose();
				}
			}

			return result;
		}

		/// <summary>
		/// The CreatePartitionLayout
		/// </summary>
		/// <param name="partitionType">The partitionType<see cref="CompileTypes.PartitionType"/></param>
		/// <param name="stream">The stream<see cref="ByteBufferStream"/></param>
		/// <returns>The <see cref="Partition"/></returns>
		private Partition CreatePartitionLayout(CompileTypes.PartitionType partitionType, ByteBufferStream stream)
		{
			Partition partition = null;
			ByteBufferStream returnStream = null;
			ByteBufferStream partitionImage = null;

			List<ByteBufferStream> disposeList = new List<ByteBufferStream>();
			// Layout partitions are scanned in order, and the first one whose Type matches wins
			// because of the break below. With no match the method returns null.
			foreach (CPLPartition cplPartition in this.cpLayout.PartitionList)
			{
				try
				{
					if (cplPartition.Type == partitionType)
					{
						AccessRights rights = cplPartition.AccessRight;
						// Whether this partition carries the ISH indicator is decided by the
						// family, by partition name, and stored on the Partition.
						bool containISHIndicator = this.compileManager.ContainIshIndicatorByPartition(this.compileContext.ProductFamily, partitionType.ToString());
						partition = new Partition(partitionType, rights, stream, containISHIndicator);
						// The new image holds only the records of blocks the layout knows, in
						// layout block order, copied out of the source stream.
						partitionImage = new ByteBufferStream();

						foreach (CPLBlock cplBlock in cplPartition.CPLBlockList)
						{
							StructureLayout blockLayout = this.CreateBlockLayout(cplBlock, partition, cplPartition.ProductLine);
							if (blockLayout != null)
							{
								// For every block with fields, each record of the block's ISH type
								// is copied. List blocks then also get their listlet records,
								// which are appended right after all header records.
								this.CopyBlockContentFromStream(stream, cplBlock.CPBlkParamList[0].IshType, partitionImage);

								if (blockLayout is ListLayout)
								{
									this.CopyBlockContentFromStream(stream, (cplBlock.CPBlkParamList[0] as CPLListBlock).ListLetType, partitionImage);
								}

								partition.Layouts.Add(blockLayout);
								Loger.Debug("Added Block " + cplBlock.Name);
							}
						}

						// The filtered copy replaces the partition's image, so records of unknown
						// types in the source stream are not carried forward.
						partition.Image = partitionImage;
						returnStream = partitionImage;
						partitionImage = null;
						break;
					}
				}
				finally
				{
					if (partitionImage != null)
					{
						partitionImage.Close();

						foreach (var list in disposeList)
						{
							list.Close();
						}
					}
					else
					{
						disposeList.Add(returnStream);
					}
				}
			}

			return partition;
		}

		/// <summary>
		/// The CreateBlockLayout
		/// </summary>
		/// <param name="block">The Block<see cref="CPLBlock"/></param>
		/// <param name="partition">The Partition<see cref="Partition"/></param>
		/// <param name="productFamily">The productFamily<see cref="CommonDBConstants.ProductFamily"/></param>
		/// <returns>The <see cref="StructureLayout"/></returns>
		private StructureLayout CreateBlockLayout(CPLBlock block, Partition partition, CommonDBConstants.ProductFamily productFamily)
		{
			bool composite = false;
			// Only the first block parameter is read, both here and in the rest of the class; any
			// further entries in CPBlkParamList are ignored.
			CPLBlockParameter param = block.CPBlkParamList[0];
			bool optional = false;

			// Each flag test requires all bits of that family value to be set. For these three
			// families, a composite block is optional exactly when its MinBlockNum is non-zero.
			if (((productFamily & CommonDBConstants.ProductFamily.Capacity) == CommonDBConstants.ProductFamily.Capacity) ||
				((productFamily & CommonDBConstants.ProductFamily.WAVE_5000) == CommonDBConstants.ProductFamily.WAVE_5000) ||
				((productFamily & CommonDBConstants.ProductFamily.Tria) == CommonDBConstants.ProductFamily.Tria))
			{
				if ((param is CPLCompositeBlock) && (param.MinBlockNum != 0))
				{
					optional = true;
				}
			}
			else
			{
				// For all other families, a composite block with at most one instance is optional.
				// List blocks stay non-optional in both branches.
				if (param is CPLCompositeBlock)
				{
					// Bullet#306795 - Optional elements is not handled correctly in RDx82 and Onyx
					if (param.MaxBlockNum <= 1)
					{
						optional = true;
					}

					// One family and ISH-type pair is forced back to non-optional even when
					// MaxBlockNum is at most 1.
					if (((productFamily & CommonDBConstants.ProductFamily.Denver) == CommonDBConstants.ProductFamily.Denver) && (param.IshType == 3714))
					{
						optional = false;
					}
				}
			}

			StructureLayout structureLayout;
			bool returnValue;
			// Any parameter that is not composite is treated as a list block through an as-cast.
			if (param is CPLCompositeBlock)
			{
				var compoParam = param as CPLCompositeBlock;
				var compositeType = new CompositeType(block.Name, compoParam.IshType, optional);
				structureLayout = new CompositeLayout(block.Name, compositeType, compoParam.BlockSize);
				composite = true;
			}
			else
			{
				var listParam = param as CPLListBlock;
				var listHeader = new ListHeaderType(listParam.ListHeaderName, listParam.ListHeaderType, optional);
				var listLetType = new ListListletType(listParam.ListLetName, listParam.ListLetType);
				bool emptyListIsOK = false;

				// A MinBlockNum of 0 lets the list layout accept a list with no entries. This is
				// separate from the layout's allowEmptyList setting.
				if (listParam.MinBlockNum == 0)
				{
					emptyListIsOK = true;
				}

				structureLayout = new ListLayout(block.Name, listHeader, listLetType, listParam.ListCapacity, listParam.HeaderCapacity, listParam.ListletCapacity, listParam.headerDataAreaSize, listParam.listEntrySize, listParam.allowEmptyList, emptyListIsOK);
			}

			// A positive StartID registers the first id to use for this block's first ISH type in
			// the partition's IdTracker. A StartID of 0 or less registers nothing.
			if (param.StartID > 0)
			{
				partition.IdTracker.Add(structureLayout.IshTypes[0], param.StartID);
			}

			returnValue = false;
			// Header fields exist only for list blocks, which is why they are added through the
			// ListLayout cast.
			if (block.CPLHeaderFieldList != null)
			{
				foreach (CPLField field in block.CPLHeaderFieldList)
				{
					var fieldLayout = this.CreateFieldLayout(field) as FieldLayout;
					(structureLayout as ListLayout).HeaderDataAreaLayout.FieldLayouts.Add(fieldLayout);
					returnValue = true;
				}
			}

			// Body fields go to the composite's data area or to the list's entry layout, depending
			// on the branch chosen above.
			foreach (CPLField field in block.CPLFieldList)
			{
				var fieldLayout = this.CreateFieldLayout(field) as FieldLayout;
				if (composite)
				{
					(structureLayout as CompositeLayout).DataAreaLayout.FieldLayouts.Add(fieldLayout);
				}
				else
				{
					(structureLayout as ListLayout).ListEntryLayout.FieldLayouts.Add(fieldLayout);
				}

				returnValue = true;
			}

			// A block with neither header nor body fields yields null. CreatePartitionLayout then
			// skips it and copies none of its records.
			if (returnValue)
			{
				return structureLayout;
			}

			return null;
		}

		/// <summary>
		/// The CreateFieldLayout
		/// </summary>
		/// <param name="field">The field<see cref="CPLField"/></param>
		/// <returns>The <see cref="ILayout"/></returns>
		private ILayout CreateFieldLayout(CPLField field)
		{
			return field.Convert();
		}

		/// <summary>
		/// The CopyBlockContentFromStream
		/// </summary>
		/// <param name="stream">The stream<see cref="ByteBufferStream"/></param>
		/// <param name="ishType">The ishType<see cref="int"/></param>
		/// <param name="toStream">The toStream<see cref="ByteBufferStream"/></param>
		private void CopyBlockContentFromStream(ByteBufferStream stream, int ishType, ByteBufferStream toStream)
		{
			// Each call rescans the whole source stream from position 0. Records are a 6-byte
			// header of three UInt16 values (type, id, length) followed by length payload bytes.
			stream.Position = 0;
			while (stream.Position < stream.Length)
			{
				var type = stream.ReadUInt16FromStream();
				stream.ReadUInt16FromStream(); // id
				var length = stream.ReadUInt16FromStream(); // length

				if (type == ishType)
				{
					// On a match, the 6 header bytes are reread with the payload. For a length of
					// 4, 10 bytes are copied to toStream.
					stream.Position -= 6;
					byte[] source = new byte[length + 6];
					stream.Read(source, 0, source.Length);
					toStream.Write(source, 0, source.Length);
				}
				else
				{
					// Records of other types are skipped by their payload length, so the scan
					// lands on the next record's header.
					stream.Position += length;
				}
			}
		}

		/// <summary>
		/// FillCPDocument
		/// </summary>
		/// <param name="codeplug">The codeplug<see cref="Codeplug"/></param>
		/// <param name="cpDoc">The doc<see cref="ICPDocument"/></param>
		/// <returns>A dictionary containing references from ISH Types contained in the codeplug to names of blocks which now exist in the ICPDocument</returns>
		private Dictionary<string, FieldHostParam> CreateCPDocument(BL.Compile.Core.Ish.Codeplug codeplug, ICPDocument cpDoc)
		{
			// Bullet 304067: Start
			var fieldHostParamMap = new Dictionary<string, FieldHostParam>();

			// This collects the ISH types referenced by Sync-relationship fields. Only header and
			// composite fields are checked, not list-entry fields.
			var identityReferenceIshTypes = new List<int>();

			foreach (var partition in codeplug.Partitions)
			{
				foreach (StructureLayout structureLayout in partition.Layouts)
				{
					// IshTypeValue will only be used if an element with this ISH Type exists, but the parameter cannot be optional
					var blk = new CPBlockType(structureLayout, structureLayout.IshTypes[0].Value) { FullName = structureLayout.Name, Name = structureLayout.Name };

					ICPBlockType cpBlock = blk;
					cpDoc[structureLayout.Name] = cpBlock;

					FieldLayoutCollection fieldLayoutCollection = null;
					// For list blocks, header fields feed the default record and entry fields feed
					// DefaultListEntry. For composite blocks, the data-area fields feed the
					// default record.
					if (structureLayout is ListLayout)
					{
						cpBlock.IsListBlk = true;

						ListLayout ll = structureLayout as ListLayout;
						if (ll.HeaderDataAreaLayout != null)
						{
							fieldLayoutCollection = ll.HeaderDataAreaLayout.FieldLayouts;
						}
					}
					else
					{
						cpBlock.IsListBlk = false;

						CompositeLayout cl = structureLayout as CompositeLayout;
						fieldLayoutCollection = cl.DataAreaLayout.FieldLayouts;
					}

					// A list block without a header area adds only list-entry fields below.
					if (fieldLayoutCollection != null)
					{
						foreach (FieldLayout field in fieldLayoutCollection)
						{
							// Each default record field is built from the layout field by
							// UnpackCPFieldFactory, keyed by the field's name.
							cpBlock.DefaultRecord[field.Name] = UnpackCPFieldFactory.CreateCPField(field);

							if (field is ItemReferenceFieldLayout)
							{
								var itemRefFieldLayout = field as ItemReferenceFieldLayout;
								if (itemRefFieldLayout.Relationship == ReferenceRelationship.Sync)
								{
									identityReferenceIshTypes.Add(itemRefFieldLayout.ReferencedIshType.Value);
								}
							}
						}
					}

					if (structureLayout is ListLayout)
					{
						// List-entry fields go into the default list entry and are not checked for
						// Sync references.
						foreach (FieldLayout field in (structureLayout as ListLayout).ListEntryLayout.FieldLayouts)
						{
							cpBlock.DefaultRecord.DefaultListEntry[field.Name] = UnpackCPFieldFactory.CreateCPField(field);
						}
					}
				}
			}

			// The visitor runs only after every block type is registered, so it sees the whole
			// document together with the codeplug and the collected Sync ISH types.
			using (AssignSynedIshTypeVisitor visitor = new AssignSynedIshTypeVisitor(codeplug, identityReferenceIshTypes))
			{
				cpDoc.Accept(visitor, null);
			}

			// Bullet 304067: End
			return fieldHostParamMap;
		}

		/// <summary>
		/// The pre pack handler
		/// </summary>
		public void PrePackHandler()
		{
			// Fills each field's CP value from its BL value before packing.
			this.ConvertBLValue2CPValue(this.compileContext);
		}

		/// <summary>
		/// The GetModelNumberFromPBA
		/// </summary>
		/// <param name="pba">The pba<see cref="PbaObject"/></param>
		/// <returns>The <see cref="string"/></returns>
		internal string GetModelNumberFromPBA(PbaObject pba)
		{
			// read model number from pba
			string mnFieldName = this.compileManager.GetModelNumberFieldName(this.compileContext.ProductFamily);

			// Only the first value read is used. If the field is missing from the layout, the
			// returned list is empty and the indexer throws ArgumentOutOfRangeException.
			var mnFieldvalue = this.GetFieldValueFromPBA(pba, mnFieldName)[0];
			return mnFieldvalue.GetFieldValue<string>();
		}

		/// <summary>
		/// GetFieldValueFromPBA
		/// </summary>
		/// <param name="pba">The pba<see cref="PbaObject"/></param>
		/// <param name="fieldName">The fieldName<see cref="string"/></param>
		/// <returns>The <see cref="List{ICPFieldData}"/></returns>
		internal List<ICPFieldData> GetFieldValueFromPBA(PbaObject pba, string fieldName)
		{
			// The context's callback service is forwarded to the Ex variant, which uses it to
			// check the PBA's codeplug version.
			return this.GetFieldValueFromPBAEx(pba, fieldName, this.compileContext.CallbackService);
		}

		/// <summary>
		/// Whether the fields read from the partition sit behind the ISH indicator byte: only a V3
		/// image writes it (005's block handlers, PartitionImageReader).
		/// </summary>
		private bool FieldsSkipIshIndicator(string partitionTypeName)
		{
			// A V3 standard alone is not enough; the family must also report that this partition
			// carries the indicator.
			return this._cpLayoutStd == CPLayout_Standard.V3 && this.compileManager.ContainIshIndicatorByPartition(this.compileContext.ProductFamily, partitionTypeName);
		}

		/// <summary>
		/// GetFieldValueFromPBAEx
		/// </summary>
		/// <param name="pba">The pba<see cref="PbaObject"/></param>
		/// <param name="fieldName">The fieldName<see cref="string"/></param>
		/// <param name="service">The service<see cref="ICallbackService"/></param>
		/// <returns>The <see cref="List{ICPFieldData}"/></returns>
		internal List<ICPFieldData> GetFieldValueFromPBAEx(PbaObject pba, string fieldName, ICallbackService service)
		{
			// The result pairs the containing block (Key) with the field (Value). A null Key means
			// the name is not in this layout.
			var fieldPair = CPLayoutManager.FindFieldLayoutByName(this.cpLayout, fieldName);

			// A missing field is logged and gives an empty list rather than an exception.
			if (fieldPair.Key == null)
			{
				Loger.Debug("Cannot find the field from layout", fieldName);
				return new List<ICPFieldData>();
			}

			var partitionTypeName = CPLayoutManager.FindPartitionTypeByBlockName(this.cpLayout, fieldPair.Key.Name);

			if (partitionTypeName == null)
			{
				Loger.Warn("Cannot find the partition type of", fieldPair.Key?.Name);
				return new List<ICPFieldData>();
			}

			var containISHIndicator = this.FieldsSkipIshIndicator(partitionTypeName);

			var containChecksum = this.compileManager.ChecksumValidation(this.compileContext.ProductFamily);

			// the boolean value will specific whether including PHLOverhead in MinorVersions
			// do not care the cp version in pba if the task is for getting field value from a customized block;
			var isLegacyCodeplug = this.compileManager.IsSupportedLegacyCPVersionWoLayout(this.compileContext.ProductFamily, pba.CodeplugData.CPVersion, service);

			var block = fieldPair.Key;
			int blockType;
			KeyValuePair<bool, int> listletData;

			// For list blocks, the records to read are listlets, so their type and entry size are
			// passed. Composite blocks pass their own ISH type and (false, 0).
			if (block.CPBlkParamList[0] is CPLListBlock)
			{
				var param = (block.CPBlkParamList[0] as CPLListBlock);
				blockType = param.ListLetType;
				listletData = new KeyValuePair<bool, int>(true, param.listEntrySize);
			}
			else
			{
				blockType = block.CPBlkParamList[0].IshType;
				listletData = new KeyValuePair<bool, int>(false, 0);
			}

			var fieldParameters = new FieldParameters()
			{
				ProductFamily = this.compileContext.ProductFamily,
				cpLayoutStd = this._cpLayoutStd,
				IsBigEndian = this.isBigEndian,
				FieldLayout = fieldPair.Value.Convert() as BL.Compile.Core.Ish.Layouts.FieldLayout,
				BlkType = blockType,
				ListLetData = listletData,
				ContainISHIndicator = containISHIndicator,
				ContainChecksum = containChecksum,
				IsLegacyCodeplug = isLegacyCodeplug,
				BlkID = -1
			};

			// The parser uses these parameters to find the block in the PBA and decode every
			// occurrence of the field, returning one value per occurrence.
			var parseResult = PBAParser.ReadField(pba, fieldParameters);
			return parseResult;
		}

		/// <summary>
		/// GetValidateFieldFromPBA
		/// </summary>
		/// <param name="pba">The pba<see cref="PbaObject"/></param>
		/// <param name="validationInfo">The validationInfo<see cref="ValidationInformation"/></param>
		/// <returns>The <see cref="List{ValidationField}"/></returns>
		internal List<ValidationField> GetValidateFieldFromPBA(PbaObject pba, ValidationInformation validationInfo)
		{
			var validationField = new ValidationField();
			var destField = default(CPLField);
			var destBlock = default(CPLBlock);
			// Validation covers either a single field, whose bit range comes from the layout, or a
			// block, whose bit range comes from validationInfo.
			if (validationInfo.isField)
			{
				var fieldPair = CPLayoutManager.FindFieldLayoutByName(this.cpLayout, validationInfo.Name);

				if (fieldPair.Key == null)
				{
					throw new ArgumentNullException("validationInfo", FormattableString.Invariant($"cannot find the field from layout: {validationInfo?.Name}"));
				}

				destField = fieldPair.Value;
				destBlock = fieldPair.Key;

				if (destField is CPLBoolField)
				{
					// Bool bits are counted from the most significant bit of their byte. For
					// example, ByteOffset 2 and BitOffset 3 give 16 + 7 - 3 = 20.
					var blockByteOffset = (destField as CPLBoolField).ByteOffset * 8;
					var lengthInBits = (destField as CPLBoolField).BitSize;
					// A bool field that fills its whole Size in bits throws instead of producing a
					// range.
					if (lengthInBits < (destField as CPLBoolField).Size * 8)
					{
						var bitOffset = (destField as CPLBoolField).BitOffset;
						validationField.LengthInBits = (uint)lengthInBits;
						validationField.OffsetInBits = (uint)(blockByteOffset + 8 - 1 - bitOffset);
					}
					else
					{
						throw new ArgumentOutOfRangeException("validationInfo", FormattableString.Invariant($"Field Overlapping.  Name = {destField?.Name}"));
					}
				}
				else if (destField is CPLIntField)
				{
					// Packed integers are counted from the top bit of their type width. For
					// example, a UInt16 with ByteOffset 4 and BitOffset 5 gives 32 + 15 - 5 = 42.
					var blockByteOffset = (destField as CPLIntField).ByteOffset * 8;
					var lengthInBits = (destField as CPLIntField).BitSize;
					if (lengthInBits < (destField as CPLIntField).Size * 8)
					{
						var bitOffset = (destField as CPLIntField).BitOffset;

						var bitsFromRight = 0;

						if (destField.Type == TypeCode.Byte)
						{
							bitsFromRight = 7;
						}
						else if ((destField.Type == TypeCode.UInt16) || (destField.Type == TypeCode.Int16))
						{
							bitsFromRight = 15;
						}
						else if ((destField.Type == TypeCode.UInt32) || (destField.Type == TypeCode.Int32))
						{
							bitsFromRight = 31;
						}
						else if ((destField.Type == TypeCode.UInt64) || (destField.Type == TypeCode.Int64))
						{
							bitsFromRight = 63;
						}

						// Types not matched above keep bitsFromRight at 0.
						validationField.LengthInBits = (uint)lengthInBits;
						validationField.OffsetInBits = (uint)(blockByteOffset + bitsFromRight - bitOffset);
					}
					else
					{
						// An integer that fills its whole size starts at its first byte with no
						// bit adjustment.
						validationField.LengthInBits = (uint)lengthInBits;
						validationField.OffsetInBits = (uint)(blockByteOffset);
					}
				}
				else if ((destField is CPLStringField)
						|| (destField is CPLByteArrayField)
						|| (destField is CPLItemReferenceField)
						|| (destField is CPLIndexReferenceField)
						|| (destField is CPLIPAddressField)
						|| (destField is CPLDynamicItemReferenceField)
						|| (destField is CPLReferenceField)
						|| (destField is CPLPasswordField))
				{
					// Byte-based field types cover their whole Size in bytes. Any other field type
					// leaves the length and offset at 0.
					validationField.LengthInBits = (uint)(destField.Size * 8);
					validationField.OffsetInBits = (uint)(destField.ByteOffset * 8);
				}
			}
			else
			{
				var layout = this.cpLayout;
				// The name takes precedence. BlockType is used only when the name is null or
				// empty, both for this check and for the lookup below.
				if (!string.IsNullOrEmpty(validationInfo.Name))
				{
					if (CPLayoutManager.FindPartitionTypeByBlockName(this.cpLayout, validationInfo.Name) == null)
					{
						throw new ArgumentNullException("validationInfo", FormattableString.Invariant($"cannot find the block from layout: {validationInfo?.Name}"));
					}
				}
				else if (CPLayoutManager.FindPartitionTypeByBlockType(this.cpLayout, validationInfo.BlockType) == null)
				{
					throw new ArgumentNullException("validationInfo", FormattableString.Invariant($"cannot find the block from layout: {validationInfo?.BlockType}"));
				}

				CPLBlock blockPair;

				if (!string.IsNullOrEmpty(validationInfo.Name))
				{
					blockPair = CPLayoutManager.FindBlockLayoutByName(layout, validationInfo.Name);
					if (blockPair == null)
					{
						throw new ArgumentOutOfRangeException("validationInfo", FormattableString.Invariant($"cannot find the block from layout: {validationInfo?.Name}"));
					}
				}
				else
				{
					blockPair = CPLayoutManager.FindBlockLayoutByType(layout, validationInfo.BlockType);
					if (blockPair == null)
					{
						throw new ArgumentOutOfRangeException("validationInfo", FormattableString.Invariant($"cannot find the block from layout: {validationInfo?.BlockType}"));
					}
				}

				destBlock = blockPair;
				// Note that the caller's validationInfo is changed here. A length of 0 means the
				// whole block, for example BlockSize 16 gives 128 bits.
				if (validationInfo.LengthInBits == 0)
				{
					validationInfo.LengthInBits = (uint)(blockPair.CPBlkParamList[0].BlockSize * 8);
				}

				// The trailing bits are then removed. For example, 128 bits with LastOffsetInBits
				// 8 gives 120 bits.
				if (validationInfo.LastOffsetInBits != 0)
				{
					validationInfo.LengthInBits -= validationInfo.LastOffsetInBits;
				}

				validationField.LengthInBits = validationInfo.LengthInBits;
				validationField.OffsetInBits = validationInfo.OffsetInBits;
			}

			// The partition is resolved through the block name in both paths, because only the
			// block is known in the block path.
			var partitionTypeName = CPLayoutManager.FindPartitionTypeByBlockName(this.cpLayout, destBlock.Name);
			if (partitionTypeName == null)
			{
				throw new ArgumentNullException("validationInfo", "cannot find the partition type");
			}

			// Whether the ISH indicator is skipped depends on the partition found above, through
			// FieldsSkipIshIndicator.
			var containISHIndicator = this.FieldsSkipIshIndicator(partitionTypeName);
			List<ValidationField> returnValue;
			// The two paths differ only in the field layout passed: the field path passes the
			// converted layout, the block path passes null.
			if (validationInfo.isField)
			{
				var fieldParameters = new FieldParameters()
				{
					ProductFamily = this.compileContext.ProductFamily,
					cpLayoutStd = this._cpLayoutStd,
					IsBigEndian = this.isBigEndian,
					FieldLayout = destField.Convert() as BL.Compile.Core.Ish.Layouts.FieldLayout,
					BlkType = destBlock.CPBlkParamList[0].IshType,
					ContainISHIndicator = containISHIndicator,
					BlkID = 0
				};

				returnValue = PBAParser.ReadField(pba, validationField, fieldParameters);
			}
			else
			{
				var fieldParameters = new FieldParameters()
				{
					ProductFamily = this.compileContext.ProductFamily,
					cpLayoutStd = this._cpLayoutStd,
					IsBigEndian = this.isBigEndian,
					FieldLayout = null,
					BlkType = destBlock.CPBlkParamList[0].IshType,
					ContainISHIndicator = containISHIndicator,
					BlkID = 0
				};

				returnValue = PBAParser.ReadField(pba, validationField, fieldParameters);
			}

			return returnValue;
		}

		/// <summary>
		/// GetFieldValueFromBlock
		/// </summary>
		/// <param name="block">The block<see cref="byte[]"/></param>
		/// <param name="fieldName">The fieldName<see cref="string"/></param>
		/// <param name="Blockoffset">The Blockoffset<see cref="int"/></param>
		/// <param name="productFamily">The productFamily<see cref="CommonDBConstants.ProductFamily"/></param>
		/// <param name="CPLayoutVersion">The CPLayoutVersion<see cref="string"/></param>
		/// <returns>The <see cref="ICPFieldData"/></returns>
		public ICPFieldData GetFieldValueFromBlock(byte[] block, string fieldName, int Blockoffset, CommonDBConstants.ProductFamily productFamily, string CPLayoutVersion)
		{
			// This local context carries only the family into FieldParameters. The field and block
			// are still resolved in this executor's own layout.
			CompileContext cpContext = new CompileContext(null, null, CompileActivity.UNPACK, null)
			{
				CPLayoutVersion = CPLayoutVersion,
				ProductFamily = productFamily
			};

			var compileManager = this.compileContext.RFHandlerService.GetCompileManager();
			// The field name must exist in this layout, because Key is dereferenced without a
			// check on the next line.
			var fieldPair = CPLayoutManager.FindFieldLayoutByName(this.cpLayout, fieldName);
			var partitionTypeName = CPLayoutManager.FindPartitionTypeByBlockName(this.cpLayout, fieldPair.Key.Name);
			var containISHIndicator = this.FieldsSkipIshIndicator(partitionTypeName);

			var fieldParameters = new FieldParameters()
			{
				ProductFamily = cpContext.ProductFamily,
				cpLayoutStd = this._cpLayoutStd,
				IsBigEndian = this.isBigEndian,
				FieldLayout = fieldPair.Value.Convert() as BL.Compile.Core.Ish.Layouts.FieldLayout,
				BlkType = fieldPair.Key.CPBlkParamList[0].IshType,
				ContainISHIndicator = containISHIndicator,
				BlkID = 0
			};

			// Decoding starts at Blockoffset inside the given byte array instead of searching a
			// PBA.
			return PBAParser.ReadField(block, Blockoffset, fieldParameters);
		}

		/// <summary>
		/// GetBlockDataFromFieldList
		/// </summary>
		/// <param name="FieldList">The FieldList<see cref="List{KeyValuePair{string, object}}"/></param>
		/// <param name="productFamily">The productFamily<see cref="CommonDBConstants.ProductFamily"/></param>
		/// <param name="CPLayoutVersion">The CPLayoutVersion<see cref="string"/></param>
		/// <returns>The <see cref="byte[]"/></returns>
		public byte[] GetBlockDataFromFieldList(List<KeyValuePair<string, object>> FieldList, CommonDBConstants.ProductFamily productFamily, string CPLayoutVersion)
		{
			byte[] returnvalue = null;
			// An empty list returns null rather than an empty block.
			if (!FieldList.Any())
			{
				return returnvalue;
			}

			var compileManager = this.compileContext.RFHandlerService.GetCompileManager();
			// The block is chosen by the first field's name, and every later field must belong to
			// that same block.
			var fieldPair = CPLayoutManager.FindFieldLayoutByName(this.cpLayout, FieldList[0].Key);
			if (fieldPair.Key == null)
			{
				throw new ArgumentNullException("FieldList", "The field can not to be found.");
			}

			// The buffer starts zeroed at the block's size, so only the bits set below are 1.
			returnvalue = new byte[fieldPair.Key.CPBlkParamList[0].BlockSize];

			foreach (var item in FieldList)
			{
				var validationFlag = false;
				foreach (var fieldItem in fieldPair.Key.CPLFieldList)
				{
					if (fieldItem.Name == item.Key)
					{
						// Each value is read as a boolean; false leaves the byte unchanged. True
						// sets the bit at BitOffset counted from the least significant bit, for
						// example 3 gives 0x08, unlike the validation offsets above.
						var destByte = returnvalue[fieldItem.ByteOffset];
						if (Convert.ToBoolean(item.Value, CultureInfo.InvariantCulture))
						{
							var destOffset = (fieldItem as CPLBoolField).BitOffset;
							destByte = (byte)(destByte | (1 << destOffset));
						}

						returnvalue[fieldItem.ByteOffset] = destByte;

						validationFlag = true;

						// Only the first field with a matching name is written.
						break;
					}
				}

				if (!validationFlag)
				{
					// A name not found in the chosen block throws this exception.
					throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.InvalidFieldName, "fields are not in the same block");
				}
			}

			return returnvalue;
		}

		/// <summary>
		/// GetFieldCPValueFromBLDocument
		/// </summary>
		/// <param name="doc">The doc<see cref="IBLDocument"/></param>
		/// <param name="fieldPath">The fieldPath<see cref="string"/></param>
		/// <returns>The <see cref="object"/></returns>
		public object GetFieldCPValueFromBLDocument(IBLDocument doc, string fieldPath)
		{
			IField field = doc.Root.GetField(fieldPath);
			if (field != null)
			{
				// The converter fills field.CPValue with the packed form of the field's current
				// value.
				BL.Compile.Service.Callback.ConverterExecutor.Instance.Pack(field, this.compileContext);
				var retValue = field.CPValue;
				// The value is cleared after being read so the document is not left holding a
				// packed value from this query.
				field.CPValue = null;
				return retValue;
			}
			else
			{
				throw new ArgumentNullException("fieldPath", FormattableString.Invariant($"can not find this field. file path : {fieldPath}"));
			}
		}

		/// <summary>
		/// get block name by block type
		/// </summary>
		/// <param name="BlockType">The BlockType<see cref="int"/></param>
		/// <returns>The <see cref="string"/></returns>
		public string GetBlockNameByType(int BlockType)
		{
			// With no layout loaded, an empty string is returned, the same as when no block
			// matches.
			if (this.cpLayout == null)
			{
				return string.Empty;
			}

			foreach (var partition in this.cpLayout.PartitionList)
			{
				foreach (var block in partition.CPLBlockList)
				{
					// The first block whose first parameter has this ISH type wins, in partition
					// then block order.
					if (block.CPBlkParamList[0].IshType == BlockType)
					{
						return block.Name;
					}
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// GetSynchronizationBlockList search field which has Synchronize relationship.
		/// </summary>
		/// <param name="blockName">block name</param>
		/// <returns>block name list</returns>
		public List<string> GetSynchronizationBlockList(string blockName)
		{
			List<string> retSyncList = new List<string>();

			if (this.cpLayout == null)
			{
				return retSyncList;
			}

			foreach (var partition in this.cpLayout.PartitionList)
			{
				foreach (var block in partition.CPLBlockList)
				{
					// Every block with this name is scanned, with no break, so blocks sharing a
					// name add their references to one list.
					if (block.Name == blockName)
					{
						foreach (var field in block.CPLFieldList)
						{
							// Only reference fields with a Sync relationship count, and the
							// Contains check keeps each referenced ISH name once.
							if ((field is CPLReferenceField) && (!retSyncList.Contains((field as CPLReferenceField).ReferencingIshName)) && ((field as CPLReferenceField).Relationship == ReferenceRelationship.Sync))
							{
								retSyncList.Add((field as CPLReferenceField).ReferencingIshName);
							}
						}

						// Composite blocks may have no header field list, so null is treated as
						// empty.
						foreach (var field in block.CPLHeaderFieldList ?? Enumerable.Empty<CPLField>())
						{
							if ((field is CPLReferenceField) && (!retSyncList.Contains((field as CPLReferenceField).ReferencingIshName)) && ((field as CPLReferenceField).Relationship == ReferenceRelationship.Sync))
							{
								retSyncList.Add((field as CPLReferenceField).ReferencingIshName);
							}
						}
					}
				}
			}

			return retSyncList;
		}

		/// <summary>
		/// The pre unpack handler
		/// </summary>
		public void PreUnpackHandler()
		{
		}

		/// <summary>
		/// The post unpack handler
		/// </summary>
		public void PostUnpackHandler()
		{
			// Fills each field's BL value from the CP value that unpacking produced.
			this.ConvertCPValue2BLValue(this.compileContext);
		}

		/// <summary>
		/// The ConvertPBA2Codeplug
		/// </summary>
		/// <param name="pba">The pba<see cref="PbaObject"/></param>
		/// <returns>The <see cref="Core.Ish.Codeplug"/></returns>
		internal Core.Ish.Codeplug ConvertPBA2Codeplug(PbaObject pba)
		{
			// This starts from an empty codeplug, because the partitions added below come straight
			// from the PBA with no layout blocks.
			var codeplug = this.CreateCodeplug(null);

			foreach (var partition in new CodeplugFormatConverter().Convert(pba.GetCodeplugInIshItemCollection()))
			{
				// Every partition is read-write except Flash, which is read-only.
				AccessRights rights = AccessRights.READWRITE; // CWE UAM: WA when there is no partitions defined in CP 3.0 codeplug
				if (partition.Key == CompileTypes.PartitionType.Flash)
				{
					rights = AccessRights.READONLY;
				}

				var containISHIndicator = this.compileManager.ContainIshIndicatorByPartition(this.compileContext.ProductFamily, partition.Key.ToString());

				// Each partition keeps the converter's stream and is keyed by the family's
				// PartitionType for its number. No block layouts are added.
				codeplug.Partitions.Add(new Partition((CompileTypes.PartitionType)this.compileManager.GetPartitionNameByValue(this.compileContext.ProductFamily, (int)partition.Key), rights, partition.Value, containISHIndicator));
			}

			return codeplug;
		}

		/// <summary>
		/// ConvertCPValue2BLValue
		/// </summary>
		/// <param name="cpContext">The cpContext<see cref="CompileContext"/></param>
		private void ConvertCPValue2BLValue(CompileContext cpContext)
		{
			IBLDocument bldoc = cpContext.InputBLDOC;
			// The field status map is rebuilt on every call from family, layout version and MVO
			// id, and the visitor reads it through the context.
			cpContext.DictFieldStatus = this.compileMetadataServiceSingleton.CPLayout.GenFieldStatusMap(cpContext.ProductFamily, cpContext.CPLayoutVersion, cpContext.MVOEntry.IDString);
			ConvertCP2BLVisitor visitor = new ConvertCP2BLVisitor(cpContext);

			// The using block disposes the visitor even if the document walk throws.
			using (visitor)
			{
				// Bullet#96774 - Netsim conversion timeout issue.
				bldoc.Root.Accept(visitor);
			}
		}

		/// <summary>
		/// The ConvertBLValue2CPValue
		/// </summary>
		/// <param name="cpContext">The cpContext<see cref="CompileContext"/></param>
		private void ConvertBLValue2CPValue(CompileContext cpContext)
		{
			var bldoc = cpContext.InputBLDOC;
			try
			{
				// IsPacking is raised only for the visit and reset in finally, so a throwing
				// visitor cannot leave the document flagged as packing.
				bldoc.IsPacking = true;
				cpContext.DictFieldStatus = this.compileMetadataServiceSingleton.CPLayout.GenFieldStatusMap(cpContext.ProductFamily, cpContext.CPLayoutVersion, cpContext.MVOEntry.IDString);
				ConvertBL2CPVisitor visitor = new ConvertBL2CPVisitor(cpContext);
				using (visitor)
				{
					bldoc.Root.Accept(visitor);
				}
			}
			finally
			{
				bldoc.IsPacking = false;
			}
		}

		/// <summary>
		/// The ValiadtePartitionType
		/// </summary>
		/// <param name="pt">The pt<see cref="CompileTypes.PartitionType"/></param>
		private void ValiadtePartitionType(CompileTypes.PartitionType pt)
		{
			// NotValid is what an unknown partition number maps to, so a PBA from another family
			// fails here.
			if (pt == CompileTypes.PartitionType.NotValid)
			{
				throw new ArgumentException("Invalid partition type!! Check PBA's product family!!!");
			}
		}

		/// <summary>
		/// The PrintByteStreamData
		/// </summary>
		/// <param name="codeplug">The codeplug<see cref="Core.Ish.Codeplug"/></param>
		[Conditional("DEBUG")]
		private void PrintByteStreamData(Core.Ish.Codeplug codeplug)
		{
			// The relative path resolves against the current working directory, and any earlier
			// dump is deleted first. Calls to this method are removed from builds without DEBUG
			// defined.
			string filePath = "ByteStream.txt";
			FileStream fs = null;

			try
			{
				if (File.Exists(filePath))
				{
					File.Delete(filePath);
				}

				fs = File.Create(filePath);

				using (StreamWriter sw = new StreamWriter(fs))
				{
					// The StreamWriter now owns fs and disposes it, so the finally block disposes
					// fs only if creating the writer failed.
					fs = null;

					foreach (Partition partition in codeplug.Partitions)
					{
						if (partition.Image.Length != 0)
						{
							byte[] streamData = new byte[partition.Image.Length];
							streamData = partition.Image.GetBuffer();

							// Records have a 6-byte header: two bytes of type, two of id, two of
							// length. idOffset points at the length's high byte, starting at 4.
							int idCheckOffset = 6;
							int idOffset = idCheckOffset - 2;
							int IshTypeOffset = idCheckOffset - 2;
							sw.WriteLine("//////////////////////////////////////////////////");

							// The first record's type is read as a big-endian UInt16 from bytes 0
							// and 1.
							int currIsh = ((streamData[0] << 8) & 0xFF00) | streamData[1];
							int len;
							StructureLayout block = partition.Layouts.Find(currIsh);
							if (block != null)
							{
								sw.WriteLine("Block Name: {0}, Ish Type {1}", block.Name, currIsh);
								for (int i = 0; i < partition.Image.Length; i++)
								{
									sw.WriteLine("0x{0:X}", streamData[i]);
									// The length check must run before the type check in the same
									// iteration. For a length of 4, IshTypeOffset becomes 9 (the
									// last payload byte) and idOffset becomes 14.
									if (i == idOffset)
									{
										len = ((streamData[i] << 8) & 0xFF00) | (streamData[i + 1]);
										IshTypeOffset += len + 1;
										idOffset += len + idCheckOffset;
									}

									// At the last payload byte the next type is read from i+1 and
									// i+2. Adding 5 moves IshTypeOffset to the next record's
									// length byte, for example 14, where the branch above resets
									// it.
									if (i == IshTypeOffset)
									{
										IshTypeOffset += idCheckOffset - 1;
										sw.WriteLine("///////////////////////////////////////////////");
										sw.WriteLine(string.Empty);

										currIsh = ((streamData[i + 1] << 8) & 0xFF00) | streamData[i + 2];

										block = partition.Layouts.Find(currIsh); // which Block the pointer is currently in
										if (block == null)
										{
											sw.WriteLine("Block Name: Ish Type {0}", currIsh);
										}
										else
										{
											sw.WriteLine("Block Name: {0}, Ish Type {1}", block.Name, currIsh);
										}
									}
								}

								sw.WriteLine(string.Empty);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any failure while dumping is printed and swallowed, so this debug dump never
				// stops the caller.
				Console.WriteLine(e.Message);
			}
			finally
			{
				if (fs != null)
				{
					fs.Dispose();
				}
			}
		}
	}
}
