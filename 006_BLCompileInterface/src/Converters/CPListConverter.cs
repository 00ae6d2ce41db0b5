namespace BL.Compile.Interface.Converters
{
    using System;
    using System.Globalization;
    using BL.Core.Interface;

    /// <summary>
    /// Convert the numeric list field between CP representation and BL representation
    /// </summary>
    public class CPListConverter : AbstractBLValueConverter, IStdBLValueConverter<IListField>
    {
        /// <summary>
        /// Packs a data layer node field. Convert the Hardware compatible value from BL
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void Pack(IField dlField)
        {
            // The field is packed from its own Value through the typed overload below.
            IListField listField = dlField.Cast<IListField>();
            if (listField != null)
            {
                this.Pack(listField, listField.Value);
            }
        }

        /// <summary>
        /// Unpacks a data layer node field. Convert the hardware compatible value into BL representation
        /// </summary>
        /// <param name="dlField">field to process</param>
        public override void UnPack(IField dlField)
        {
            // The field is unpacked from its own CPValue through the typed overload below.
            IListField listField = dlField.Cast<IListField>();
            if (listField != null)
            {
                this.Unpack(listField, listField.CPValue);
            }
        }

        /// <summary>
        /// Converts the list field value from BL to hardware compatible value
        /// </summary>
        /// <param name="listField">Compile node</param>
        /// <param name="value">BL Value</param>
        public void Pack(IListField listField, object value)
        {
            // A Value that is not a string reaches the lookup as null.
            listField.CPValue = this.GetCPValueFromChoiceMap(listField, value as string);
        }

        /// <summary>
        /// Converts the list field hardware compatible value to BL representation
        /// </summary>
        /// <param name="listField">Compile node</param>
        /// <param name="cpValue">Hardware value</param>
        public void Unpack(IListField listField, object cpValue)
        {
            // CPValue must convert to an int before the map lookup; a value outside the int range
            // throws here.
            listField.Value = this.GetGUIValueFromChoiceMap(listField, Convert.ToInt32(cpValue, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Gets the CPValue from the ValueChoiceMap by BLValue
        /// </summary>
        /// <param name="dlField">DLField to find</param>
        /// <param name="blValue">BLValue to find</param>
        /// <returns>CPValue</returns>
        protected int GetCPValueFromChoiceMap(IListField dlField, string blValue)
        {
            // The choice map translates between display strings and device numbers;
            // BlElementsConst.ChoiceNotFound marks a failed lookup.
            int cpValue = dlField.ValueChoiceMap.FindCPValueByStringValue(blValue);

            // Make sure we found it.
            if (cpValue == BlElementsConst.ChoiceNotFound.Value)
            {
                // Packing an unknown choice is fatal, because the device would otherwise receive
                // the not-found marker as a value.
                throw new ArgumentOutOfRangeException("dlField",
                                                      string.Format(CultureInfo.InvariantCulture,
                                                          "Find CP Value from Choice Map failed. - {0} with CP {1}",
                                                          dlField?.FullName,
                                                          cpValue));
            }

            return cpValue;
        }

        /// <summary>
        /// Gets the GUIValue from the ValueChoiceMap by CPValue
        /// </summary>
        /// <param name="dlField">DLField to find</param>
        /// <param name="cpValue">CPValue to find</param>
        /// <returns>GUI Value</returns>
        protected string GetGUIValueFromChoiceMap(IListField dlField, int cpValue)
        {
            string blValue = dlField.ValueChoiceMap.FindStringValueByCPValue(cpValue);

            // Make sure we found it.
            if (blValue == BlElementsConst.ChoiceNotFound.Key)
            {
                // Unpacking an unknown device number is only logged, and the not-found key is
                // still returned as the display value.
                Loger.Log(string.Format(CultureInfo.InvariantCulture, "Find GUI Value from Choice Map failed. - {0}", dlField?.FullName));
            }

            return blValue;
        }
    }
}
