using BL.Core;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.WelcomeBitmap
{
	/// <summary>
	/// Constraint Class. 
	/// </summary>
	[ConstraintSettingClass("WelcomeBitmap", ConstraintLevel.Internal)]
	public class WelcomeBitmap_Internal
	{
		/// <summary>
		/// ValueSetter of ImageModel.
		/// </summary>
		/// <param name="self">It refers to the ImageModel node.</param>      
		[HostNode("PassiveValueSetter", "ImageModel")]
		public static void ImageModel_ValueSetter(INode self)
		{
			// Runs passively, so ImageModel is always recomputed from the bitmap content rather
			// than chosen on its own; the external valid rule then compares that result to the
			// radio model.
			IListField imageModelNode = self as IListField;
			IStrField welcomeBitmapNode = self.GetSibling("WelcomeBitmapContent") as IStrField;

			imageModelNode.Value = FieldValueRelatedUtil.GetWelcomeBitmapModelType(welcomeBitmapNode.Value);
		}
	}
}
