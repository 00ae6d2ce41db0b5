/*
 * Packs the site ID of the selected site for the MNIS API family. Pack takes the first DMR3 system
 * and the first site-selection group. It walks the system's sites in order, pairing each with the
 * selection entry whose DSS_SITE reference equals the site's UUID. It writes SLIST_SITEID of the
 * first pair marked selected. It throws when the system list or selection items are empty, or when
 * no site is selected. UnPack is not supported.
 */
using System;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.CompileLogic.BLValueConverters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.MNISSystem
{
    [BLValueConverter("MNISSystem", "MNISSYS_SITE_ID", ProductFamily.MIDLAND_MNIS_API, "")]
    public class  MNISSYS_SITE_ID : AbstractBLValueConverter
    {

        public override void Pack(IField dlField)
        {
            IRecSet systems = dlField.GetRecSetOfTopLevel("DMR3Systems");
            IRecSet selectionGroup = dlField.GetRecSetOfTopLevel("DMR3SiteSelection");
            // Only the first site-selection group and its first item are read.
            IRecSet selectionGroupItem = ((INodePath)selectionGroup[0]).GetRecSetFromSelf("DMR3SiteSelectionItems");
            //should be just one record

            if (!systems.Any() || !selectionGroupItem.Any())
            {
                throw new Exception("there must be one DMR3System for MNIS");
            }


            // The variable now holds the sites of the first system; any further systems are
            // ignored.
            systems = ((INodePath)systems[0]).GetRecSetFromSelf("DMR3Sites");
            IRecSet sitelist = ((INodePath)selectionGroupItem[0]).GetRecSetFromSelf("DMR3SiteSelectionSites");

            foreach (var site in systems)
            {
                // Sites with no matching selection entry are skipped.
                IRecord selection = sitelist.FirstOrDefault(a => ((a.GetField("DSS_SITE")) as IRefField).Value == site.UUID);
                if (selection != null)
                {
                    if ((((INodeSet)selection)["DSS_ISSELECTED"] as IBoolField).Value)
                    {
                        dlField.CPValue = (((INodeSet)site)["SLIST_SITEID"] as IIntegerField).Value;
                        // Stops at the first selected site in the system's order, so later
                        // selected sites never count.
                        return;
                    }
                }
                
            }
            throw new Exception("there is no site selected for MNIS");
        }

        public override void UnPack(IField dlField)
        {
            // There is no reverse mapping from the packed ID back to a selection.
            throw new NotSupportedException();
        }
    }
}
