using System;
using System.Collections.Generic;
using System.Globalization;
using BL.Core.Interface;
using Pritatro.CommonCPS.CommonContract;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;

namespace BL.RadioDataHandler.Interface
{
    /// <summary>
    /// One-way converter of several BL fields into one entity value: the XML string of a
    /// MultipleFieldsXML holding each field by name with its value as invariant text (the form
    /// the codeplug's multi-field columns, such as the PCI option fields, are read back from).
    /// </summary>
    public class CE_MultiFields_ToXMLString_OneWay : CE_Base_OneWay
    {
        public CE_MultiFields_ToXMLString_OneWay(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }

        public override object ConvertFromBL2EM(List<INode> blNodes)
        {
            MultipleFieldsXML fields = new MultipleFieldsXML();
            foreach (INode node in blNodes)
            {
                fields.Fields.Add(new MultipleFieldsXML.FieldItem
                {
                    Name = node.Name,
                    Value = Convert.ToString((node as IField).GetFieldValue(), CultureInfo.InvariantCulture)
                });
            }

            return Serializer.Serialize_ToXMLString(fields);
        }
    }
}
