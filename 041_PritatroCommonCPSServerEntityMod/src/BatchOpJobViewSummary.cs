/*
 * Names the batch-operation job summary view type; it adds no members to JobSummaryViewEntity.
 */
using System.ComponentModel.DataAnnotations.Schema;

using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    public class BatchOpJobViewSummary : JobSummaryViewEntity
    {
    }
}
