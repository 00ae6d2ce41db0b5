/*
 * One-way converter from the single BL repeater-type list field to LinkType. The MSCONTROLLER key
 * maps to Master and the MSPEER key maps to Peer.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.RadioDataHandler.Interface;
using BL.RadioDataHandler;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioDataOperation
{
    public class CE_ListField_Str2LinkType : CE_Base_OneWay
    {
        public CE_ListField_Str2LinkType(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            SyncDataUtility.AssertOnlyOne(blNodes);
            string blValue = (blNodes[0] as IListField).Value;
            LinkType emValue;
            //Repeater Type: "Master", "Peer"
            //LinkType Type: LinkType_Slave = 0, LinkType_Peer = 1, LinkType_Master = 2
            if (blValue == MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                emValue = LinkType.Master;
            }
            else if (blValue == MTST_REPEATERTYPE_Lov.MSPEER.Key)
            {
                emValue = LinkType.Peer;
            }
            else
            {
                // Every unmatched value, including null, falls through to Slave, so an
                // unrecognised key yields Slave rather than an exception.
                emValue = LinkType.Slave;
            }
            return emValue;
        }
    }
}
